/*
 * Wraps every Daily_MonsterGroup row in one serializable object; DataList stays null until it is
 * assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Daily_MonsterGroupList
	{
		
		public Daily_MonsterGroupList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Daily_MonsterGroup> DataList { get; set; }

	}
}
