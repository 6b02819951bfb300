/*
 * Holds three ints, item_type_idx, item_idx and item_value, cloned independently by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaFinishRewardItem {
		public int item_type_idx;
		public int item_idx;
		public int item_value;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
