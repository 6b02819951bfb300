/*
 * Holds four ints, including rank and max_rank, copied independently by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventSpendMyRankData {
		public int cur_value;
		public int rank;
		public int max_rank;
		public int is_rank_reward;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
