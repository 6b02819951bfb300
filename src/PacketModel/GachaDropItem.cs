/*
 * Holds a long drop_idx and five ints, including change_item_index and change_item_count;
 * ShallowCopy returns a detached copy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GachaDropItem {
		public long drop_idx;
		public int item_index;
		public int item_count;
		public int change_item_index;
		public int change_item_count;
		public int item_rownum;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
