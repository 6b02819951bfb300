/*
 * Holds seven ints, with clear_value and clear_value_max side by side; ShallowCopy copies them
 * without relating or checking either one.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventSimpleMissionInfo {
		public int event_idx;
		public int mission_order;
		public int clear_type_idx;
		public int clear_value;
		public int clear_value_max;
		public int battle_mode_type_idx;
		public int reward_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
