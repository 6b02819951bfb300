/*
 * Wraps every Guild_banquet row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Guild_banquetList
	{
		
		public Guild_banquetList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Guild_banquet> DataList { get; set; }

	}
}
