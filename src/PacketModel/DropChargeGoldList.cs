/*
 * Stores three int fields, gold_vlaue among them, copied independently by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class DropChargeGoldList {
		public int gold_vlaue;
		public int lucky_value;
		public int gold_rownum;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
