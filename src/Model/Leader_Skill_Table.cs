/*
 * Describes one leader skill per row, with a list wrapper for the full table. A row holds the hero
 * and star grade it belongs to, a trigger condition and count, two battle-mode targets, four
 * target conditions, a P_Skill_Idx and an in-game string key.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZeroFormatter;

namespace Model
{
	/// <summary>
	/// Battle-mode targets use two fixed columns (indexes 5–6) and target conditions use four
	/// (indexes 7–10). They are separate ints, not arrays, so a further condition means a new index
	/// after 12. IN_Game_String_Key is an int here, whereas Mail_Type_Info holds its string keys as
	/// strings.
	/// </summary>
	[ZeroFormattable]
	public class Leader_Skill_Table
	{
		// Leader_Skill_Idx(int), Key
		[Index(0)]
		public virtual int Leader_Skill_Idx { get; set; }

		// Hero_Idx(int), Range: 0 ~ 2147483647
		[Index(1)]
		public virtual int Hero_Idx { get; set; }

		// Hero_Star_Grade(int), Range: 0 ~ 2147483647
		[Index(2)]
		public virtual int Hero_Star_Grade { get; set; }

		// Trigger_Condition_Idx(int), Range: 0 ~ 2147483647
		[Index(3)]
		public virtual int Trigger_Condition_Idx { get; set; }

		// Trigger_Condition_Count(int), Range: 0 ~ 2147483647
		[Index(4)]
		public virtual int Trigger_Condition_Count { get; set; }

		// Target_Battle_Mode_Type_Idx1(int), Range: 0 ~ 2147483647
		[Index(5)]
		public virtual int Target_Battle_Mode_Type_Idx1 { get; set; }

		// Target_Battle_Mode_Type_Idx2(int), Range: 0 ~ 2147483647
		[Index(6)]
		public virtual int Target_Battle_Mode_Type_Idx2 { get; set; }

		// Target_Condition_IDX1(int), Range: 0 ~ 2147483647
		[Index(7)]
		public virtual int Target_Condition_IDX1 { get; set; }

		// Target_Condition_IDX2(int), Range: 0 ~ 2147483647
		[Index(8)]
		public virtual int Target_Condition_IDX2 { get; set; }

		// Target_Condition_IDX3(int), Range: 0 ~ 2147483647
		[Index(9)]
		public virtual int Target_Condition_IDX3 { get; set; }

		// Target_Condition_IDX4(int), Range: 0 ~ 2147483647
		[Index(10)]
		public virtual int Target_Condition_IDX4 { get; set; }

		// P_Skill_Idx(int), Range: 0 ~ 2147483647
		[Index(11)]
		public virtual int P_Skill_Idx { get; set; }

		// IN_Game_String_Key(int), Range: 0 ~ 2147483647
		[Index(12)]
		public virtual int IN_Game_String_Key { get; set; }

	}

	/// <summary>
	/// Carries all leader-skill rows under index 0.
	/// </summary>
	[ZeroFormattable]
	public class Leader_Skill_TableList
	{
		// DataList
		[Index(0)]
		public virtual List<Leader_Skill_Table> DataList { get; set; }
	}
}
