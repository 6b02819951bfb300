/*
 * Holds three int fields, copied independently by ShallowCopy, which returns object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventRewardList {
		public int event_idx;
		public int check_idx;
		public int is_reward;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
