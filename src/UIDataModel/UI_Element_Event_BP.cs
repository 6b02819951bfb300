/*
 * Fills one ranking row of the event grid from an EventBPData record: the grid calls
 * SetBaseGridData, which casts the object and passes it through SetData to SetUpUI. When the
 * record has a rank entry, the labels, the rank badge, the hero face and the own-row mark are set
 * from it. The reward list is then merged by item index and spread over the fixed _objItemLst
 * slots. One UIFaceAniManager is created per row and reused on each refill.
 */
using System.Runtime.InteropServices;
using UnityEngine;

using System.Collections.Generic;

using DataForm;

namespace UIDataModel
{
    public class UI_Element_Event_BP : UIGridBaseItem
    {
        public UILabel _lblTitle;
        public UIItemObject[] _objItemLst;

        public UILabel _lblHero_count;
        public UILabel _lblPower;
        public UILabel _lblNickname;
        public UILabel _lblTeam_level;
        public UILabel _lblRank;

        public GameObject _faceAnchor;
        public GameObject[] _goRank;
        public GameObject _myRankMark;            //지금 나의 근위치를 알려줄 마크!

        private UIFaceAniManager _faceAniManager = new UIFaceAniManager();

        /// <summary>
        /// Returns SetData's result, which is always 0.
        /// </summary>
        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as UI_Pop_Event_BP.EventBPData);
        }

        public long SetData(UI_Pop_Event_BP.EventBPData data)
        {
            SetUpUI(data);

            return 0;
        }

        private void SetUpUI(UI_Pop_Event_BP.EventBPData data)
        {
            if (data._rank != null)
            {
                this._lblHero_count.text = data._rank.hero_count.ToString();
                this._lblPower.text = BLUtils.SetCommaString(data._rank.power);
                this._lblNickname.text = data._rank.nickname.ToString();
                this._lblTeam_level.text = DataString.GetUIString("ui_level_info_string", "{0}", data._rank.team_level.ToString());
                this._lblRank.text = data._rank.rank.ToString();

                // Index 0 is the generic rank badge and 1..3 are the top-three badges. All slots
                // are hidden first, so a reused row shows only one badge.
                for (int i = 0; i < _goRank.Length; ++i)
                    _goRank[i].SetActive(false);

                // Ranks 1 to 3 light their own badge slot, and every other rank falls back to slot
                // 0. For example, rank 2 lights _goRank[2], while rank 15 lights _goRank[0].
                if (4 > data._rank.rank)
                    _goRank[data._rank.rank].SetActive(true);
                else
                    _goRank[0].SetActive(true);

                _faceAniManager.Setup(_faceAnchor, (eUnitName)data._rank.delegate_hero_idx);

                // The row is matched to the local player by comparing nickname strings, not by any
                // id.
                _myRankMark.SetActive(data._rank.nickname.Equals(QueryData._HeroInfo._MemberInfo.nickname));
            }

            // Rewards with the same Reward_Item_Idx are summed into one entry, in first-seen
            // order. For example, (10, 5), (20, 1) and (10, 3) become (10, 8) and (20, 1).
            List<RewardItemInfo> itemInfoLst = new List<RewardItemInfo>();

            data._rewardList.ForEach(obj =>
            {
                var itemInfo = itemInfoLst.Find(itemdata => itemdata._index == obj.Reward_Item_Idx);

                if (itemInfo == null)
                {
                    itemInfo = new RewardItemInfo();
                    itemInfo._index = obj.Reward_Item_Idx;
                    itemInfo._count = obj.Reward_Item_Count;

                    itemInfoLst.Add(itemInfo);
                }
                else
                {
                    itemInfo._count += obj.Reward_Item_Count;
                }
                        
            });


            // Slot i gets the i-th merged reward. Slots past the merged count get null, so
            // Init_RewardItem hides them.
            for (int i = 0; i < _objItemLst.Length; ++i)
            {
                var itemInfo = i < itemInfoLst.Count ? itemInfoLst[i] : null;

                Init_RewardItem(itemInfo, i);
            }

        }

        /// <summary>
        /// Hides the slot when the data is null or its index has no ItemHeader. Otherwise it shows
        /// the summed count with a tooltip.
        /// </summary>
        private void Init_RewardItem(RewardItemInfo data, int idx)
        {
            ItemHeader itemHeader = data == null ? null : DataForm.ItemHeader.GetItemHeader(data._index);
            if (itemHeader != null)
            {
                _objItemLst[idx].gameObject.SetActive(true);
                _objItemLst[idx].SetCommonStyle(itemHeader._item_Idx, data._count);
                _objItemLst[idx].SetUseToolTip();
            }
            else
            {
                _objItemLst[idx].gameObject.SetActive(false);
            }

        }
    }
}
