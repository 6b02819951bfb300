/*
 * Stores three strings and two ints; ShallowCopy copies the ints and shares userid, oid and
 * extension with the original.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class WelmeriaInfo {
		public string userid;
		public string oid;
		public int status;
		public string extension;
		public int isExtension;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
