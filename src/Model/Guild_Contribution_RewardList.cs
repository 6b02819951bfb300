/*
 * Wraps Guild_Contribution_Reward rows in one list for ZeroFormatter serialization.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Contribution_RewardList
	{
		[Index(0)] public virtual List<Guild_Contribution_Reward> DataList { get; set; }
	}
}
