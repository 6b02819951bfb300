/*
 * Stores a long, six ints and two strings per entry, copied memberwise by ShallowCopy with the
 * strings shared.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaMemberRankTop {
		public long auth_idx;
		public int vip_level;
		public string nickname;
		public int delegate_hero_idx;
		public int level;
		public string guild_name;
		public int rank;
		public int gsp;
		public int permission_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
