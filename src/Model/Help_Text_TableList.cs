/*
 * Wraps Help_Text_Table rows in one list for ZeroFormatter serialization.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
	[ZeroFormattable]
	public class Help_Text_TableList
	{
		[Index(0)] public virtual List<Help_Text_Table> DataList { get; set; }
	}
}
