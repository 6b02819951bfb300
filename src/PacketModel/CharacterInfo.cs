/*
 * Carries a string, two ints and a second string, duplicated field by field through ShallowCopy.
 */
using ZeroFormatter;
using PacketModel;

namespace PacketModel{
	[System.Serializable]
	public class CharacterInfo {
		public string publisher_id;
		public int server_idx;
		public int level;
		public string nickname;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
