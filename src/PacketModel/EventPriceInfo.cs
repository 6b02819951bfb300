/*
 * Pairs the ints event_idx and event_value with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventPriceInfo {
		public int event_idx;
		public int event_value;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
