/*
 * Holds best PVP reward rows in table order. FindRankIdx maps a player's rank, or their
 * percentile, to a Rank_Idx. GetRewardItemList collects up to three reward items from every row
 * with that Rank_Idx.
 */
using DataForm;
using Model;
using System.Collections.Generic;

namespace DataTable
{
    public class BestPVP_Reward : IDataTable
    {
        private List<Model.BestPVP_Reward> _data = new List<Model.BestPVP_Reward>();

        public BestPVP_Reward()
        {

        }

        public void Reset()
        {
            _data.Clear();
            Set();
        }

        public void Set()
        {
            if (_data.Count > 0)
                return;

            ZeroFormatterLoader<Model.BestPVP_Reward, Model.BestPVP_RewardList> loader = new ZeroFormatterLoader<Model.BestPVP_Reward, Model.BestPVP_RewardList>();
            _data = loader.Deserialize(eTableDataName.BestPVP_Reward.ToString());
        }

        public List<Model.BestPVP_Reward> GetRewardList()
        {
            return _data;
        }

        public List<PacketModel.ItemInfo> GetRewardItemList( int rankIdx )
        {
            // Returns a new list on each call, and the list is empty when no row matches.
            List<PacketModel.ItemInfo> rewardList = new List<PacketModel.ItemInfo>();

            // Every row with this Rank_Idx contributes items, not just the first one.
            foreach( var data in _data )
            {
                if( data.Rank_Idx == rankIdx )
                {
                    AddItem( data.Reward_Item_Idx_1, data.Reward_Item_Count_1, ref rewardList );
                    AddItem( data.Reward_Item_Idx_2, data.Reward_Item_Count_2, ref rewardList );
                    AddItem( data.Reward_Item_Idx_3, data.Reward_Item_Count_3, ref rewardList );
                }
            }

            return rewardList;
        }

        /// <summary>
        /// An item index of 0 marks an empty reward slot and is skipped.
        /// </summary>
        void AddItem( int idx, int cnt, ref List<PacketModel.ItemInfo> list)
        {
            if(idx != 0)
            {
                PacketModel.ItemInfo item = new PacketModel.ItemInfo();
                item.item_index = idx;
                item.item_count = cnt;
                list.Add( item );
            }
        }

        public int FindRankIdx(int rank, float rankPer)
        {
            // A rank of 0 returns 0 before any row is checked.
            if (rank == 0)
                return 0;

            foreach (var data in _data)
            {
                // Rows of ranking type 1 match on absolute rank; all other rows match on the
                // percentile.
                if (data.Ranking_Type_Idx == 1)
                {
                    // When the minimum equals the maximum, only that exact rank matches; for
                    // example, 1 to 1 matches rank 1 only.
                    if (data.Ranking_Value_Max - data.Ranking_Value_Min == 0)
                    {
                        if (data.Ranking_Value_Max == rank)
                            return data.Rank_Idx;
                    }
                    else
                    {
                        // Same as an inclusive range test; a row covering 4 to 10 matches rank 7.
                        for (int i = data.Ranking_Value_Min; i <= data.Ranking_Value_Max; i++)
                        {
                            if (i == rank)
                                return data.Rank_Idx;
                        }
                    }
                }
                else
                {
                    // Both percentile bounds are inclusive.
                    if (data.Ranking_Value_Min <= rankPer && data.Ranking_Value_Max >= rankPer)
                    {
                        return data.Rank_Idx;
                    }
                }
            }

            // The first matching row in list order wins, and the result is 0 when no row matches.
            return 0;
        }
    }
}
