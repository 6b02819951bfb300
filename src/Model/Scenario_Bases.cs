/*
 * A serializable scenario base record that ties an Idx to start and end values, plus its list
 * wrapper.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Scenario_Bases
    {
		/// <summary>
		/// The properties stay virtual because ZeroFormatter requires it.
		/// </summary>
		[Index(0)]	public virtual int Idx { get; set; }
		[Index(1)]	public virtual int Scenario_Start { get; set; }
		[Index(2)]	public virtual int Scenario_End { get; set; }
    }

[ZeroFormattable]

	public class Scenario_BasesList
	{
		[Index(0)] public virtual List<Scenario_Bases>  DataList { get; set; }
	}
}
