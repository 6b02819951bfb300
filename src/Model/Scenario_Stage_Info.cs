/*
 * A serializable scenario stage record that pairs a Stage_Idx with map and background resource and
 * bundle names, plus its list wrapper.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Scenario_Stage_Info
    {
		[Index(0)]	public virtual int Stage_Idx { get; set; }
		/// <summary>
		/// The map and the background each have a bundle name and a resource name.
		/// </summary>
		[Index(1)]	public virtual string Map_Bundle_Name { get; set; }
		[Index(2)]	public virtual string Stage_Map_Resource { get; set; }
		[Index(3)]	public virtual string BG_Resource { get; set; }
		[Index(4)]	public virtual string Bg_Bundle_Name { get; set; }
    }

[ZeroFormattable]

	public class Scenario_Stage_InfoList
	{
		[Index(0)] public virtual List<Scenario_Stage_Info>  DataList { get; set; }
	}
}
