/*
 * Wraps one int, slot_no, with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class ChargeFirstCashList {
		public int slot_no;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
