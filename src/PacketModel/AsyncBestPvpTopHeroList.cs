/*
 * Holds a long auth_idx and three ints; ShallowCopy gives a fully detached duplicate.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpTopHeroList {
		public long auth_idx;
		public int hero_idx;
		public int hero_power;
		public int hero_level;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
