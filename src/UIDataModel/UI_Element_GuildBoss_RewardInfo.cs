/*
 * Shows one difficulty row of the boss reward info popup. GuildBoss_InfoRewardData carries a
 * difficulty, up to three reward items and a cleared flag, and UI_Pop_GuildBoss_InfoReward builds
 * it. The element turns that data into a grade label, item slots and a clear mark.
 */
using DataTable;
using PacketModel;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A plain holder that UI_Pop_GuildBoss_InfoReward fills per row and passes to the grid inside an
/// ArrayList.
/// </summary>
public class GuildBoss_InfoRewardData
{
    public virtual int Guild_Boss_Difficulty { get; set; }
    public virtual int Reward_Item_Idx_1 { get; set; }
    public virtual int Reward_Item_Count_1 { get; set; }
    public virtual int Reward_Item_Idx_2 { get; set; }
    public virtual int Reward_Item_Count_2 { get; set; }
    public virtual int Reward_Item_Idx_3 { get; set; }
    public virtual int Reward_Item_Count_3 { get; set; }
    public virtual bool IsCleared { get; set; }
}

namespace UIDataModel
{
    public class UI_Element_GuildBoss_RewardInfo : UIGridBaseItem
    {
        public UILabel _grade;
        public UIItemObject[] _rewardItem;
        public List<GameObject> _blankItem;
        public GameObject _clear;

        private GuildBoss_InfoRewardData _data;
        private List<ItemInfo> _list = new List<ItemInfo>();

        public override long SetBaseGridData(object data)
        {
            return SetData(data as GuildBoss_InfoRewardData);
        }

        public long SetData(GuildBoss_InfoRewardData data)
        {
            _data = data;
            SetItem();
            SetNormalData();
            // The clear mark follows the IsCleared flag worked out by the popup.
            BLUtils.SetGameObjectActive(_clear, _data.IsCleared);

            return 0;
        }

        void SetNormalData() {
            // The difficulty number is shown through the hero grade name string table.
            _grade.text = DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, _data.Guild_Boss_Difficulty);
        }

        public void SetItem() {
            // _list is cleared, so rebinding this element rebuilds the entries from the new data.
            _list.Clear();
            AddItemList(_data.Reward_Item_Idx_1, _data.Reward_Item_Count_1);
            AddItemList(_data.Reward_Item_Idx_2, _data.Reward_Item_Count_2);
            AddItemList(_data.Reward_Item_Idx_3, _data.Reward_Item_Count_3);

            for (int i = 0; i < _rewardItem.Length; i++) {
                // Unlike the other reward elements, an entry with item index 0 also gets a blank
                // slot. Example: Idx_1 5, Idx_2 0 and Idx_3 7 show items in slots 0 and 2, with
                // slot 1 blank.
                if (_list.Count <= i || _list[i].item_index == 0) {
                    _blankItem[i].SetActive(true);
                    _rewardItem[i].gameObject.SetActive(false);
                }
                else {
                    _blankItem[i].SetActive(false);
                    _rewardItem[i].gameObject.SetActive(true);
                    _rewardItem[i].SetCommonStyle(_list[i].item_index, _list[i].item_count);
                    _rewardItem[i].SetUseToolTip(); 
                }
            }
        }

        void AddItemList(int index, int count) {
            ItemInfo item = new ItemInfo();
            item.item_index = index;
            item.item_count = count;

            _list.Add(item);
        }
    }
}
