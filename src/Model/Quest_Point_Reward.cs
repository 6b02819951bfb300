/*
 * A serializable quest point reward record, plus a list wrapper that holds many of them at index
 * 0.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Quest_Point_Reward
    {
		/// <summary>
		/// The Index values set each property's position in the serialized layout, so renumbering
		/// them breaks reading data already written.
		/// </summary>
		[Index(0)]	public virtual int Quest_Type_Idx { get; set; }
		[Index(1)]	public virtual int Max_Quest_Point { get; set; }
		[Index(2)]	public virtual int Max_Quest_Point_Order { get; set; }
		[Index(3)]	public virtual int Item_Idx_1 { get; set; }
		[Index(4)]	public virtual int Item_Cnt_1 { get; set; }
    }

[ZeroFormattable]

	public class Quest_Point_RewardList
	{
		[Index(0)] public virtual List<Quest_Point_Reward>  DataList { get; set; }
	}
}
