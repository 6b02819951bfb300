/*
 * Holds guild survival ranking rewards keyed by their row index, and turns a reward type plus a
 * rank into a list of item and count entries. GetReward scans the rows of that type. A row with
 * Rank_Cnd_Type_Idx 1 matches one exact rank through Ranking_Max, while any other row matches the
 * range from Ranking_Min up to but not including Ranking_Max. The first matching row wins and adds
 * three entries through AddItemList. Set fills the dictionary only when it is empty, and Reset
 * clears it first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Model;

namespace DataTable
{
    public class Guild_Survival_Ranking_Reward : IDataTable
    {
        private Dictionary<int, global::Model.Guild_Survival_Ranking_Reward> _data = new Dictionary<int, global::Model.Guild_Survival_Ranking_Reward>();

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<global::Model.Guild_Survival_Ranking_Reward, global::Model.Guild_Survival_Ranking_RewardList> loder = new ZeroFormatterLoader<global::Model.Guild_Survival_Ranking_Reward, global::Model.Guild_Survival_Ranking_RewardList>();

            var _table = loder.Deserialize(eTableDataName.Guild_Survival_Ranking_Reward.ToString());

            _table.ForEach(obj =>
            {
                // A repeated reward index makes Add throw partway through loading.
                _data.Add(obj.Guild_Survival_Ranking_Reward_Idx, obj);
            });
        }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        /// <summary>
        /// A linear filter over all rows that returns an empty list when the type has no rows.
        /// </summary>
        public List<global::Model.Guild_Survival_Ranking_Reward> GetRewardList(int Type)
        {
            var tmpData = new List<global::Model.Guild_Survival_Ranking_Reward>();

            foreach (var Data in _data.Values)
            {
                if (Data.Guild_Survival_Ranking_Reward_Type_Idx == Type)
                    tmpData.Add(Data);
            }

            return tmpData;
        }

        public List<PacketModel.ItemInfo> GetReward(int type, int rank)
        {
            List<PacketModel.ItemInfo> result = new List<PacketModel.ItemInfo>();

            // Rank 0 returns an empty list before any row is scanned.
            if (rank == 0)
                return result;

            foreach (var Data in _data.Values)
            {
                if (Data.Guild_Survival_Ranking_Reward_Type_Idx == type)
                {
                    // Condition type 1 matches only when Ranking_Max equals the rank; Ranking_Min
                    // is not read.
                    if (Data.Rank_Cnd_Type_Idx == 1)
                    {
                        if (Data.Ranking_Max == rank)
                        {
                            // All three slots are added even if a slot's index or count is 0, so a
                            // match always yields three entries.
                            AddItemList(Data.Reward_Item_Idx_1, Data.Reward_Item_Count_1, ref result);
                            AddItemList(Data.Reward_Item_Idx_2, Data.Reward_Item_Count_2, ref result);
                            AddItemList(Data.Reward_Item_Idx_3, Data.Reward_Item_Count_3, ref result);
                            return result;
                        }
                    }
                    else
                    {
                        // The range includes Min and excludes Max; for example, Min 4 and Max 11
                        // cover ranks 4 to 10, so rank 11 must come from another row.
                        if (Data.Ranking_Min <= rank && Data.Ranking_Max > rank)
                        {
                            AddItemList(Data.Reward_Item_Idx_1, Data.Reward_Item_Count_1, ref result);
                            AddItemList(Data.Reward_Item_Idx_2, Data.Reward_Item_Count_2, ref result);
                            AddItemList(Data.Reward_Item_Idx_3, Data.Reward_Item_Count_3, ref result);
                            return result;
                        }
                    }
                }
            }

            // Returns an empty list when no row of the type covers the rank.
            return result;
        }

        /// <summary>
        /// Appends one entry per call, with the index and count copied unchanged.
        /// </summary>
        void AddItemList(int index, int count, ref List<PacketModel.ItemInfo> list)
        {
            PacketModel.ItemInfo insData = new PacketModel.ItemInfo();
            insData.item_index = index;
            insData.item_count = count;
            list.Add(insData);
        }
    }
}
