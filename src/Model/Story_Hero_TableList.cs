/*
 * Wraps a list of Story_Hero_Table rows as one ZeroFormatter object.
 */
using ZeroFormatter;
using System;
using System.Collections.Generic;

namespace Model {

	[ZeroFormattable]
	public class Story_Hero_TableList
	{
		[Index(0)]
		public virtual List<Story_Hero_Table> DataList { get; set; }

	}
}
