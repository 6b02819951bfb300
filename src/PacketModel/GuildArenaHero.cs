/*
 * Holds a long hero_no and five ints; ShallowCopy returns a detached duplicate typed as object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaHero {
		public long hero_no;
		public int hero_seq;
		public int hero_base_power;
		public int hp;
		public int mp;
		public int death_type;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
