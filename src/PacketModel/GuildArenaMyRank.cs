/*
 * Stores a long, two strings and six ints, including rank and total_rank_cnt, duplicated
 * memberwise by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaMyRank {
		public long auth_idx;
		public string nickname;
		public int delegate_hero_idx;
		public int level;
		public string guild_name;
		public int rank;
		public int gsp;
		public int total_rank_cnt;
		public int permission_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
