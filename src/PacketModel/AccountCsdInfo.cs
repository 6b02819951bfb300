/*
 * Carries two ints and a nickname string, and ShallowCopy returns a field-by-field duplicate.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class AccountCsdInfo {
		public int server_idx;
		public int level;
		public string nickname;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
