/*
 * Fills one ranking reward row from a Guild_Boss_Ranking_Reward table record. SetItem lays out up
 * to three reward items across the fixed item slots, and SetNormalData chooses between an
 * exact-rank display and a second label. Rank_Cnd_Type_Idx 1 selects the exact-rank object with a
 * medal icon. Every other value selects the second label, whose text depends on
 * Guild_Boss_Ranking_Reward_Type_Idx.
 */
using DataTable;
using Model;
using PacketModel;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIDataModel
{
    public class UI_Element_GuildBoss_Reward : UIGridBaseItem
    {
        public List<GameObject> _rankIcon;
        public GameObject _rankObj;
        public UILabel _rankLabel;
        public GameObject _rankPerObj;
        public UILabel _rankPerLabel;
        public UIItemObject[] _rewardItem;
        public List<GameObject> _blankItem;

        private Model.Guild_Boss_Ranking_Reward _data;
        private List<ItemInfo> _list = new List<ItemInfo>();

        public override long SetBaseGridData(object data)
        {
            return SetData(data as Model.Guild_Boss_Ranking_Reward);
        }

        public long SetData(Model.Guild_Boss_Ranking_Reward data)
        {
            _data = data;

            SetItem();
            SetNormalData();

            return 0;
        }

        void SetNormalData()
        {
            BLUtils.SetGameObjectActive(_rankObj, _data.Rank_Cnd_Type_Idx == 1);
            BLUtils.SetGameObjectActive(_rankPerObj, _data.Rank_Cnd_Type_Idx != 1);

            // The medal uses Ranking_Min clamped as in the ranking rows: 1 to 3 keep their icon
            // and anything else uses the fourth, so _rankIcon needs four entries.
            int rank = _data.Ranking_Min <= 0 || _data.Ranking_Min >= 4 ? 4 : _data.Ranking_Min;

            _rankIcon.ForEach(obj =>
            {
                obj.SetActive(false);
            });

            if (_data.Rank_Cnd_Type_Idx == 1)
            {
                // The exact-rank label shows Ranking_Max. Example: a record with Ranking_Min 2 and
                // Ranking_Max 2 shows the second medal and "2".
                BLUtils.SetLabelText(_rankLabel, BLUtils.SetCommaString(_data.Ranking_Max));
                _rankIcon[rank - 1].SetActive(true);
            }
            else
            {
                if (_data.Guild_Boss_Ranking_Reward_Type_Idx == 1)
                {
                    // Reward type 1 puts Ranking_Max into the <>value<> token of the normal-rank
                    // string.
                    BLUtils.SetLabelText(_rankPerLabel, DataString.GetUIString("guild_boss_normal_rank", "<>value<>", BLUtils.SetCommaString(_data.Ranking_Max)));
                }
                else
                {
                    // Other reward types show the Pvp_UpClass text followed by Ranking_Max as a
                    // percent; Ranking_Max 10 gives that text then "10%".
                    BLUtils.SetLabelText(_rankPerLabel, string.Format("{0} {1}%", DataString.GetUIString("Pvp_UpClass"), BLUtils.SetCommaString(_data.Ranking_Max)));
                }
            }
        }

        public void SetItem()
        {
            // _list is cleared here, so a second SetData on the same element shows only the
            // new record's items.
            _list.Clear();
            AddItemList(_data.Reward_Item_Idx_1, _data.Reward_Item_Count_1);
            AddItemList(_data.Reward_Item_Idx_2, _data.Reward_Item_Count_2);
            AddItemList(_data.Reward_Item_Idx_3, _data.Reward_Item_Count_3);

            // Three entries always exist after the adds, so slots past the third are blank, and
            // item index 0 is not filtered here.
            for (int i = 0; i < _rewardItem.Length; i++)
            {
                if (_list.Count <= i)
                {
                    _blankItem[i].SetActive(true);
                    _rewardItem[i].gameObject.SetActive(false);
                }
                else
                {
                    _blankItem[i].SetActive(false);
                    _rewardItem[i].gameObject.SetActive(true);
                    _rewardItem[i].SetCommonStyle(_list[i].item_index, _list[i].item_count);
                    _rewardItem[i].SetUseToolTip();
                }
            }
        }

        void AddItemList(int index, int count)
        {
            ItemInfo item = new ItemInfo();
            item.item_index = index;
            item.item_count = count;

            _list.Add(item);
        }
    }
}
