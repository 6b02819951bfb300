/*
 * Wraps every Guild_All_Clear_Reward row in one serializable object; DataList stays null until it
 * is assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Guild_All_Clear_RewardList
	{
		
		public Guild_All_Clear_RewardList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Guild_All_Clear_Reward> DataList { get; set; }

	}
}
