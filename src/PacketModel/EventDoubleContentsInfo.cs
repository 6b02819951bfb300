/*
 * Stores five int fields; ShallowCopy returns an independent copy because none of them are
 * references.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventDoubleContentsInfo {
		public int event_idx;
		public int battle_mode_type_idx;
		public int reward_inc_type;
		public int val_type_idx;
		public int val_type_value;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
