/*
 * Wraps every Field_Object_Table row in one serializable object; DataList stays null until it is
 * assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Field_Object_TableList
	{
		
		public Field_Object_TableList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Field_Object_Table> DataList { get; set; }

	}
}
