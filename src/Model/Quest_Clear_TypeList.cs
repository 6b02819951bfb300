/*
 * Wraps a list of Quest_Clear_Type records as one ZeroFormatter object at index 0.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
[ZeroFormattable]

	public class Quest_Clear_TypeList
	{
		[Index(0)] public virtual List<Quest_Clear_Type>  DataList { get; set; }
	}
}
