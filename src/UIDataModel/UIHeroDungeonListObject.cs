/*
 * Fills a hero dungeon list row from UIUnitData. SetData stores the entry and first shows one
 * detail part, chosen by _partType: the experience gauge or the soul-piece gauge. It then fills
 * the shared visuals and returns _unique_idx for the grid. The piece part compares owned soul
 * water with the cost of the hero's first star grade. The shared part always uses the lower
 * promotion for the frame, name and level. Whether the hero is open in the dungeon drives the face
 * animation state and the disabled overlay. Stars come from hero data, from base unit data for
 * summoned entries, or are hidden. UpdateInfo rebinds the stored entry.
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
    public class UIHeroDungeonListObject : UIGridBaseItem
    {
        public override Int64 SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            // The grid hands over a plain object, which is cast to UIUnitData before binding.
            return SetData(data as UIUnitData);
        }

        public UIUnitData _data;
        public BoxCollider2D _boxCollider;

        public UIGagueInfo _pieceInfo;
        public UIGagueInfo _expInfo;

        public UISprite _sprPromotion;
        public UISprite _spr_statusType;
        public List<GameObject> _sprStarList = new List<GameObject>();

        public GameObject _Noti;
        public GameObject _heroFaceAniPos;

        public UILabel _labelName;
        public UILabel _labelPieceInfo;
        public UILabel _labelExpPoint;
        public UILabel _labelWarPoint;
        public GameObject _summonBtn;
        public GameObject _selectEff;
        public GameObject _disableObj;

        public UILabel _labelLevel;

        UIFaceAniManager _faceAniManager = new UIFaceAniManager();

        public Int64 SetData(UIUnitData data)
        {
            _data = data;
            Setup(data);
            SetBaseUI(data);
            return _data._unique_idx;
        }

        private void Setup(UIUnitData data)
        {
            // The collider is enabled again on every bind.
            _boxCollider.enabled = true;
            // Both gauges are hidden first, so a reused row cannot keep the previous entry's part;
            // any other part type leaves both hidden.
            ClearInfo();

            if (data._partType == eUIPartType.ExpInfo)
            {
                SetupExpInfo(data);
            }
            else if (data._partType == eUIPartType.PieceInfo)
            {
                SetupPieceInfo(data);
            }
        }

        private void ClearInfo()
        {
            _pieceInfo.Hide();
            _expInfo.Hide();
        }

        private void SetupExpInfo(UIUnitData data)
        {
            _expInfo.Show();
            _expInfo.SetupExp(data._HeroData);
            _labelWarPoint.text = BLUtils.SetCommaString((int)data._warPoint);
        }

        private void SetupPieceInfo(UIUnitData data)
        {
            SubItemInfo SoulWaterData = data._HeroInfo.GetItemData(data._baseUnitData.Hero_Soul_Water);

            // A missing soul-water item counts as zero owned.
            int myHaveSoulWater = SoulWaterData != null ? SoulWaterData.item_count : 0;
            // The cost is taken from the unit's first star-grade row, not from its current star.
            int heroFirstStarIndex = GameData.GetStarInfoTable().GetHeroFirstStarIdx(data._baseUnitData.Unit_Idx);
            Model.Hero_StarGrade_Base data1 = GameData.GetStarInfoTable().GetData(heroFirstStarIndex);

            string pieceInfoText = string.Format("{0}/{1}", BLUtils.SetCommaString(myHaveSoulWater), BLUtils.SetCommaString(data1.SoulStone_Cost));
            // For example, 30 owned against a cost of 50 gives the text "30/50" and a rate of 0.6.
            // Owning more than the cost gives a rate above 1, for example 75 of 50 gives 1.5.
            float rate = myHaveSoulWater / (float)data1.SoulStone_Cost;

            _pieceInfo.Show();
            _pieceInfo.Setup(rate, pieceInfoText);
            // The select effect shows only when the entry is summonable and the owned amount
            // covers the cost; _data is the same object as data here because SetData assigned it
            // first.
            _selectEff.SetActive(_data._collectedStatus == eCollectStatus.SummonAble && data1.SoulStone_Cost <= myHaveSoulWater);
        }

        private void SetBaseUI(UIUnitData data)
        {
            // This flag drives both the face animation's summoned state and the disabled overlay,
            // which shows when it is false.
            bool isAlreadySummon = UIContentChecker.IsOpenHeroDungeon(data._HeroData);

            BLUtils.SetHeroPromotionFromAssetBundle(_sprPromotion, ePromotion.Lower);
            BLUtils.SetupHeroRoleIcon(_spr_statusType, data._baseUnitData.Role_Idx);
            SetLabelName(data._baseUnitData._UnitName, ePromotion.Lower);
            SetLabelLevel(data._level, ePromotion.Lower);

            _faceAniManager.Setup(_heroFaceAniPos, data._name);
            
            _faceAniManager.SetSummonedStatus(data._name, isAlreadySummon);
            BLUtils.SetGameObjectActive(_disableObj, !isAlreadySummon);

            // Star source priority: the live hero's star first, then the table's base star grade
            // for summoned entries without hero data; otherwise no stars are shown.
            if (data._HeroData != null)
            {
                BLUtils.SetStarGrade(_sprStarList, data._HeroData._heroInfo.hero_star);
            }
            else if (_data._collectedStatus == eCollectStatus.Summoned)
            {
                BLUtils.SetStarGrade(_sprStarList, data._baseUnitData.Hero_Star_Grade_Idx);
            }
            else
            {
                HideStarGrade();
            }


            _Noti.SetActive(data._IsNoti);
        }

        void HideStarGrade()
        {
            _sprStarList.ForEach(delegate (GameObject obj) { obj.SetActive(false); });
        }

        private void SetLabelName(string Name, ePromotion promotion)
        {
            Promotion table = GameData.GetTable<Promotion>();
            _labelName.color = table.GetPromotionColor(promotion);
            _labelName.text = table.GetPromotionUnitName(Name, promotion);
            // The gradient applies only at High promotion or above, so with the fixed Lower
            // promotion used here it stays off.
            _labelName.applyGradient = (int)promotion >= (int)ePromotion.High ? true : false;
        }

        private void SetLabelLevel(int level, ePromotion promotion)
        {
            Promotion table = GameData.GetTable<Promotion>();
            _labelLevel.color = table.GetPromotionColor(promotion);
            _labelLevel.text = BLUtils.GetLevelString(level);
            _labelLevel.applyGradient = (int)promotion >= (int)ePromotion.High ? true : false;
        }

        /// <summary>
        /// Rebinds the stored entry, so a change in its fields shows without the grid passing data
        /// again.
        /// </summary>
        public void UpdateInfo()
        {
            if (_data != null)
            {
                SetData(_data);
            }
        }
    }
}
