/*
 * Holds an int rank, a nickname string and an int cur_value, cloned by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventSpendRankList {
		public int rank;
		public string nickname;
		public int cur_value;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
