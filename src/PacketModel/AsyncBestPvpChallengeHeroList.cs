/*
 * Carries a 64-bit auth_idx and three ints; ShallowCopy returns a fully independent duplicate
 * because none of the fields are references.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpChallengeHeroList {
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
