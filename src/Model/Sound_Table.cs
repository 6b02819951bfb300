/*
 * A serializable sound record that gives a resource name with type, loop and balance ints, plus
 * its list wrapper.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Sound_Table
    {
		[Index(0)]	public virtual int Sound_Idx { get; set; }
		[Index(1)]	public virtual int Sound_Type { get; set; }
		[Index(2)]	public virtual string Sound_Resource { get; set; }
		/// <summary>
		/// Sound_Loop is an int, not a bool, in the layout.
		/// </summary>
		[Index(3)]	public virtual int Sound_Loop { get; set; }
		[Index(4)]	public virtual int Balance { get; set; }
    }

[ZeroFormattable]

	public class Sound_TableList
	{
		[Index(0)] public virtual List<Sound_Table>  DataList { get; set; }
	}
}
