/*
 * Wraps every Friends_Info row in one serializable object; DataList stays null until assigned.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Friends_InfoList
	{
		
		public Friends_InfoList()
		{
		}

		//table data list
		[Index(0)]
		public virtual List<Friends_Info> DataList { get; set; }

	}
}
