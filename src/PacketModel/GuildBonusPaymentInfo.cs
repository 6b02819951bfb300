/*
 * Wraps one int, payment_item_idx, with a memberwise ShallowCopy that returns object.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildBonusPaymentInfo {
		public int payment_item_idx;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
