/*
 * Wraps a single int, group_idx, with a memberwise ShallowCopy that returns object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AdvanceTowerAllClearList {
		public int group_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
