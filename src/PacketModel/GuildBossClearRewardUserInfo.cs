/*
 * Holds two ints, reward_type and reward_idx, plus a memberwise ShallowCopy that returns object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBossClearRewardUserInfo {
		public int reward_type;
		public int reward_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
