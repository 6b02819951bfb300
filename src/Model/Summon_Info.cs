/*
 * One ZeroFormatter summon row: integer keys and level settings at Index 0 to 5, then two float
 * values, Summon_Position_X and Summon_Duration, at Index 6 and 7.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Summon_Info
	{
		[Index(0)]
		public virtual int Summon_Idx { get; set; }

		[Index(1)]
		public virtual int Sommon_Monster_Idx { get; set; }

		[Index(2)]
		public virtual int Summon_Lv_Type_Idx { get; set; }

		[Index(3)]
		public virtual int Summon_Lv_Value { get; set; }

		[Index(4)]
		public virtual int Summon_Lv_LevelUp_base { get; set; }

		[Index(5)]
		public virtual int Summon_Ai_Type_Idx { get; set; }

		[Index(6)]
		public virtual float Summon_Position_X { get; set; }

		[Index(7)]
		public virtual float Summon_Duration { get; set; }

	}
}
