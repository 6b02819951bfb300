/*
 * One row of the reward table grid. It casts the grid item to Guild_Survival_Ranking_Reward, fills
 * up to three reward slots from the row's item columns, and shows either an absolute rank with a
 * medal or a percentage bracket. SetData stores the row before calling SetItem, because SetItem
 * reads the stored row; SetRank takes its values as arguments.
 */
using System;
using System.Collections.Generic;
using Model;
using PacketModel;
using UnityEngine;

namespace UIDataModel
{
    public class GuildSurvivalRewardListItem : UIGridBaseItem
    {
        #region unity_components

        public List<GameObject> _rankIcon;

        public GameObject _rankObj;
        public UILabel _rankLabel;

        public GameObject _rankPerObj;
        public UILabel _rankPerLabel;

        public UIItemObject[] _rewardItem;
        public List<GameObject> _blankItem;

        #endregion

        #region parameter
        Guild_Survival_Ranking_Reward _data = null;
        /// <summary>
        /// Reused across SetData calls. SetItem clears it first, so items from an earlier call do
        /// not pile up.
        /// </summary>
        List <ItemInfo> _list = new List<ItemInfo>();
        #endregion


        public override long SetBaseGridData(object data)
        {
            return SetData(data as Guild_Survival_Ranking_Reward);
        }

        public long SetData(Guild_Survival_Ranking_Reward data)
        {
            _data = data;

            SetItem();
            // Ranking_Max is shown as the rank value, and Rank_Cnd_Type_Idx decides how it is
            // displayed.
            SetRank(_data.Ranking_Max, _data.Rank_Cnd_Type_Idx);

            return 0;
        }

        public void SetRank(int rank, int rankType)
        {
            _rankIcon.ForEach(obj => { obj.SetActive(false); });

            // Type 1 means an absolute rank shown in _rankObj. Any other type shows the percentage
            // panel instead.
            BLUtils.SetGameObjectActive(_rankObj, rankType == 1);
            BLUtils.SetGameObjectActive(_rankPerObj, !(rankType == 1));

            int rankIconIndex = 0;
            if (rankType == 1)
            {
                // Rank 1 uses icon 0, rank 2 uses icon 1, and any other rank uses icon 2.
                // Ranking_Max 10 shows icon 2 and the label "10".
                switch (rank)
                {
                    case 1:
                        rankIconIndex = 0;
                        break;
                    case 2:
                        rankIconIndex = 1;
                        break;
                    default:
                        rankIconIndex = 2;
                        break;
                }
                BLUtils.SetLabelText(_rankLabel, BLUtils.SetCommaString(rank));
            }
            else
            {
                // Types other than 1 use icon 3 and add % to the value, so 5 becomes "5%".
                rankIconIndex = 3;
                BLUtils.SetLabelText(_rankPerLabel, string.Format("{0}%",BLUtils.SetCommaString(rank)));
            }

            _rankIcon[rankIconIndex].SetActive(true);
        }

        public void SetItem()
        {
            _list.Clear();

            // All three columns are added even when an index or count is 0, so _list ends each
            // call with three entries.
            AddItemList(_data.Reward_Item_Idx_1, _data.Reward_Item_Count_1);
            AddItemList(_data.Reward_Item_Idx_2, _data.Reward_Item_Count_2);
            AddItemList(_data.Reward_Item_Idx_3, _data.Reward_Item_Count_3);


            // _blankItem is indexed in parallel with _rewardItem. A slot past the end of _list
            // shows its blank placeholder instead of an item.
            for (int i = 0; i < _rewardItem.Length; ++i)
            {
                if (_list.Count <= i)
                {
                    _blankItem[i].SetActive(true);
                    _rewardItem[i].gameObject.SetActive(false);
                    continue;
                }
                _rewardItem[i].gameObject.SetActive(true);
                _blankItem[i].SetActive(false);
                _rewardItem[i].SetCommonStyle(_list[i].item_index, _list[i].item_count);
                _rewardItem[i].SetUseToolTip();
            }
        }

        private void AddItemList(int index, int count)
        {
            // A new ItemInfo is created for each column, so no two list entries share an instance.
            ItemInfo itemInfo = new ItemInfo();
            itemInfo.item_index = index;
            itemInfo.item_count = count;
            _list.Add(itemInfo);
        }
    }
}
