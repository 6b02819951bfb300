using System.Collections.Generic;

namespace PacketModel
{
	/// <summary>
	/// One arena ranking row with the heroes its owner registered.
	/// </summary>
	public class SubAsyncBestPvpTopList
	{
		public AsyncBestPvpTopList _info;
		public List<AsyncBestPvpTopHeroList> _heroes;

		public void SetBase(AsyncBestPvpTopList info, List<AsyncBestPvpTopHeroList> heroes)
		{
			_info = (AsyncBestPvpTopList)info.ShallowCopy();
			_heroes = heroes;
		}
	}

	/// <summary>
	/// One arena challenge row with the heroes its owner registered.
	/// </summary>
	public class SubAsyncBestPvpChallengeList
	{
		public AsyncBestPvpChallengeList _info;
		public List<AsyncBestPvpChallengeHeroList> _heroes;

		public void SetBase(AsyncBestPvpChallengeList info, List<AsyncBestPvpChallengeHeroList> heroes)
		{
			_info = (AsyncBestPvpChallengeList)info.ShallowCopy();
			_heroes = heroes;
		}
	}

	/// <summary>
	/// My arena record: the server sends one row per registered hero, all with the same record.
	/// </summary>
	public class SubAsyncBestPvpInfo : AsyncBestPvpInfo
	{
		public List<int> _heroes;

		public void SetBase(List<AsyncBestPvpInfo> infos)
		{
			AsyncBestPvpInfo info = infos[0];
			this.auth_idx = info.auth_idx;
			this.rank_before = info.rank_before;
			this.rank_before_weekly = info.rank_before_weekly;
			this.rank_now = info.rank_now;
			this.best_rank = info.best_rank;
			this.play_count = info.play_count;
			this.refresh_count = info.refresh_count;
			this.next_battle_time = info.next_battle_time;
			this.rank_total_count = info.rank_total_count;
			this.hero_idx = info.hero_idx;
			this.hero_power = info.hero_power;

			_heroes = new List<int>();
			infos.ForEach(o => _heroes.Add(o.hero_idx));
		}
	}
}
