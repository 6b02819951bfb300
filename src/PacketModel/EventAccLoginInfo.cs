/*
 * Wraps one int, login_count, with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventAccLoginInfo {
		public int login_count;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
