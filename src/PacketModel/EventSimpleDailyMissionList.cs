/*
 * Stores two ints, event_idx and cur_day, duplicated by a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventSimpleDailyMissionList {
		public int event_idx;
		public int cur_day;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
