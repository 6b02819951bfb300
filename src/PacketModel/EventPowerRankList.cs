/*
 * Carries five ints and a nickname string per entry; ShallowCopy copies the ints and shares the
 * string reference.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class EventPowerRankList {
		public int rank;
		public int hero_count;
		public int power;
		public int delegate_hero_idx;
		public int team_level;
		public string nickname;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
