/*
 * Stores a long, an int and two byte fields, all copied memberwise by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpEnemyHeroEquipmentList {
		public long hero_no;
		/// <summary>
		/// A byte holds 0 to 255, so an unchecked (byte)300 wraps to 44.
		/// </summary>
		public byte slot_grade;
		public int item_index;
		public byte item_parts_index;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
