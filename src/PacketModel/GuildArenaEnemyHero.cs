/*
 * Carries a long hero_no and seven ints; ShallowCopy gives a copy whose fields change
 * independently of the original.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaEnemyHero {
		public long hero_no;
		public int hero_seq;
		public int hero_star;
		public int hero_level;
		public int hero_grade;
		public int hero_base_power;
		public int hero_hp;
		public int hero_mp;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
