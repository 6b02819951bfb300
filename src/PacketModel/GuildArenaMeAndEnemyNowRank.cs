/*
 * Holds ten ints that pair my_ values with enemy_ values; ShallowCopy yields an independent copy,
 * so edits to the copy leave the original intact.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaMeAndEnemyNowRank {
		public int my_rank;
		public int my_gsp;
		public int my_win;
		public int enemy_rank;
		public int enemy_gsp;
		public int enemy_win;
		public int my_guild_rank;
		public int my_guild_gsp;
		public int enemy_guild_rank;
		public int enemy_guild_gsp;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
