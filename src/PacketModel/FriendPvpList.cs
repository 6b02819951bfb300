/*
 * Holds a long, twelve ints and three strings per entry; ShallowCopy copies the values and shares
 * the string references.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class FriendPvpList {
		public long auth_idx;
		public int friend_type;
		public int server_idx;
		public int vip_level;
		public int level;
		public string nickname;
		public int delegate_hero_idx;
		public int login_time;
		public string publisher_id;
		public string guild_name;
		public int color_idx;
		public int emblem_idx;
		public int bg_idx;
		public int onlinecheck;
		public int teammatch_now_rank_grade;
		public int rp_point;
		
		/// <summary>
		/// The copy is a new object of the same runtime type, created without running any
		/// constructor.
		/// </summary>
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
