/*
 * Wraps every Daily_Select_Table row in one serializable object; DataList stays null until it is
 * assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Daily_Select_TableList
	{
		
		public Daily_Select_TableList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Daily_Select_Table> DataList { get; set; }

	}
}
