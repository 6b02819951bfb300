/*
 * A serializable main library scenario record and its list wrapper; each record holds eleven int
 * fields at indexes 0 through 10.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Scenario_Library_Main_List
    {
		[Index(0)]	public virtual int Idx { get; set; }
		/// <summary>
		/// The title and description are stored as int indexes, not as text.
		/// </summary>
		[Index(1)]	public virtual int String_StageTitle { get; set; }
		[Index(2)]	public virtual int String_StageDec { get; set; }
		[Index(3)]	public virtual int Require_Stage { get; set; }
		[Index(4)]	public virtual int Begin_Scenario { get; set; }
		[Index(5)]	public virtual int Game_Scenario { get; set; }
		[Index(6)]	public virtual int Game_Scenario_Wave { get; set; }
		[Index(7)]	public virtual int End_Scenario { get; set; }
		/// <summary>
		/// The last three fields form one reward: a type, an item and a count.
		/// </summary>
		[Index(8)]	public virtual int Reward_Item_Type_Idx { get; set; }
		[Index(9)]	public virtual int Reward_Item_Idx { get; set; }
		[Index(10)]	public virtual int Reward_Item_Cnt { get; set; }
    }

[ZeroFormattable]

	public class Scenario_Library_Main_ListList
	{
		[Index(0)] public virtual List<Scenario_Library_Main_List>  DataList { get; set; }
	}
}
