/*
 * A serializable resource record that names an asset with counts at three levels, and a list
 * wrapper for ZeroFormatter.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Resource_Table
    {
		[Index(0)]	public virtual string ResourceName { get; set; }
		/// <summary>
		/// The counts come in High, Normal and Low pairs of a base value and an extend value, at
		/// indexes 1 through 6.
		/// </summary>
		[Index(1)]	public virtual int High_Count { get; set; }
		[Index(2)]	public virtual int High_ExtendCount { get; set; }
		[Index(3)]	public virtual int Normal_Count { get; set; }
		[Index(4)]	public virtual int Normal_ExtendCount { get; set; }
		[Index(5)]	public virtual int Low_Count { get; set; }
		[Index(6)]	public virtual int Low_ExtendCount { get; set; }
		[Index(7)]	public virtual string Res_AssetBundle_Name { get; set; }
    }

[ZeroFormattable]

	public class Resource_TableList
	{
		[Index(0)] public virtual List<Resource_Table>  DataList { get; set; }
	}
}
