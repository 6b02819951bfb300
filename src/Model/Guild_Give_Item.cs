/*
 * One donation item row, serialized by ZeroFormatter, giving item type and index, a buy value plus
 * an added value, a buy count, donation points and a bonus.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Give_Item
	{
		[Index(0)] public virtual int Buy_Item_Type_Idx { get; set; }// Int
		[Index(1)] public virtual int Donation_Idx { get; set; }// Int
		[Index(2)] public virtual int Item_Type_Idx { get; set; }// Int
		[Index(3)] public virtual int Item_Idx { get; set; }// Int
		[Index(4)] public virtual int Buy_Item_Value { get; set; }// Int
		/// <summary>
		/// Buy_Value_add is stored beside Buy_Item_Value; this class does not combine them.
		/// </summary>
		[Index(5)] public virtual int Buy_Value_add { get; set; }// Int
		[Index(6)] public virtual int Gift_Buy_Num { get; set; }// Int
		[Index(7)] public virtual int Donation_Point { get; set; }// Int
		[Index(8)] public virtual int Bonus_Item_Type_Idx { get; set; }// Int
		[Index(9)] public virtual int Bonus_Item_Value { get; set; }// Int
	}
}
