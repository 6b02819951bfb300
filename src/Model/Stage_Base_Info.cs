/*
 * A serializable stage record with forty fields at indexes 0 to 39, and a list wrapper for
 * ZeroFormatter. Each record is flat: clear conditions, weather and scenario links are all plain
 * int fields. Every resource or bundle name is a string.
 */
using System.Collections.Generic;

using ZeroFormatter;
namespace Model
{
 [ZeroFormattable]
 public class Stage_Base_Info
    {
		/// <summary>
		/// Stage_Next and Before_Stage are ints stored alongside Stage_Idx, and the record itself
		/// does not check them.
		/// </summary>
		[Index(0)]	public virtual int Stage_Idx { get; set; }
		[Index(1)]	public virtual int Stage_Next { get; set; }
		[Index(2)]	public virtual int Before_Stage { get; set; }
		[Index(3)]	public virtual int Area_Idx { get; set; }
		[Index(4)]	public virtual int Area_Front_Idx { get; set; }
		[Index(5)]	public virtual int Area_Stage_Idx { get; set; }
		[Index(6)]	public virtual int Stage_Type_Idx { get; set; }
		[Index(7)]	public virtual int Battle_Mode_Type_Idx { get; set; }
		/// <summary>
		/// Stage_Time and the two Play_Time_Star values are ints, at indexes 8, 13 and 14.
		/// </summary>
		[Index(8)]	public virtual int Stage_Time { get; set; }
		[Index(9)]	public virtual int Play_Token_Cost { get; set; }
		[Index(10)]	public virtual int Play_Fail_Token_Cost { get; set; }
		[Index(11)]	public virtual int Area_Stage_Monser_Idx { get; set; }
		[Index(12)]	public virtual string Stage_Frame_Resource { get; set; }
		[Index(13)]	public virtual int Play_Time_Star3 { get; set; }
		[Index(14)]	public virtual int Play_Time_Star2 { get; set; }
		[Index(15)]	public virtual string Map_Bundle_Name { get; set; }
		/// <summary>
		/// Stage_Map_Resource_Num is a string despite its name.
		/// </summary>
		[Index(16)]	public virtual string Stage_Map_Resource_Num { get; set; }
		[Index(17)]	public virtual string BG_Resource { get; set; }
		[Index(18)]	public virtual string Bg_Bundle_Name { get; set; }
		[Index(19)]	public virtual int Stage_Title_Name_Idx { get; set; }
		[Index(20)]	public virtual int Stage_Description_Idx { get; set; }
		[Index(21)]	public virtual int Stage_Bgm_Idx { get; set; }
		[Index(22)]	public virtual int Escort_Npc { get; set; }
		[Index(23)]	public virtual int Stage_Enemy_Buff { get; set; }
		/// <summary>
		/// The clear conditions come as three pairs of a type index and a star value, at indexes 24
		/// to 29.
		/// </summary>
		[Index(24)]	public virtual int Clear_Type_Idx1 { get; set; }
		[Index(25)]	public virtual int Clear_Type_StarVal1 { get; set; }
		[Index(26)]	public virtual int Clear_Type_Idx2 { get; set; }
		[Index(27)]	public virtual int Clear_Type_StarVal2 { get; set; }
		[Index(28)]	public virtual int Clear_Type_Idx3 { get; set; }
		[Index(29)]	public virtual int Clear_Type_StarVal3 { get; set; }
		[Index(30)]	public virtual int Recommend_Combatpw { get; set; }
		[Index(31)]	public virtual int Element { get; set; }
		[Index(32)]	public virtual int Hero_Entry_Num { get; set; }
		[Index(33)]	public virtual int Story_Hero_Idx { get; set; }
		[Index(34)]	public virtual int Not_Entry_Hero_Idx { get; set; }
		[Index(35)]	public virtual int Screen_Weather_Idx { get; set; }
		[Index(36)]	public virtual int Screen_Weather_Eff_Start_Wave { get; set; }
		[Index(37)]	public virtual int MainScenario_Idx { get; set; }
		[Index(38)]	public virtual int SubScenario_Idx { get; set; }
		/// <summary>
		/// Recommend_Level at index 39 is the last field, so new fields need an unused index of 40
		/// or above.
		/// </summary>
		[Index(39)]	public virtual int Recommend_Level { get; set; }
    }

[ZeroFormattable]

	public class Stage_Base_InfoList
	{
		[Index(0)] public virtual List<Stage_Base_Info>  DataList { get; set; }
	}
}
