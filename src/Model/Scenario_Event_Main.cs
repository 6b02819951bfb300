/*
 * A serializable scenario event record that mixes int indexes with float values, and a list
 * wrapper that ZeroFormatter serializes as one object.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Scenario_Event_Main
    {
		[Index(0)]	public virtual int Idx { get; set; }
		[Index(1)]	public virtual int Type_Idx { get; set; }
		[Index(2)]	public virtual int Hero_Idx { get; set; }
		[Index(3)]	public virtual int Position_Idx { get; set; }
		[Index(4)]	public virtual int Face_Idx { get; set; }
		/// <summary>
		/// Indexes 5 through 8 are floats, so changing them to int would break reading data that
		/// was written as float.
		/// </summary>
		[Index(5)]	public virtual float Delay { get; set; }
		[Index(6)]	public virtual float Value_1 { get; set; }
		[Index(7)]	public virtual float Value_2 { get; set; }
		[Index(8)]	public virtual float Value_3 { get; set; }
		[Index(9)]	public virtual int Sound_Idx { get; set; }
    }

[ZeroFormattable]

	public class Scenario_Event_MainList
	{
		[Index(0)] public virtual List<Scenario_Event_Main>  DataList { get; set; }
	}
}
