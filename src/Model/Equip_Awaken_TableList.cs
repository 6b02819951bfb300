/*
 * Wraps every Equip_Awaken_Table row in one serializable object; DataList stays null until it is
 * assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Equip_Awaken_TableList
	{
		
		public Equip_Awaken_TableList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Equip_Awaken_Table> DataList { get; set; }

	}
}
