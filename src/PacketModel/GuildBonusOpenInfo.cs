/*
 * Holds nine ints and a nickname string, like GuildBonusJackpotOpenInfo but with now_value in
 * place of jackpot_bonus_idx; ShallowCopy copies every field memberwise.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBonusOpenInfo {
		public int bonus_type;
		public int need_value;
		public int now_value;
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
