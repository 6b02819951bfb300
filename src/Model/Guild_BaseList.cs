/*
 * Wraps every Guild_Base row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Guild_BaseList
	{
		
		public Guild_BaseList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Guild_Base> DataList { get; set; }

	}
}
