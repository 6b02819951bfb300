/*
 * Fills a hero selection grid item from UIUnitData. SetHeroData stores the entry, then sets up the
 * face animation, marking it summoned only for the Summoned status. It also sets the
 * promotion-coloured name and level, stars from _starIdx, the role icon, war point, experience
 * gauge and promotion frame. Last, it restores the selection marker and returns _unique_idx to the
 * grid. isSelected writes the flag back into the entry, so the marker survives rebinding.
 */
using UnityEngine;
using DataForm;
using DataTable;
using System;
using System.Collections.Generic;
using PacketModel;
using QueryForm;

namespace UIDataModel
{
    public class UIHeroSelectHeroInfo : UIGridBaseItem
    {
        public override Int64 SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetHeroData(data as UIUnitData);
        }

        public UIUnitData _data;
        public UILabel _name;
        public UILabel _lv;
        public UISprite _promotion;
        public GameObject _heroFaceAniPos;
        public UILabel _warPoint;
        public UISprite _spr_statusType;
        public UISprite _selected;

        public UIGagueInfo _expInfo;
        public List<GameObject> _sprStarList = new List<GameObject>();

        UIFaceAniManager _faceAniManager = new UIFaceAniManager();
        
        public void isSelected(bool isSelect)
        {
            // The flag is stored in the shared entry rather than on the item, because grid items
            // are rebound to different entries.
            _data._isSelected = isSelect;
            _selected.gameObject.SetActive(_data._isSelected);
        }

        public Int64 SetHeroData(UIUnitData data)
        {
            _data = data;

            _faceAniManager.Setup(_heroFaceAniPos, _data._name);
            _faceAniManager.SetSummonedStatus(_data._name, _data._collectedStatus == eCollectStatus.Summoned);
            SetName(_data._baseUnitData._UnitName, _data._promotion);
            BLUtils.SetStarGrade(this._sprStarList, _data._starIdx);
            BLUtils.SetupHeroRoleIcon(_spr_statusType, _data._baseUnitData.Role_Idx);
            SetWarPoint((int)_data._warPoint);
            SetExpInfo();
            // Both the level and SetExpInfo read _HeroData directly, so every entry bound here
            // needs hero data.
            SetLv(_data._HeroData._heroInfo.hero_level, _data._promotion);
            SetPromotion(_data._promotion);
            isSelected(_data._isSelected);
            return _data._unique_idx;
        }


        private void SetExpInfo()
        {
            _expInfo.SetupExp(_data._HeroData);
        }

        private void SetName(string name, ePromotion promotion)
        {
            Promotion table = GameData.GetTable<Promotion>();
            _name.color = table.GetPromotionColor(promotion);
            _name.text = table.GetPromotionUnitName(name, promotion);
            // The gradient is on only at High promotion or above; name colour and text both come
            // from the Promotion table.
            _name.applyGradient = (int)promotion >= (int)ePromotion.High ? true : false;
        }

        private void SetWarPoint(int value)
        {
            _warPoint.text = BLUtils.SetCommaString(value);
        }

        private void SetLv(int value, ePromotion promotion)
        {
            Promotion table = GameData.GetTable<Promotion>();
            _lv.color = table.GetPromotionColor(promotion);
            _lv.text = BLUtils.GetLevelString(value);
            _lv.applyGradient = (int)promotion >= (int)ePromotion.High ? true : false;
        }

        private void SetPromotion(ePromotion promotion)
        {
            BLUtils.SetHeroPromotionFromAssetBundle(_promotion, promotion);
        }

    }
}
