/*
 * Wraps every Gacha_Base_Table row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Gacha_Base_TableList
	{
		
		public Gacha_Base_TableList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Gacha_Base_Table> DataList { get; set; }

	}
}
