/*
 * Stores four int fields; ShallowCopy returns an independent copy because every field is a value
 * type.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaInfo {
		public int challenge_cnt;
		public int refresh_cnt;
		public int challenge_use_gem_cnt;
		public int refresh_use_gem_cnt;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
