/*
 * Holds a long, a nickname string and two ints, duplicated memberwise by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaEnemyMemberInfo {
		public long auth_idx;
		public string nickname;
		public int delegate_hero_idx;
		public int level;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
