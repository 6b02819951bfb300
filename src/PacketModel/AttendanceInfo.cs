/*
 * Holds five int fields with a memberwise ShallowCopy; each field reads 0 until assigned, because
 * C# defaults ints to 0.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AttendanceInfo {
		public int total_days;
		public int last_reward_day;
		public int month_idx;
		public int daily_idx;
		public int isreward;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
