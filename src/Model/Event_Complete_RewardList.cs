/*
 * Wraps every Event_Complete_Reward row in one serializable object; DataList stays null until it
 * is assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Event_Complete_RewardList
	{
		
		public Event_Complete_RewardList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Event_Complete_Reward> DataList { get; set; }

	}
}
