/*
 * Grid cell for one hero in the PVP hero-select list. SetBaseGridData casts the grid payload to
 * UIUnitData and passes it to SetHeroData. SetHeroData fills the face animation, stars, promotion,
 * tier/element/role sprites, level, selected state and trial-hero marker from that data. It
 * returns the hero's unique index as the cell's key.
 */
using DataTable;
using System.Collections.Generic;
using UnityEngine;


namespace UIDataModel
{
    public class UIPvpMatchHeroSelectModel : UIGridBaseItem
    {
        public UIUnitData _data;

        public UILabel _level;

        public GameObject _heroFaceAniPos;

        UIFaceAniManager _faceAniManager = new UIFaceAniManager();

        public UISprite _promotion;

        public List<GameObject> _sprStarList = new List<GameObject>();
        public UISprite _selected;
        public UISprite _ready;
        public GameObject _experienceHero;

        public UISprite _sprClassType;
        public UISprite _sprElement;
        public UISprite _sprTier;

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);

            // The cast uses as, so a payload that is not a UIUnitData arrives as null.
            return SetHeroData(data as UIUnitData);
        }


        public void SetSelectStatus(bool isSelect)
        {
            // The selected flag is written back into the shared UIUnitData, so the data and the
            // highlight stay in step.
            _data._isSelected = isSelect;
            _selected.gameObject.SetActive(isSelect);
        }

        public void SetReadyStatus(bool isReady)
        {
        }

        public long SetHeroData(UIUnitData data)
        {
            _data = data;

            _faceAniManager.Setup(_heroFaceAniPos, _data._name);

            // A hero shows as summoned only when it is collected as Summoned and its trial status
            // is not ExperiencePlayOver.
            _faceAniManager.SetSummonedStatus(_data._name, _data._collectedStatus == eCollectStatus.Summoned && !(data._experienceHeroStatus == eExpreienceHeroStatus.ExperiencePlayOver));

            _data.SetStartWithPromotion(_sprStarList, _promotion);

            _data.SetTierElementRole(_sprTier, _sprElement, _sprClassType);

            SetLevel( data._HeroData._heroInfo.hero_level);

            SetSelectStatus(_data._isSelected);
            SetReadyStatus(data._isPvpReady);

            // Any trial status other than None shows the trial-hero marker.
            SetExperienceHero(data._experienceHeroStatus != eExpreienceHeroStatus.None ? true : false);

            // The unique index becomes this cell's key, returned through SetBaseGridData.
            return _data._unique_idx;
        }


        private void SetExperienceHero(bool isExperienceHero)
        {
            _experienceHero.SetActive(isExperienceHero);
        }
        private void SetLevel(int level)
        {
            // The label is cleared first, so heroes that may not show PVP detail info get an empty
            // level. For example, level 1200 would read through SetCommaString only when detail
            // info is allowed.
            _level.text = string.Empty;
            if (_data.IsShowPVPHeroDetailInfo())
            {
                _level.text = DataString.GetUIString("ui_level_info_string", new string[] { "{0}", BLUtils.SetCommaString(level) });
            }
        }
    }
}
