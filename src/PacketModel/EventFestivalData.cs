/*
 * Holds three ints, clear_type, clear_value and cur_value, copied independently by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventFestivalData {
		public int clear_type;
		public int clear_value;
		public int cur_value;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
