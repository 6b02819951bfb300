/*
 * Holds one int, best_rank_gem, with a memberwise ShallowCopy that callers cast back.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpBestRankChangeGem {
		public int best_rank_gem;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
