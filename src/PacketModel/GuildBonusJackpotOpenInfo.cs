/*
 * Holds nine ints and a nickname string, all duplicated memberwise by ShallowCopy; the total and
 * remain values and member counts are stored separately and never derived here.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBonusJackpotOpenInfo {
		public int jackpot_bonus_idx;
		public int bonus_type;
		public int need_value;
		public int open_status;
		public int bonus_total_value;
		public int bonus_remain_value;
		public int total_member_cnt;
		public int remain_member_cnt;
		public int take_status;
		public string nickname;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
