/*
 * Wraps a list of Tutorial_Event rows as one ZeroFormatter object.
 */
using ZeroFormatter;
using System;
using System.Collections.Generic;

namespace Model {

	[ZeroFormattable]
	public class Tutorial_EventList
	{
		[Index(0)]
		public virtual List<Tutorial_Event> DataList { get; set; }

	}
}
