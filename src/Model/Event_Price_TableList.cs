/*
 * Wraps every Event_Price_Table row in one serializable object; DataList stays null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Event_Price_TableList
	{
		
		public Event_Price_TableList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Event_Price_Table> DataList { get; set; }

	}
}
