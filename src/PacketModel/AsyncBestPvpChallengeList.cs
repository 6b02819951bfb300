/*
 * Mixes a 64-bit auth_idx with seven ints and two strings; ShallowCopy copies every field as it
 * stands.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpChallengeList {
		public long auth_idx;
		public int rank_now;
		public int level;
		/// <summary>
		/// Unassigned string fields default to null, so code reading nickname or guild_name must
		/// allow for null.
		/// </summary>
		public string nickname;
		public int vip_level;
		public string guild_name;
		public int color_idx;
		public int emblem_idx;
		public int bg_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
