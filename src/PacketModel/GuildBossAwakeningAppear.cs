/*
 * Holds two ints, awakening_appear_type and awakening_boss_idx, with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBossAwakeningAppear {
		public int awakening_appear_type;
		public int awakening_boss_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
