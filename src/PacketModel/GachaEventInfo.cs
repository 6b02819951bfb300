/*
 * Holds the ints event_idx and expire_time, plus a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GachaEventInfo {
		public int event_idx;
		public int expire_time;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
