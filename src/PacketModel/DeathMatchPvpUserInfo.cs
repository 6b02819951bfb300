/*
 * Holds four longs and eight ints, all duplicated memberwise by ShallowCopy.
 */
using PacketModel;
using ZeroFormatter;


namespace PacketModel{
	[System.Serializable]
	public class DeathMatchPvpUserInfo {
		public int server_idx;
		public long auth_idx;
		public int deathmatch_bp;
		public int deathmatch_weekly_kill;
		public int deathmatch_weekly_death;
		public int deathmatch_weekly_game_count;
		public int deathmatch_total_game_count;
		/// <summary>
		/// Because this field is a long, assigning it to an int needs an explicit cast, which wraps
		/// in an unchecked context once the value passes 2147483647.
		/// </summary>
		public long deathmatch_rank;
		public int deathmatch_win_late;
		public long deathmatch_total_count;
		public int deathmatch_reward_notice;
		public long count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
	
}
