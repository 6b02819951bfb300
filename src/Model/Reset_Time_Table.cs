/*
 * A serializable reset time record and its list wrapper for ZeroFormatter.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Reset_Time_Table
    {
		[Index(0)]	public virtual int Reset_Time_Idx { get; set; }
		/// <summary>
		/// The time is kept as a string, and nothing here parses it.
		/// </summary>
		[Index(1)]	public virtual string Value_Time { get; set; }
    }

[ZeroFormattable]

	public class Reset_Time_TableList
	{
		[Index(0)] public virtual List<Reset_Time_Table>  DataList { get; set; }
	}
}
