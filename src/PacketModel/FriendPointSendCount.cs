/*
 * Pairs a string_type string with an int send_count; ShallowCopy shares the string reference.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class FriendPointSendCount {
		public string string_type;
		public int send_count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
