/*
 * A serializable sub library scenario record and its list wrapper; it shares the main record's
 * layout except at indexes 4 to 7.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Scenario_Library_Sub_List
    {
		[Index(0)]	public virtual int Idx { get; set; }
		[Index(1)]	public virtual int String_StageTitle { get; set; }
		[Index(2)]	public virtual int String_StageDec { get; set; }
		[Index(3)]	public virtual int Require_Stage { get; set; }
		/// <summary>
		/// Three hero requirement slots take indexes 4 through 6.
		/// </summary>
		[Index(4)]	public virtual int Require_Hero_1 { get; set; }
		[Index(5)]	public virtual int Require_Hero_2 { get; set; }
		[Index(6)]	public virtual int Require_Hero_3 { get; set; }
		[Index(7)]	public virtual int Sub_Scenario { get; set; }
		/// <summary>
		/// The reward type, item and count sit at indexes 8 to 10, as in the main record.
		/// </summary>
		[Index(8)]	public virtual int Reward_Item_Type_Idx { get; set; }
		[Index(9)]	public virtual int Reward_Item_Idx { get; set; }
		[Index(10)]	public virtual int Reward_Item_Cnt { get; set; }
    }

[ZeroFormattable]

	public class Scenario_Library_Sub_ListList
	{
		[Index(0)] public virtual List<Scenario_Library_Sub_List>  DataList { get; set; }
	}
}
