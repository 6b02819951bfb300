/*
 * Mixes ints, strings and a float Goods_Price, with ShallowCopy as its only method.
 */
using ZeroFormatter;

namespace PacketModel{
	[System.Serializable]
	public class EventChargeBMList {
		public int event_idx;
		public int event_value;
		public int charge_idx;
		public int reward_day;
		public string goods_text;
		public string goods_img;
		public int goods_img_ver;
		/// <summary>
		/// The _1 and _2 triples are separate named fields rather than an array, so a third slot
		/// would need three new fields.
		/// </summary>
		public int item_type_idx_1;
		public int item_idx_1;
		public int item_cnt_1;
		public int item_type_idx_2;
		public int item_idx_2;
		public int item_cnt_2;
		public int sell_count;
		public int Buy_Money_Type_Idx;
		public int Sell_Money_Cost;
		public string Goods_Id;
		public int Goods_Number;
		public string Goods_Name;
		public float Goods_Price;
		public string Goods_Register_Id;
		public string Goods_Describe;
		public int Goods_Type;
		
		public object ShallowCopy() {
			object oSource = MemberwiseClone();
			return oSource;
		}
	}
}
