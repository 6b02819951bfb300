/*
 * Loads the weekly PvP ranking reward rows once and answers reward questions against them. Every
 * query first maps the battle mode to a table PvP index, with Arena_TagMatch going to TagMatch and
 * anything else to DeathMatch. It then scans the rows in table order and takes the first match or
 * all matches. GetRewardInfo and FindRankIdx pick a row by either a fixed rank range or a
 * percentage range. GetRewardItemList expands a chosen reward index into concrete items through
 * the item package table.
 */
using System.Collections.Generic;

namespace DataTable
{
	public class PVPWRankingReward : IDataTable
	{
		private List<Model.Pvp_WRanking_Reward> _data = new List<Model.Pvp_WRanking_Reward>();

		public PVPWRankingReward() { }

		/// <summary>
		/// Clearing first is required, because Set skips loading whenever rows are already present.
		/// </summary>
		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			if (_data.Count > 0)
				return;

			var loader = new ZeroFormatterLoader<Model.Pvp_WRanking_Reward, Model.Pvp_WRanking_RewardList>();
			_data = loader.Deserialize(eTableDataName.Pvp_WRanking_Reward.ToString());
		}

		/// <summary>
		/// Returns the first row whose PvP index and condition type both match and whose range
		/// holds the player's standing, or the default when nothing matches.
		/// </summary>
		public Model.Pvp_WRanking_Reward GetRewardInfo(eBattleModeType mode, eRankCndTypeIdx typeIdx, int rank, float rankPersent)
		{
			return _data.Find(obj => IsMatching(obj, mode, typeIdx) && IsInRewardRange(obj, typeIdx, rank, rankPersent));
		}

		public List<Model.Pvp_WRanking_Reward> GetRewardListInfo(eBattleModeType mode)
		{
			List<Model.Pvp_WRanking_Reward> list = new List<Model.Pvp_WRanking_Reward>();

			foreach (var ranking in _data)
			{
				if (ranking.WRRwd_PvP_Idx == (int)TranPvpIdxType(mode))
				{
					list.Add(ranking);
				}
			}

			return list;
		}

		/// <summary>
		/// Any mode other than Arena_TagMatch falls into the DeathMatch rows.
		/// </summary>
		private eWRRwdPvPIdx TranPvpIdxType(eBattleModeType mode)
		{
			if (mode == eBattleModeType.Arena_TagMatch)
				return eWRRwdPvPIdx.TagMatch;
			else
				return eWRRwdPvPIdx.DeathMatch;
		}

		private bool IsMatching(Model.Pvp_WRanking_Reward obj, eBattleModeType mode, eRankCndTypeIdx typeIdx)
		{
			return obj.WRRwd_PvP_Idx == (int)TranPvpIdxType(mode) && obj.Rank_Cnd_Type_Idx == (int)typeIdx;
		}

		private bool IsInRewardRange(Model.Pvp_WRanking_Reward obj, eRankCndTypeIdx typeIdx, int rank, float rankPersent)
		{
			// Only Rank_GradeFix compares the integer rank; every other condition type compares
			// the percentage.
			return typeIdx != eRankCndTypeIdx.Rank_GradeFix ? IsInRankPersendRewardRange(obj, rankPersent) : IsInRankRewardRange(obj, rank);
		}

		private bool IsInRankRewardRange(Model.Pvp_WRanking_Reward obj, int rank)
		{
			return rank >= obj.Rank_Cnd_Value_Min && rank <= obj.Rank_Cnd_Value_Max;
		}

		private bool IsInRankPersendRewardRange(Model.Pvp_WRanking_Reward obj, float rankPersent)
		{
			// The lower bound is exclusive and the upper inclusive, so bands 0 to 10 and 10 to 20
			// never both claim a value: 10.0 belongs to the first, while 10.5 and 20.0 belong to
			// the second.
			return rankPersent > obj.Rank_Cnd_Value_Min && rankPersent <= obj.Rank_Cnd_Value_Max;
        }

        /// <summary>
        /// Returns the WRRwd_Idx of the first row in table order that covers the player, or 0 when
        /// rank is 0 or no row fits.
        /// </summary>
        public int FindRankIdx(eBattleModeType mode, int rank, float rankPer)
        {
            var mode_enum = TranPvpIdxType(mode);

            if (rank == 0)
                return 0;

            foreach (var ranking in _data)
            {
                if (ranking.WRRwd_PvP_Idx != (int)mode_enum)
                    continue;

                // Rank rows test rank against Min..Max inclusively, and all other rows test
                // rankPer with both bounds inclusive, so a percentage exactly on a shared boundary
                // goes to whichever row comes first.
                if (ranking.Rank_Cnd_Type_Idx == (int)eRankCndType.Rank)
                {
                    if (ranking.Rank_Cnd_Value_Max - ranking.Rank_Cnd_Value_Min == 0)
                    {
                        if (ranking.Rank_Cnd_Value_Max == rank)
                            return ranking.WRRwd_Idx;
                    }
                    else
                    {
                        // Steps through every value in the range, which gives the same result as
                        // Min <= rank <= Max; with a range of 1 to 50 and rank 7, it returns on
                        // the seventh step.
                        for (int i = ranking.Rank_Cnd_Value_Min; i <= ranking.Rank_Cnd_Value_Max; i++)
                        {
                            if (i == rank)
                                return ranking.WRRwd_Idx;
                        }
                    }
                }
                else
                {
                    if (ranking.Rank_Cnd_Value_Min <= rankPer && ranking.Rank_Cnd_Value_Max >= rankPer)
                        return ranking.WRRwd_Idx;
                }
            }

            return 0;
        }

        /// <summary>
        /// Collects items from every row carrying this reward index, so several rows sharing one
        /// index add their package contents together; an unknown index gives an empty list.
        /// </summary>
        public List<PacketModel.ItemInfo> GetRewardItemList(int rankIdx)
        {
            List<PacketModel.ItemInfo> item_list = new List<PacketModel.ItemInfo>();

            foreach (var item in _data)
            {
                if (item.WRRwd_Idx == rankIdx)
                {
                    var table = GameData.GetTable<Item_Package_List>().GetPackageList(item.WReward_Item_Idx);

                    foreach (var package_item in table)
                    {
                        PacketModel.ItemInfo info = new PacketModel.ItemInfo();
                        info.item_index = package_item.Item_Idx;
                        info.item_count = package_item.Item_Cnt;
                        item_list.Add(info);
                    }
                }
            }

            return item_list;
        }

        private void AddItem(int idx, int cnt, ref List<PacketModel.ItemInfo> list)
        {
            if (idx != 0)
            {
                PacketModel.ItemInfo info = new PacketModel.ItemInfo();
                info.item_index = idx;
                info.item_count = cnt;
                list.Add(info);
            }
        }
    }
}
