/*
 * Holds three string fields; ShallowCopy shares their references, and each field stays null until
 * it is assigned.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class AuthConsolidationPublisherId {
		public string user_id;
		public string v_user_publisher_id;
		public string v_guest_publisher_id;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
