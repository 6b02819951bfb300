/*
 * Holds two strings, name and introduce, and ten int fields; ShallowCopy duplicates them
 * memberwise and shares only the string references.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaMyGuildRank {
		public string name;
		public int level;
		public int color_idx;
		public int emblem_idx;
		public int bg_idx;
		public string introduce;
		public int now_member_cnt;
		public int rank;
		public int gsp;
		public int leader_level;
		public int leader_name;
		public int total_cnt;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
