/*
 * Stores a long, twelve ints and two strings, duplicated memberwise by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpPlayerInfo {
		public long auth_idx;
		public int rank_before;
		public int rank_now;
		public int level;
		public string nickname;
		public int hero_idx;
		public int weapon_skin_idx;
		public int hero_star;
		public int hero_grade;
		public int hero_hp;
		public int hero_mp;
		public string guild_name;
		public int color_idx;
		public int emblem_idx;
		public int bg_idx;
		
		/// <summary>
		/// The copy shares the nickname and guild_name references; strings are immutable, so
		/// reassigning either field on one object leaves the other unchanged.
		/// </summary>
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
