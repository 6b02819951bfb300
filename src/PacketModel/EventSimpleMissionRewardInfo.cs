/*
 * Stores five ints, reward_idx through reward_item_cnt; ShallowCopy returns a detached duplicate
 * typed as object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventSimpleMissionRewardInfo {
		public int reward_idx;
		public int reward_order;
		public int reward_item_type;
		public int reward_item_idx;
		public int reward_item_cnt;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
