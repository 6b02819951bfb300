/*
 * Wraps every Escort_Npc row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Escort_NpcList
	{
		
		public Escort_NpcList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Escort_Npc> DataList { get; set; }

	}
}
