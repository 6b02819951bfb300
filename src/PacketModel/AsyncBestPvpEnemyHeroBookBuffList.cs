/*
 * Holds one int, buff_idx, and offers a memberwise ShallowCopy typed as object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpEnemyHeroBookBuffList {
		public int buff_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
