/*
 * Holds nine ints and four strings per entry, duplicated memberwise by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildAwakeningBossDamageRank {
		public int day_idx;
		/// <summary>
		/// Unlike the int index fields, this one is a string, so compare it with string equality.
		/// </summary>
		public string guild_no;
		public string name;
		public int level;
		public int color_idx;
		public int emblem_idx;
		public int bg_idx;
		public string introduce;
		public int now_member_cnt;
		public int total_damage;
		public int leader_level;
		public string leader_name;
		public int rank;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
