/*
 * Fills a hero icon widget from the stats and promotion tables. The enum-based Setup sets stars,
 * level, name, role, face icon, an optional promotion frame, element and tier. The HeroInfoData
 * overload converts a hero record into those arguments, shows the object and records a war point.
 * Several setters skip widgets that are not assigned, and a face animation can take the static
 * icon's place. Callers drive the HP and MP sliders directly.
 */
using UnityEngine;

namespace UIDataModel
{
    public class UnitIconModelBase : UIMonoBehaviour
    {
        public UISprite _sprUnitIcon;
        public UISprite _sprPromotion;
        public UILabel _labelUnitName;
        public UILabel _labelLevel;
        public UILabel _labelPromotionName;
        public UISprite _sprClassType;
        public UISprite _sprElement;
        public UISprite _sprTier;
        public GameObject _heroFaceAniPos;
        public UISlider _hpBar;
        public UISlider _mpBar;
        public UILabel _labelWarPoint;

        /// <summary>
        /// Holds the last war point set, and is kept even when no label exists to show it.
        /// </summary>
        public int _WarPoint { get; set; }

        public System.Collections.Generic.List<GameObject> _sprStarList = new System.Collections.Generic.List<GameObject>();

        /// <summary>
        /// Each icon owns its own face animation manager.
        /// </summary>
        private UIFaceAniManager _faceAniManager = new UIFaceAniManager();

        /// <summary>
        /// Acts only when an animation anchor exists; the static icon is hidden so the animation
        /// takes its place.
        /// </summary>
        public void SetHeroFaceAni(eUnitName unitName, bool isSummoned = true)
        {
            if (_heroFaceAniPos != null)
            {
                if (_sprUnitIcon != null)
                {
                    _sprUnitIcon.gameObject.SetActive(false);
                }

                _faceAniManager.Setup(_heroFaceAniPos, unitName);

                _faceAniManager.SetSummonedStatus(unitName, isSummoned);
            }
        }

        /// <summary>
        /// starIndex goes to BLUtils.SetStarGrade with _sprStarList, and level arrives already
        /// formatted. With setPromotion false, the promotion sprite keeps whatever it showed
        /// before.
        /// </summary>
        public void Setup(eUnitName unitName, ePromotion promotion, int starIndex, string level, bool usePromotionColor = true, bool setPromotion = true)
        {
            DataForm.BaseStats unitStats = GameData.GetTable<DataTable.Stats>().GetData(unitName);

            BLUtils.SetStarGrade(_sprStarList, starIndex);
            SetLevel(level);
            SetUnitName(unitStats._UnitName, promotion, usePromotionColor);
            BLUtils.SetupHeroRoleIcon(_sprClassType, unitStats.Role_Idx);
            SetUnitcon(unitStats.Hero_FaceIcon_Res);
            if (setPromotion)
            {
                SetPromotion(promotion);
            }

            BLUtils.SetupHeroRoleIcon(_sprClassType, unitStats.Role_Idx);
            BLUtils.SetupElementSpr(_sprElement, unitStats.Element);
            BLUtils.SetupTierSpr(_sprTier, unitStats.Tier);
        }

        /// <summary>
        /// A warPoint of 0 means the value is computed: CalcWarPoint derives it from the hero data,
        /// so an explicit 0 is never stored. Passing 1500, for example, skips the calculation and
        /// stores 1500.
        /// </summary>
        public void Setup(QueryForm.HeroInfoData heroData, int warPoint = 0)
        {
            Show();
            // hero_seq and hero_grade are cast straight to eUnitName and ePromotion, so their
            // numbering must match those enums.
            Setup((eUnitName)heroData._heroInfo.hero_seq, (ePromotion)heroData._heroInfo.hero_grade, heroData._heroInfo.hero_star, BLUtils.GetLevelString(heroData._heroInfo.hero_level));
            if(warPoint == 0)
            {
                warPoint = BLUtils.CalcWarPoint(heroData);
            }
            SetWarPoint(warPoint);
        }

        private void SetUnitcon(string resName)
        {
            if(_sprUnitIcon == null)
            {
                return;
            }           

            BLUtils.SetHeroIconSprFromAssetBundle(_sprUnitIcon, resName);
        }

        private void SetWarPoint(int warPoint)
        {
            if (_labelWarPoint != null)
            {
                _labelWarPoint.text = BLUtils.SetCommaString(warPoint);
            }

            _WarPoint = warPoint;
        }

        private void SetLevel(string level)
        {
            BLUtils.SetLabelText(_labelLevel, level);
        }

        /// <summary>
        /// With promotion colouring, the name text and colour come from the promotion table, and
        /// the gradient is on only for promotions at or above PROMOTION_ATTAIN. Without it, only
        /// the plain name is written and the colour and gradient stay as they were.
        /// </summary>
        private void SetUnitName(string unitName, ePromotion promotion, bool usePromotionColor)
        {
            if (_labelUnitName != null)
            {
                if (usePromotionColor)
                {
                    DataTable.Promotion promotionTable = GameData.GetTable<DataTable.Promotion>();
                    _labelUnitName.text = promotionTable.GetPromotionUnitName(unitName, promotion);
                    _labelUnitName.color = promotionTable.GetPromotionColor(promotion);
                    _labelUnitName.applyGradient = promotion < ePromotion.PROMOTION_ATTAIN ? false : true;
                }
                else
                {
                    _labelUnitName.text = unitName;
                }
            }
        }

        public void SetPromotion(ePromotion promotion)
        {
            BLUtils.SetHeroPromotionFromAssetBundle(_sprPromotion, promotion);
        }

        /// <summary>
        /// By default the table name is wrapped in brackets, so a name N becomes "[N]".
        /// </summary>
        public void SetPromotionName(ePromotion promotion, bool usebracket = true)
        {
            DataTable.Promotion promotionTable = GameData.GetTable<DataTable.Promotion>();
            string promotionName = usebracket ? string.Format("[{0}]", promotionTable.GetPromotionName(promotion)) : promotionTable.GetPromotionName(promotion);

            BLUtils.SetLabelText(_labelPromotionName, promotionName);
        }

        public void SetFaceAniActive(eUnitName name, bool isActive)
        {
            _faceAniManager.SetFaceAniActive(name, isActive);
        }

        /// <summary>
        /// Writes the value straight to the slider with no null check, so _hpBar must be assigned;
        /// _mpBar is handled the same way below.
        /// </summary>
        public void SetHpSlider(float value)
        {
            _hpBar.value = value;
        }

        public void SetMpSlider(float value)
        {
            _mpBar.value = value;
        }
    }
}
