/*
 * One guild payment item row, serialized by ZeroFormatter: a price, three reward pairs, bonus
 * settings, and icon and string key text.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Bouns_Payment_Item
	{
		[Index(0)] public virtual int Payment_Item_Idx { get; set; }// Int
		[Index(1)] public virtual int Payment_Type_Idx { get; set; }// Int
		[Index(2)] public virtual int Vip_Level { get; set; }// Int
		[Index(3)] public virtual int Item_Type_Idx { get; set; }// Int
		[Index(4)] public virtual int Buy_Item_Value { get; set; }// Int
		/// <summary>
		/// Reward item index and count alternate for three numbered rewards, with no underscore
		/// before the number.
		/// </summary>
		[Index(5)] public virtual int Reward_Item_Idx1 { get; set; }// Int
		[Index(6)] public virtual int Reward_Item_Count1 { get; set; }// Int
		[Index(7)] public virtual int Reward_Item_Idx2 { get; set; }// Int
		[Index(8)] public virtual int Reward_Item_Count2 { get; set; }// Int
		[Index(9)] public virtual int Reward_Item_Idx3 { get; set; }// Int
		[Index(10)] public virtual int Reward_Item_Count3 { get; set; }// Int
		/// <summary>
		/// Bonus fields give a type, an item index, a value and a user count as plain integers.
		/// </summary>
		[Index(11)] public virtual int Bonus_Item_Type_Idx { get; set; }// Int
		[Index(12)] public virtual int Bonus_Item_Idx { get; set; }// Int
		[Index(13)] public virtual int Bonus_Item_Value { get; set; }// Int
		[Index(14)] public virtual int Bonus_User_Count { get; set; }// Int
		[Index(15)] public virtual string Icon_Resource { get; set; }// String
		[Index(16)] public virtual string StringKey { get; set; }// String
	}
}
