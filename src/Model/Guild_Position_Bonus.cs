/*
 * One bonus row keyed by permission, position and guild level, with four numbered reward item
 * pairs, serialized by ZeroFormatter.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Position_Bonus
	{
		[Index(0)] public virtual int Permission_Idx { get; set; }// Int
		[Index(1)] public virtual int Guild_Position_Idx { get; set; }// Int
		[Index(2)] public virtual int Guild_Level { get; set; }// Int
		/// <summary>
		/// Item index and count alternate for rewards 1 to 4, with no underscore before the number.
		/// </summary>
		[Index(3)] public virtual int Reward_Item_Idx1 { get; set; }// Int
		[Index(4)] public virtual int Reward_Item_Count1 { get; set; }// Int
		[Index(5)] public virtual int Reward_Item_Idx2 { get; set; }// Int
		[Index(6)] public virtual int Reward_Item_Count2 { get; set; }// Int
		[Index(7)] public virtual int Reward_Item_Idx3 { get; set; }// Int
		[Index(8)] public virtual int Reward_Item_Count3 { get; set; }// Int
		[Index(9)] public virtual int Reward_Item_Idx4 { get; set; }// Int
		[Index(10)] public virtual int Reward_Item_Count4 { get; set; }// Int
	}
}
