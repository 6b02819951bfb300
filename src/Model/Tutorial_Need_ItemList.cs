/*
 * Wraps a list of Tutorial_Need_Item rows as one ZeroFormatter object.
 */
using ZeroFormatter;
using System;
using System.Collections.Generic;

namespace Model {

	[ZeroFormattable]
	public class Tutorial_Need_ItemList
	{
		[Index(0)]
		public virtual List<Tutorial_Need_Item> DataList { get; set; }

	}
}
