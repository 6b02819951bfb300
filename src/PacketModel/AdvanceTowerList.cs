/*
 * Stores seven int fields per entry; ShallowCopy yields an independent copy because every field is
 * a value type.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AdvanceTowerList {
		public int daily_idx;
		public int dungeon_type;
		public int token_count;
		public int hero1;
		public int hero2;
		public int hero3;
		public int cleartype;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
