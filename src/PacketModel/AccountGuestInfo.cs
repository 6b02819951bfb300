/*
 * Holds a long and two strings; ShallowCopy returns a new instance that shares the same string
 * references.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class AccountGuestInfo {
		public long idx;
		public string publisher_id;
		public string uuid;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
