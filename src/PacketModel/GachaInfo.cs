/*
 * Holds six int fields, several of them remain counts; ShallowCopy produces an independent copy,
 * so decrementing a count on the copy leaves the original untouched.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GachaInfo {
		public int slot_idx;
		public int ticket_count;
		public int remain_decision_count;
		public int remain_acc_reward_count;
		public int remain_free_count;
		public int last_free_update_time;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
