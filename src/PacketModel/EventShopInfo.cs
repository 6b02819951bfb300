/*
 * Holds three int fields per record; ShallowCopy returns a detached duplicate that callers cast
 * back from object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventShopInfo {
		public int event_idx;
		public int open_times;
		public int day_past_open;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
