/*
 * Holds three ints, event_idx, mission_order and cur_value, with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventSimpleDailyMissionData {
		public int event_idx;
		public int mission_order;
		public int cur_value;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
