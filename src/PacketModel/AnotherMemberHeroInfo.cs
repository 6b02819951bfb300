/*
 * Holds nine ints and one string; ShallowCopy clones them memberwise, so int changes on the copy
 * stay local while guild_name starts as the same immutable string reference.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AnotherMemberHeroInfo {
		public int hero_seq;
		public int hero_star;
		public int hero_level;
		public int hero_grade;
		public int is_friend;
		public int skin_idx;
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
