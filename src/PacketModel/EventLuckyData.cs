/*
 * Pairs event_idx with cur_count, both ints, and adds a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventLuckyData {
		public int event_idx;
		public int cur_count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
