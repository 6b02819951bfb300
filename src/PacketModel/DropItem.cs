/*
 * Carries a long drop_idx and three ints; ShallowCopy yields a detached duplicate.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class DropItem {
		public long drop_idx;
		public int item_index;
		public int item_count;
		public int item_rownum;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
