/*
 * Fills a hero card in a grid from HeroInfoData: face animation, promotion frame, role icon, star
 * row, tier, element, level and a notice mark. Setup uses the hero's hero_seq both as the unit
 * name for the face animation and as the key into the stats table, which gives role and element.
 * It uses hero_star as the key into the star-grade table, which gives the tier. The sequence, data
 * and click callback are stored at the end. The selection box is toggled separately through
 * SetSelect.
 */
using UnityEngine;
using System.Collections.Generic;
using DataForm;
using DataTable;
using QueryForm;
using System;
using PacketModel;

namespace UIDataModel
{
    public class UIHeroBigInfoBase : UIGridBaseItem
    {
        public UISprite _sprElementIcon;
        public UISprite _sprPromotion;
        public UILabel _labelLevel;
        public UnityEngine.GameObject _selectedBox;

        public UISprite _sprRoleIcon;
        public GameObject _heroFaceAniPos;
        public GameObject _noticeMark;
        public List<GameObject> _sprStarList = new List<GameObject>();

        public UISprite _sprTier;

        public HeroInfoData _heroData;
        /// <summary>
        /// One face animation manager per card; each Setup call sets it up again for the new hero.
        /// </summary>
        UIFaceAniManager _faceAniManager = new UIFaceAniManager();

        public Action<HeroInfoData> _onclick;

        //그리드에서 사용 될 경우 필요
        public int _Seq { get; set; }

        public void Setup(int seq, HeroInfoData data, Action<HeroInfoData> onClick)
        {
            _faceAniManager.Setup(_heroFaceAniPos, (eUnitName)data._heroInfo.hero_seq);
            BLUtils.SetHeroPromotionFromAssetBundle(_sprPromotion, (ePromotion)data._heroInfo.hero_grade);

            BaseStats unitStats = GameData.GetTable<Stats>().GetData(data._heroInfo.hero_seq);
            Model.Hero_StarGrade_Base starInfo = GameData.GetTable<StarGrade>().GetData(data._heroInfo.hero_star);

            BLUtils.SetupHeroRoleIcon(_sprRoleIcon, unitStats.Role_Idx);

            BLUtils.SetStarGrade(this._sprStarList, data._heroInfo.hero_star);
            // The tier comes from the star-grade row, not from the unit stats, so it follows the
            // hero's current star.
            BLUtils.SetupTierSpr(this._sprTier, (eUnitTier)starInfo.Tier_Idx);
            BLUtils.SetupElementSpr(_sprElementIcon, unitStats.Element);
            SetLevel(data._heroInfo.hero_level);
            SetNotice(data);
            _Seq = seq;
            _heroData = data;
            _onclick = onClick;
        }

        private void SetNotice(HeroInfoData data)
        {
            BLUtils.SetGameObjectActive(_noticeMark, UIContentChecker.HaveHeroNotice(data));
        }

        private void SetLevel(int level)
        {
            BLUtils.SetLabelText(_labelLevel, level.ToString());
        }

        public void SetSelect(bool select)
        {
            _selectedBox.SetActive(select);
        }
    }
}
