/*
 * Stores seven ints, among them rank_min and rank_max; ShallowCopy duplicates them, and the type
 * never checks their order.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventSpendRankRewardInfo {
		public int event_idx;
		public int rank_type;
		public int rank_min;
		public int rank_max;
		public int reward_item_type;
		public int reward_item_idx;
		public int reward_item_count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
