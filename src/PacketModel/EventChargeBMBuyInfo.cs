/*
 * Stores five int fields; ShallowCopy returns a fully independent copy because every field is a
 * value type.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventChargeBMBuyInfo {
		public int event_idx;
		public int event_value;
		public int charge_idx;
		public int buy_count;
		public int remain_days;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
