/*
 * Holds nine ints that ShallowCopy copies independently; reward_item_cnt_min and
 * reward_item_cnt_max are kept exactly as given, and the type does not relate one to the other.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventLuckyInfo {
		public int event_idx;
		public int try_count;
		public int sell_money_type_idx;
		public int sell_money_value;
		public int reward_item_type_idx;
		public int reward_item_idx;
		public int reward_item_cnt_min;
		public int reward_item_cnt_max;
		public int vip_level;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
