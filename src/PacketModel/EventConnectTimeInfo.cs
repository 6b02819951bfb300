/*
 * Holds two ints, connect_time and server_time, duplicated by a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventConnectTimeInfo {
		public int connect_time;
		public int server_time;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
