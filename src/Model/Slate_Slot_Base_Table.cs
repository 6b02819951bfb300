/*
 * A serializable slate slot record of type, open level and unlock cost, plus a ZeroFormatter list
 * wrapper.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Slate_Slot_Base_Table
    {
		/// <summary>
		/// All four fields are ints, at indexes 0 to 3.
		/// </summary>
		[Index(0)]	public virtual int Slate_Slot_Idx { get; set; }
		[Index(1)]	public virtual int Slate_Slot_Type_Idx { get; set; }
		[Index(2)]	public virtual int Slate_Slot_Open_Level { get; set; }
		[Index(3)]	public virtual int Slate_Slot_Unlock_Cost { get; set; }
    }

[ZeroFormattable]

	public class Slate_Slot_Base_TableList
	{
		[Index(0)] public virtual List<Slate_Slot_Base_Table>  DataList { get; set; }
	}
}
