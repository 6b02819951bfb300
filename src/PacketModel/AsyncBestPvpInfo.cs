/*
 * Stores one long and ten ints; ShallowCopy returns a detached memberwise duplicate.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpInfo {
		public long auth_idx;
		public int rank_before;
		public int rank_before_weekly;
		public int rank_now;
		public int best_rank;
		public int play_count;
		public int refresh_count;
		public int next_battle_time;
		public int rank_total_count;
		public int hero_idx;
		public int hero_power;
		
		/// <summary>
		/// MemberwiseClone runs no constructor and keeps the runtime type, so cloning a subclass
		/// instance yields that subclass.
		/// </summary>
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
