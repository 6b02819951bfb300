/*
 * Wraps every Festival_Event_Table row in one serializable object; DataList stays null until it is
 * assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Festival_Event_TableList
	{
		
		public Festival_Event_TableList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Festival_Event_Table> DataList { get; set; }

	}
}
