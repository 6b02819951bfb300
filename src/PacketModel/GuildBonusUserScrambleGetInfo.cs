/*
 * Stores three ints, bonus_item_type_idx, bonus_item_idx and bonus_item_value, copied
 * independently by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBonusUserScrambleGetInfo {
		public int bonus_item_type_idx;
		public int bonus_item_idx;
		public int bonus_item_value;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
