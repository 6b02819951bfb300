/*
 * Wraps every Filter_Table row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Filter_TableList
	{
		
		public Filter_TableList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Filter_Table> DataList { get; set; }

	}
}
