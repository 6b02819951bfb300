/*
 * One guild boss clear reward row of ten integers, serialized by ZeroFormatter; each Index fixes
 * the field's slot, so existing data depends on it staying unchanged.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Boss_Clear_Reward
	{
		[Index(0)] public virtual int Guild_Boss_Clear_Reward_Idx { get; set; }// Int
		[Index(1)] public virtual int Guild_Boss_Idx { get; set; }// Int
		[Index(2)] public virtual int Base_Boss_Idx { get; set; }// Int
		[Index(3)] public virtual int Boss_Type_Idx { get; set; }// Int
		/// <summary>
		/// Reward fields come in three numbered item and count pairs.
		/// </summary>
		[Index(4)] public virtual int Reward_Item_Idx_1 { get; set; }// Int
		[Index(5)] public virtual int Reward_Item_Count_1 { get; set; }// Int
		[Index(6)] public virtual int Reward_Item_Idx_2 { get; set; }// Int
		[Index(7)] public virtual int Reward_Item_Count_2 { get; set; }// Int
		[Index(8)] public virtual int Reward_Item_Idx_3 { get; set; }// Int
		[Index(9)] public virtual int Reward_Item_Count_3 { get; set; }// Int
	}
}
