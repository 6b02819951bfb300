/*
 * Stores three int fields per entry, with a memberwise ShallowCopy typed as object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventSpendRankData {
		public int event_idx;
		public int spend_count;
		public int rank;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
