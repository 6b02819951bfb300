/*
 * Pairs item_index with item_count as ints; ShallowCopy returns an independent copy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class CouponRewardItemList {
		public int item_index;
		public int item_count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
