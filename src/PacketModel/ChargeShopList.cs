/*
 * Stores ints, strings and one float price as public mutable fields, duplicated memberwise by
 * ShallowCopy.
 */
using PacketModel;
using ZeroFormatter;


namespace PacketModel{
	[System.Serializable]
	public class ChargeShopList {
		public int Slot_Num;
		public int Sell_Item_Value;
		public int First_Sell_Bonus_Item_Value;
		public int Sell_Bonus_Item_Value;
		public int Buy_Money_Type_Idx;
		public int Sell_Money_Cost;
		public int Sales_Left_Icon_Type;
		public int Sales_Right_Icon_Type;
		public string Icon_Resource;
		public string Sell_Item_Name;
		public string Goods_Id;
		public int Goods_Number;
		public string Goods_Name;
		/// <summary>
		/// Goods_Price is a binary float, so a price such as 0.99 is stored only approximately.
		/// </summary>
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
