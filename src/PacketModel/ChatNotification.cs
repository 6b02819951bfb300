/*
 * Carries three ints and one content string, duplicated memberwise by ShallowCopy.
 */
using ZeroFormatter;
using PacketModel;


namespace PacketModel{
	public class ChatNotification {
		public int idx;
		public string content;
		public int visible;
		public int type;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
	
}
