/*
 * Wraps every Gacha_Event_Base row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Gacha_Event_BaseList
	{
		
		public Gacha_Event_BaseList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Gacha_Event_Base> DataList { get; set; }

	}
}
