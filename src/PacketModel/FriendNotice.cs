/*
 * Stores two ints, is_friend_energy and is_friend_wait, with a memberwise ShallowCopy.
 */
using ZeroFormatter;
using PacketModel;


namespace PacketModel{
	[System.Serializable]
	public class FriendNotice {
		public int is_friend_energy;
		public int is_friend_wait;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
	
}
