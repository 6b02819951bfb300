/*
 * Holds three ints, bonus_item_type_idx, bonus_item_idx and bonus_take_value, with a memberwise
 * ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBonusGetNow {
		public int bonus_item_type_idx;
		public int bonus_item_idx;
		public int bonus_take_value;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
