/*
 * Stores three ints, item_type_idx, item_idx and item_cnt, duplicated by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBossClearRewardGetItemList {
		public int item_type_idx;
		public int item_idx;
		public int item_cnt;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
