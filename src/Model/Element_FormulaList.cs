/*
 * Wraps every Element_Formula row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Element_FormulaList
	{
		
		public Element_FormulaList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Element_Formula> DataList { get; set; }

	}
}
