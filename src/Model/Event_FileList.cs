/*
 * Wraps every Event_File row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Event_FileList
	{
		
		public Event_FileList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Event_File> DataList { get; set; }

	}
}
