/*
 * A serializable slate record of an index and an open cost, with a list wrapper serialized as one
 * ZeroFormatter object.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Slate_Table
    {
		[Index(0)]	public virtual int Slate_Idx { get; set; }
		[Index(1)]	public virtual int Slate_Open_Cost { get; set; }
    }

[ZeroFormattable]

	public class Slate_TableList
	{
		[Index(0)] public virtual List<Slate_Table>  DataList { get; set; }
	}
}
