/*
 * Stores fifteen int fields for one row, duplicated by ShallowCopy into a fully independent
 * object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventShopListInfo {
		public int event_idx;
		public int open_times;
		public int slot_order;
		public int item_type_idx;
		public int item_idx;
		public int item_count;
		public int sell_count;
		public int sell_money_idx;
		public int sell_value;
		/// <summary>
		/// original_value, sell_value and discount_rate are stored separately, and this type
		/// derives none of them from the others.
		/// </summary>
		public int original_value;
		public int discount_rate;
		public int sell_vip_level;
		public int add_sell_vip_level;
		public int add_sell_count;
		public int buy_count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
