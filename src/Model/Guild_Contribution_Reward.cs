/*
 * One contribution reward row pairing a contribution number with a reward item index and count.
 */
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Contribution_Reward
	{
		[Index(0)] public virtual int Guild_Contribution_Reward_Idx { get; set; }// Int
		[Index(1)] public virtual int Contribution_Num { get; set; }// Int
		[Index(2)] public virtual int Reward_Item_Idx { get; set; }// Int
		[Index(3)] public virtual int Reward_Item_Count { get; set; }// Int
	}
}
