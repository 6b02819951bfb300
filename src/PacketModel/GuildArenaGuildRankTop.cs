/*
 * Stores nine ints and three strings per entry; ShallowCopy copies the ints and shares name,
 * introduce and leader_name with the original.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaGuildRankTop {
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
		public string leader_name;
		public int Guild_Member_Count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
