/*
 * UIUnitData holds what a unit slot displays: identity, level, stars, promotion, flags and gauges.
 * Its Create methods fill it from hero query data or plain values, take base stats from the Stats
 * table and star counts from the star-grade table, and build a UnitStat to compute war point.
 * UIUnitObject is the grid item that renders one UIUnitData. SetHeroData picks the collected or
 * not-collected layout by collection status, SetMonsterData draws enemies with a press tooltip,
 * and SetPvpResult redraws from a battle result. Detailed star, tier and element icons appear only
 * in tag-match and death-match arena modes.
 */
using System;
using System.Collections.Generic;
using DataForm;
using DataTable;
using PacketModel;
using UnityEngine;
using Model;
using DataTypes;

namespace UIDataModel
{
    /// <summary>
    /// Display model with public fields, set directly or by the Create methods below. UIUnitObject
    /// reads _baseUnitData from it, and those Create methods are what fill it.
    /// </summary>
    public class UIUnitData : ICloneable
    {
        public int _level;
        public long _unique_idx;
        /// <summary>
        /// _starIdx is a row key in the star-grade table; _starCount is the Star value read from
        /// that row.
        /// </summary>
        public int _starIdx;
        public int _starCount;
        public ePromotion _promotion;
        public bool _isFriendObj;
        public eUnitName _name;
        public eUIPartType _partType;
        /// <summary>
        /// Summoned selects the collected layout in UIUnitObject; any other value shows the
        /// not-collected layout.
        /// </summary>
        public eCollectStatus _collectedStatus;
        public bool _isSelected;
        public bool _isSaveSlotHero;
        public bool _doNotDisplayEnterMark;
        public bool _isPvpReady;
        public bool _isImpossibleEnterTeam;
        public string _friendName;
        public string _playType = String.Empty;
        public string _difficulty = String.Empty;
        public bool _IsNoti { get; set; }
        public eTeamSlotName _teamSlotName;
        public bool _showExpGague;
        public float _expGagueValue;
        public int _gainExp;
        public bool _showHpMpGague;
        /// <summary>
        /// Result of UnitStat.CalcWarPoint, or 0 when war point calculation is turned off.
        /// </summary>
        public float _warPoint;

        public int _haveStoneCount;
        public bool _enableHeroDungen;

        public float _currentHp;
        public float _currentMp;

        public bool _showCurrentHpMpGague;
        public bool _isDead;

        public bool _isCalcWarPoint;

        public eExpreienceHeroStatus _experienceHeroStatus;
        public int _exprienceHeroOrder;

        public int _recommendHero;

        /// <summary>
        /// Only Arena_TagMatch and Arena_DeathMatch enable the detailed star, tier and element
        /// display.
        /// </summary>
        public eBattleModeType _selectBattleModeType;

        public QueryForm.HeroInfo _HeroInfo = null;
        public QueryForm.HeroInfoData _HeroData = null;
        public BaseStats _baseUnitData;

        public eUnitElement _Element
        {
            get
            {
                // Falls back to none while base stats are unset.
                return _baseUnitData != null ? _baseUnitData.Element : eUnitElement.none;
            }
        }

        public eUnitRole _Role
        {
            get
            {
                // Falls back to None while base stats are unset.
                return _baseUnitData != null ? _baseUnitData.Role_Idx : eUnitRole.None;
            }
        }

        public eUnitTier _Tier
        {
            get
            {
                // Falls back to Tier1 while base stats are unset.
                return _baseUnitData != null ? _baseUnitData.Tier : eUnitTier.Tier1;
            }
        }

        public UnitStat _stat;

        /// <summary>
        /// Copies a subset of fields into a new object. Base stats are duplicated through
        /// BaseStats.Clone, while the two query objects are shared references. Fields not assigned
        /// here, such as _isSaveSlotHero, _teamSlotName or the current HP/MP values, keep their
        /// defaults in the copy.
        /// </summary>
        public object Clone()
        {
            UIUnitData retObj = new UIUnitData();
            retObj._level = _level;
            retObj._unique_idx = _unique_idx;
            retObj._starIdx = _starIdx;
            retObj._starCount = _starCount;
            retObj._promotion = _promotion;
            retObj._isFriendObj = _isFriendObj;
            retObj._name = _name;
            retObj._partType = _partType;
            retObj._isSelected = _isSelected;
            retObj._showHpMpGague = _showHpMpGague;
            retObj._friendName = _friendName;
            retObj._baseUnitData = _baseUnitData.Clone() as BaseStats;
            retObj._showExpGague = _showExpGague;
            retObj._expGagueValue = _expGagueValue;
            retObj._gainExp = _gainExp;
            retObj._warPoint = _warPoint;
            retObj._IsNoti = _IsNoti;
            retObj._stat = _stat;
            retObj._HeroInfo = _HeroInfo;
            retObj._HeroData = _HeroData;
            retObj._collectedStatus = _collectedStatus;
            retObj._experienceHeroStatus = _experienceHeroStatus;
            retObj._exprienceHeroOrder = _exprienceHeroOrder;
            retObj._isCalcWarPoint = _isCalcWarPoint;
            return retObj;
        }

        /// <summary>
        /// Records PvP order and experience-hero status, then builds the hero as summoned.
        /// </summary>
        public void CreateHeroPVPMatchObject(QueryForm.HeroInfoData heroData, bool isSaveSlotHero, eExpreienceHeroStatus experienceHeroStatus, int order)
        {
            _exprienceHeroOrder = order;
            _experienceHeroStatus = experienceHeroStatus;
            CreateHeroSelectObject(heroData, isSaveSlotHero, eCollectStatus.Summoned);
        }

        /// <summary>
        /// _HeroData is stored before the base data is built, because the UnitStat constructor
        /// receives _HeroData. hero_no becomes the unique index, hero_star the star index,
        /// hero_grade the promotion and hero_seq the unit name.
        /// </summary>
        public void CreateHeroSelectObject(QueryForm.HeroInfoData heroData, bool isSaveSlotHero, eCollectStatus summoned = eCollectStatus.Summoned, string playType = "", string diffcult = "")
        {
            _HeroData = heroData;
            _partType = eUIPartType.ExpInfo;
            _collectedStatus = summoned;
            _isSaveSlotHero = isSaveSlotHero;

            _playType = playType;
            _difficulty = diffcult;
            CreateHeroBaseData(
                _HeroData._heroInfo.hero_level,
                _HeroData._heroInfo.hero_no,
                _HeroData._heroInfo.hero_star,
                (ePromotion)_HeroData._heroInfo.hero_grade,
                (eUnitName)_HeroData._heroInfo.hero_seq);
        }

        /// <summary>
        /// Marks the unit as a friend's and unselected before building it.
        /// </summary>
        public void CreateSideHeroObject(QueryForm.HeroInfoData heroData, int level, long unique_idx, int starIndex, ePromotion promotion, eUnitName name)
        {
            _isFriendObj = true;
            _partType = eUIPartType.ExpInfo;
            _collectedStatus = eCollectStatus.Summoned;
            _isSelected = false;
            _HeroData = heroData;
            CreateHeroBaseData(level, unique_idx, starIndex, promotion, name);
        }

        /// <summary>
        /// Does not set _HeroData, so UnitStat is built with whatever _HeroData already holds: null
        /// unless SetQueryData or another Create call set it. Passing isCalcWarPoint false leaves
        /// _warPoint at 0.
        /// </summary>
        public void CreateHeroListObject(int level, long unique_idx, int starIndex, ePromotion promotion, eUnitName name, eUIPartType partType, eCollectStatus collectStatus, bool isCalcWarPoint = true)
        {
            _partType = partType;
            _collectedStatus = collectStatus;
            _isCalcWarPoint = isCalcWarPoint;
            CreateHeroBaseData(level, unique_idx, starIndex, promotion, name, isCalcWarPoint);
        }

        public void SetQueryData(QueryForm.HeroInfoData data, QueryForm.HeroInfo HeroInfo)
        {
            _HeroInfo = HeroInfo;
            _HeroData = data;
        }
        private void CreateHeroBaseData(int level, long unique_idx, int starIdx, ePromotion promotion, eUnitName name, bool isCalcWarPoint = true)
        {
            // Looks up base stats by unit name and builds a fresh UnitStat, then hands both to the
            // overload that assigns the fields.
            BaseStats stateData = GameData.GetTable<DataTable.Stats>().GetData(name);
            UnitStat createStat = new UnitStat(name, level, starIdx, promotion, _HeroData, true);
            CreateHeroBaseData(level, unique_idx, starIdx, promotion, name, stateData, createStat, isCalcWarPoint);
        }

        private void CreateHeroBaseData(int level, long unique_idx, int starIdx, ePromotion promotion, eUnitName name, BaseStats statsData, UnitStat stat, bool isCalcWarPoint = true)
        {
            _level = level;
            _unique_idx = unique_idx;
            _starIdx = starIdx;

            _promotion = promotion;
            _name = name;
            _baseUnitData = statsData;
            _stat = stat;

            Hero_StarGrade_Base data = GameData.GetStarInfoTable().GetData(_starIdx);
            // When the star index has no row, _starCount keeps its previous value.
            if (data != null)
            {
                _starCount = data.Star;
            }


            // Skipping the calculation stores 0 instead of keeping an earlier war point.
            if (!isCalcWarPoint)
            {
                _warPoint = 0;
                return;
            }
            _warPoint = _stat.CalcWarPoint();
        }

        /// <summary>
        /// Enemies get level 1 and only a base-stats lookup; no UnitStat, star index or war point
        /// is set, and _isFriendObj is set true.
        /// </summary>
        public void CreateEnemyObject(long unique_idx, ePromotion promotion, eUnitName mon_idx)
        {
            _level = 1;
            _unique_idx = unique_idx;
            _promotion = promotion;
            _isFriendObj = true;
            _isSelected = false;

            _name = mon_idx;
            _partType = eUIPartType.ExpInfo;
            _showExpGague = false;
            _showHpMpGague = false;
            _baseUnitData = GameData.GetTable<DataTable.Stats>().GetData(mon_idx);
        }

        public bool IsShowPVPHeroDetailInfo()
        {
            return _selectBattleModeType == eBattleModeType.Arena_TagMatch || _selectBattleModeType == eBattleModeType.Arena_DeathMatch;
        }

        public void SetStartWithPromotion(List<GameObject> sprStarList, UISprite sprPromotion = null)
        {
            // All stars are hidden first, so outside the detailed arena modes none stay visible.
            sprStarList.ForEach(o => o.SetActive(false));

            if (IsShowPVPHeroDetailInfo())
            {
                BLUtils.SetHeroPromotionFromAssetBundle(sprPromotion, _promotion);
                BLUtils.SetStarGrade(sprStarList, _starIdx);
            }
            else
            {
                // Outside those modes the promotion icon is always drawn as Lower, whatever the
                // real promotion is.
                BLUtils.SetHeroPromotionFromAssetBundle(sprPromotion, ePromotion.Lower);
            }
        }

        public void SetTierElementRole( UISprite tier, UISprite element, UISprite role )
        {
            // Role is always shown; the tier and element objects are hidden unless the detailed
            // mode applies.
            BLUtils.SetupHeroRoleIcon( role, this._Role );

            if ( IsShowPVPHeroDetailInfo() )
            {
                BLUtils.SetupElementSpr( element, this._Element );
                BLUtils.SetupTierSpr( tier, this._Tier );
            }
            else
            {
                BLUtils.SetGameObjectActive( tier.gameObject, false );
                BLUtils.SetGameObjectActive( element.gameObject, false );
            }
        }
    }

	/// <summary>
	/// Grid item that renders one UIUnitData. Optional parts are null-checked, so a prefab may
	/// leave them unassigned.
	/// </summary>
	public class UIUnitObject: UIGridBaseItem
	{
        public UIUnitData _data;
        public eTeamSlotName _teamSlotName;
        public List<GameObject> _sprStarList = new List<GameObject>();
        public PVP.PlayerInfo _pvpPlayerInfo;
        public UIHeroFaceAnimation _heroFaceAni;

		public UISprite _sprCharactorIcon;
		public UISprite _sprPromotion;
		public UILabel _labelNickName;

		public UISprite _notSprCharactorIcon;
		public UISprite _notSprPromotion;

		public GameObject _friendObject;
        public GameObject _LevelObject;
		public UILabel _labelLevel;

		public GameObject _collectedObj;
		public GameObject _notCollectObj;
        public GameObject _isPiece;
        public GameObject _SelectedObj;

		public UILabel _label_friend_name;

        public GameObject _anchor_sliderObj;
        public UISlider _hp_slider = null;
        public UISlider _mp_slider = null;
        public UISprite _spr_statusType;
        public GameObject anchor_statusType;

        public GameObject _anchor_exp = null;
        public UISlider _exp_slider = null;
        public UILabel _exp_label = null;
        public UILabel _dev_name_label = null;

        public GameObject _anchorDead;
        public GameObject _levelUpMark = null;

        public CoolTimeLabel _tagCoolTime = null;

        public GameObject _anchor_tooltip = null;

        private Camera _Camera
        {
            get;
            set;
        }

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            // Returns the unit's unique index to the grid caller.
            return SetHeroData(data as UIUnitData);
        }

        public long SetHeroData(UIUnitData data)
        {
            _data = data;

            if (_data._collectedStatus == eCollectStatus.Summoned)
            {
                SetHeroCollectedData(data);
            }
            else
            {
                SetHeroNonCollectedData(data);
            }
            // Gauges are shown only when the data asks for them, in both layouts.
            ShowSlider(data._showHpMpGague);

            DevSetHeroName(data);
            // Activated after binding, so a hidden item becomes visible once it holds data.
            this.gameObject.SetActive(true);
            return _data._unique_idx;
        }

        void ShowSlider( bool isShow )
        {
            if ( _anchor_sliderObj != null )
            {
                _anchor_sliderObj.SetActive( isShow );
            }
        }

        private void SetHeroNonCollectedData(UIUnitData data)
        {
            SetNotCollect(true);
            _collectedObj.SetActive(false);

            // A not-collected unit only gets its face icon, drawn on the separate not-collected
            // sprite.
            BLUtils.SetHeroIconSprFromAssetBundle(_notSprCharactorIcon, data._baseUnitData.Hero_FaceIcon_Res);
        }

        private void SetHeroCollectedData(UIUnitData data)
        {
            SetCollectObj(true);
            SetNotCollect(false);

            SetLevel(_data._level);
            SetFriend(_data._isFriendObj);
            SetFriendLabel(data._isFriendObj, data._friendName);
            SetPromotion(_data._promotion);
            SetFaceIcon(data._baseUnitData.Hero_FaceIcon_Res);
            BLUtils.SetupHeroRoleIcon(_spr_statusType, _data._baseUnitData.Role_Idx);
            BLUtils.SetStarGrade(_sprStarList, data._starIdx);
            SetSelect(data._isSelected);

            SetExp(data._showExpGague);
            SetHeroExpGague(data._showExpGague, data._expGagueValue, data._gainExp);
        }

        private void SetFriendLabel(bool show, string name)
        {
            // Text is written only for friends, so for a non-friend the label keeps its previous
            // text while the friend object is hidden.
            if (show)
            {
                _label_friend_name.text = name;
            }
        }

        private void SetExp(bool active)
        {
            if (_anchor_exp != null)
            {
                _anchor_exp.SetActive(active);
            }
        }

        private void SetCollectObj(bool active)
        {
            if (_collectedObj != null)
            {
                _collectedObj.SetActive(active);
            }
        }

        private void SetSelect(bool active)
        {
            if(_SelectedObj != null)
            {
                _SelectedObj.SetActive(active);
            }
        }
        private void SetFriend(bool bActive)
        {
            if (_friendObject != null)
            {
                _friendObject.SetActive(bActive);
            }
        }
        private void SetNotCollect(bool bActive)
        {
            if (_notCollectObj != null)
            {
                _notCollectObj.SetActive(bActive);
            }
        }
        private void SetFaceIcon(string resName)
        {
            if (_sprCharactorIcon == null)
            {
                return;
            }
            BLUtils.SetHeroIconSprFromAssetBundle(_sprCharactorIcon, resName);
        }
        private void DevSetHeroName(UIUnitData data)
        {
            if (_dev_name_label == null)
            {
                return;
            }

            // Always clears the label; the data argument is not read.
            _dev_name_label.text = string.Empty;
           
        }

        /// <summary>
        /// When hidden, the slider and label are left untouched.
        /// </summary>
        public void SetHeroExpGague(bool isShow, float gagueValue, int gainExp)
        {
            if (isShow)
            {
                _exp_slider.value = gagueValue;
                _exp_label.text = gainExp.ToString();
            }
        }

        private void SetLevel(int level)
        {
            if (_labelLevel == null)
            {
                return;
            }
            _labelLevel.text = BLUtils.GetLevelString(level);
        }

        public void SetMonsterData(UIUnitData data)
        {
            _data = data;
            // Units of type hero use the animated face. Every other unit uses a monster icon from
            // the enemy atlas and gets the trait tooltip.
            if (_data._baseUnitData.UnitType == eUnitType.hero )
            {
                _heroFaceAni.SetHero( _data._name , true );
            }
            else
            {
                BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEnemyIcon, _sprCharactorIcon, _data._baseUnitData._MonsterState.icon_resource, false);
                SetUseToolTip(); // 특성 정보 툴팁 보여주기
            }

            SetPromotion(_data._promotion);

        }

        public void SetPromotion( ePromotion promotion )
        {
            if ( _sprPromotion == null )
            {
                return;
            }

            BLUtils.SetHeroPromotionFromAssetBundle(_sprPromotion, promotion);
        }
        
        public PVP.PlayerInfo GetPvPPlayerInfo()
        {
            return _pvpPlayerInfo;
        }

        public void SetPvpResult(UnitStatusBase status)
        {
            // Draws from a battle result's unit status; base stats are looked up only for the face
            // icon resource.
            BaseStats stateData = GameData.GetTable<DataTable.Stats>().GetData(status._unitName);
            SetPromotion( status._promotion );
            SetFaceIcon(stateData.Hero_FaceIcon_Res);

            SetLevel(status._level);
            
            BLUtils.SetStarGrade(_sprStarList, status._starIndex);
        }

        public void SetUseToolTip()
        {
            // Subscribes to NGUI press events on this object and stores the UI camera in _Camera.
            UIEventListener.Get(gameObject).onPress += this.OnPressUnitInfo;
            _Camera = UIManager._Instance._UICamera;
        }


        /// <summary>
        /// Pressing shows the tooltip at _anchor_tooltip with this unit's data; releasing hides it.
        /// </summary>
        void OnPressUnitInfo(GameObject go, bool isPressed)
        {
            if (isPressed)
            {
                ToolTipManager.Instance.ShowToolTip(_anchor_tooltip, go, _data, null);
            }
            else
            {
                ToolTipManager.Instance.HideToolTip();
            }
        }

        /// <summary>
        /// NGUI sends OnDrag to the touched object, so dragging hides an open tooltip.
        /// </summary>
        void OnDrag(Vector2 delta)
        {
            ToolTipManager.Instance.HideToolTip();
        }
	}
}
