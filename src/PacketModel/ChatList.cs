/*
 * Holds two ints, three strings and a long, copied memberwise by ShallowCopy.
 */
using ZeroFormatter;
using PacketModel;


namespace PacketModel{
	public class ChatList {
		public int type;
		public string id;
		public string nick_name;
		public string text;
		public long dt;
		public int count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
	
}
