/*
 * Holds a long, ten ints and two strings per entry, duplicated memberwise by ShallowCopy.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class FriendList {
		/// <summary>
		/// This field is 64-bit, unlike the int fields beside it, so it can exceed 2147483647.
		/// </summary>
		public long friend_auth_idx;
		public int friend_type;
		public int export_point;
		public int import_point;
		public int vip_level;
		public int level;
		public string nickname;
		public int delegate_hero_idx;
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
