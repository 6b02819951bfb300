/*
 * Stores six ints, including remain_time, and a nickname string per entry; ShallowCopy copies the
 * ints and shares the nickname reference.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBonusScrambleList {
		public int scramble_idx;
		public int payment_item_idx;
		public int bonus_remain_value;
		public int remain_member_cnt;
		public int remain_time;
		public int take_status;
		public string nickname;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
