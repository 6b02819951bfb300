/*
 * Wraps Guild_Boss_Clear_Reward rows in one list for ZeroFormatter serialization.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Boss_Clear_RewardList
	{
		[Index(0)] public virtual List<Guild_Boss_Clear_Reward> DataList { get; set; }
	}
}
