/*
 * Loads season reward rows once and picks rewards by type or by a player's rank and tier. Type 1
 * rows cover rank ranges and type 2 rows cover tiers. GetRewardByRankTier and GetRewardType apply
 * the same rank test, so they agree on which kind applies.
 */
using System.Collections.Generic;
using DataTable;
using Model;

namespace DataTable
{
	public class PVPLeagueSeasonReward : IDataTable
	{
		private List<Model.Pvp_League_Season_Reward> _data = new List<Model.Pvp_League_Season_Reward>();
		public PVPLeagueSeasonReward(){}


		public void Reset()
		{
			_data.Clear ();
			Set ();
		}
		public void Set()
		{
			if (_data.Count > 0)
				return;

			var loader = new ZeroFormatterLoader<Model.Pvp_League_Season_Reward,Model.Pvp_League_Season_RewardList> ();
			var table_data = loader.Deserialize (eTableDataName.Pvp_League_Season_Reward.ToString ());
			table_data.ForEach (obj => _data.Add (obj));
		}

		public List<Model.Pvp_League_Season_Reward> GetRewardListByRewardType( ePVPLeagueSeasonRewardType type){
			return _data.FindAll (obj => obj.Season_Reward_Type_Idx == (int)type);
		}
		public List<Model.Pvp_League_Season_Reward> GetRewardByRankTier(int rank, int tier){
			// Rank ranges include both ends; e.g. rank 10 matches Ranking_Min 1 and Ranking_Max
			// 10. Tier rows are used only when no rank row matches, and the result can still be
			// empty.
			var datas = _data.FindAll (o => o.Season_Reward_Type_Idx == 1 
										&& rank >= o.Ranking_Min && rank <= o.Ranking_Max);
			if (datas == null || datas.Count == 0) {
				datas = _data.FindAll (o => o.Season_Reward_Type_Idx == 2 
											&& o.Tier_IDX == tier);
			}
			return datas;
		}

		public ePVPLeagueSeasonRewardType GetRewardType(int rank, int tier){
			var datas = _data.FindAll (o => o.Season_Reward_Type_Idx == 1 
										   && rank >= o.Ranking_Min && rank <= o.Ranking_Max);
			// Returns best when any rank row covers the rank, otherwise tier, even if no tier row
			// exists.
			if (datas != null && datas.Count > 0)
				return ePVPLeagueSeasonRewardType.best;
			else
				return ePVPLeagueSeasonRewardType.tier;
		}
	}

}
