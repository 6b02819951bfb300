/*
 * Stores a long, a string and two ints, copied field by field through ShallowCopy, whose object
 * result callers must cast back.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class AccountInfo {
		public long idx;
		public string publisher_id;
		public int push_onoff;
		public int admin_flag;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
