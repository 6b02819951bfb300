/*
 * Holds the same fields in the same order as FriendWaitList: a long, seven ints and two strings,
 * all duplicated memberwise by ShallowCopy.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class FriendRecommList {
		public long auth_idx;
		public int vip_level;
		public string nickname;
		public int delegate_hero_idx;
		public int level;
		public int login_time;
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
