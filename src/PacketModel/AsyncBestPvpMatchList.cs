/*
 * Holds thirteen value fields, one long and twelve ints, all duplicated by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AsyncBestPvpMatchList {
		public int round;
		public int attack_type;
		public long auth_idx;
		public int play_result;
		public int hero_idx;
		public int hero_level;
		public int hero_star;
		public int hero_grade;
		public int hero_power;
		public int hero_weapon_grade;
		public int buff_atttype;
		public int buff_deftype;
		public int buff_classtype;
		
		/// <summary>
		/// The result is typed object, so callers cast, as in
		/// (AsyncBestPvpMatchList)m.ShallowCopy(); casting to the wrong type throws
		/// InvalidCastException.
		/// </summary>
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
