/*
 * Stores four int fields per entry; ShallowCopy returns a detached duplicate because none of them
 * are references.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class DailyDungeonInfo {
		public int daily_idx;
		public int dungeon_type;
		public int token_count;
		public int last_play_time;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
