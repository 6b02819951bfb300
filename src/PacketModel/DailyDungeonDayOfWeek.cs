/*
 * Wraps one int, dayofweek, with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class DailyDungeonDayOfWeek {
		public int dayofweek;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
