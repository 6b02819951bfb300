/*
 * A serializable renewal cost record of three ints, and a list wrapper that serializes many
 * records as one object.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Renewal_Cost
    {
		[Index(0)]	public virtual int Renewal_Idx { get; set; }
		[Index(1)]	public virtual int Renewal_Cost_Idx { get; set; }
		[Index(2)]	public virtual int Renewal_Cost_Value { get; set; }
    }

[ZeroFormattable]

	public class Renewal_CostList
	{
		[Index(0)] public virtual List<Renewal_Cost>  DataList { get; set; }
	}
}
