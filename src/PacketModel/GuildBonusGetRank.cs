/*
 * Stores five ints and a nickname string per entry; ShallowCopy copies the ints, and both objects
 * share the nickname.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBonusGetRank {
		public int rank;
		public int bonus_type;
		public int bonus_item_type_idx;
		public int bonus_take_value;
		public string nickname;
		public int delegate_hero_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
