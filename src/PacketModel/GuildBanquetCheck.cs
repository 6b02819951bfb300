/*
 * Stores five int fields, including end_check_time; ShallowCopy returns a detached copy because
 * none of them are references.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBanquetCheck {
		public int nowbanquet;
		public int banquet_level;
		public int guild_daily_contribution;
		public int end_check_time;
		public int rewardcheck;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
