/*
 * Stores three ints, getgsp, nowgsp and nowguildgsp, with a memberwise ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GuildArenaFinishGsp {
		public int getgsp;
		public int nowgsp;
		public int nowguildgsp;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
