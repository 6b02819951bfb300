/*
 * Stores a long, six ints and two strings per entry; ShallowCopy copies the values and shares the
 * string references.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpTopList {
		public long auth_idx;
		public int rank_now;
		public int vip_level;
		public int level;
		public string nickname;
		public string guild_name;
		public int color_idx;
		public int emblem_idx;
		public int bg_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
