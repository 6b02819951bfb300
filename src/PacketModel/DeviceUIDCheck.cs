/*
 * Holds a single int, devicechk, with a memberwise ShallowCopy typed as object.
 */
using PacketModel;
using ZeroFormatter;


namespace PacketModel{
	[System.Serializable]
	public class DeviceUIDCheck {
		public int devicechk;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
	
}
