/*
 * Stores two int fields with a memberwise ShallowCopy whose object result callers cast back.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventFestivalInfo {
		public int day_count;
		public int is_all_clear_reward;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
