/*
 * A serializable daily stage record with one int at index 0, plus a list wrapper that serializes
 * the records as one object.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Stage_Daily_Base_Info
    {
		[Index(0)]	public virtual int Meterial_Idx_6 { get; set; }
    }

[ZeroFormattable]

	public class Stage_Daily_Base_InfoList
	{
		[Index(0)] public virtual List<Stage_Daily_Base_Info>  DataList { get; set; }
	}
}
