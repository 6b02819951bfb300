/*
 * Stores event_idx and cur_open_times as ints, with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventShopData {
		public int event_idx;
		public int cur_open_times;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
