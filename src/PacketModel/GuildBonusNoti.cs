/*
 * Stores two ints, guild_bonus_noti and guild_jackpot_bonus_noti, with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBonusNoti {
		public int guild_bonus_noti;
		public int guild_jackpot_bonus_noti;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
