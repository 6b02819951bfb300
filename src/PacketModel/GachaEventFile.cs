/*
 * Stores four ints and two strings, file_url and etc, duplicated memberwise by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GachaEventFile {
		public int idx;
		public int content_no;
		public int event_type;
		public string file_url;
		public string etc;
		public int version;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
