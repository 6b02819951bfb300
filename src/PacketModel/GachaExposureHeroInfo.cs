/*
 * Stores three ints, hero_idx, rate_up_icon and order, copied independently by ShallowCopy.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class GachaExposureHeroInfo {
		public int hero_idx;
		public int rate_up_icon;
		public int order;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
