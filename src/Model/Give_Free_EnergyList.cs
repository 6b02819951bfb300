/*
 * Wraps every Give_Free_Energy row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Give_Free_EnergyList
	{
		
		public Give_Free_EnergyList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Give_Free_Energy> DataList { get; set; }

	}
}
