/*
 * One ZeroFormatter tutorial row holding an Idx key, a team level requirement, begin and end
 * values, and battle mode settings. It also holds three hero indices, a sub-type requirement,
 * three reward entries and stepnumid. Each reward entry is a triple of type index, item index and
 * count, with entry n at Index 3n+11 through 3n+13. For example, entry 2 spans Index 17 to 19.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Tutorial_Base
	{
		[Index(0)]
		public virtual int Idx { get; set; }

		[Index(1)]
		public virtual int Require_TeamLv { get; set; }

		[Index(2)]
		public virtual int Begin_Tutorial { get; set; }

		[Index(3)]
		public virtual int End_Tutorial { get; set; }

		[Index(4)]
		public virtual int Contents_Number_Idx { get; set; }

		[Index(5)]
		public virtual int Progress_Battle_Mode_Type_Idx { get; set; }

		[Index(6)]
		public virtual int Start_Battle_Mode_Type_Idx { get; set; }

		[Index(7)]
		public virtual int Battle_Mode_Type_Value { get; set; }

		/// <summary>
		/// Forceset_Hero is a plain int stored just before the three hero indices at Index 9 to 11;
		/// nothing in this class relates it to them.
		/// </summary>
		[Index(8)]
		public virtual int Forceset_Hero { get; set; }

		[Index(9)]
		public virtual int Hero_Idx_1 { get; set; }

		[Index(10)]
		public virtual int Hero_Idx_2 { get; set; }

		[Index(11)]
		public virtual int Hero_Idx_3 { get; set; }

		[Index(12)]
		public virtual int Require_SubType_Idx { get; set; }

		[Index(13)]
		public virtual int SubType_Value { get; set; }

		[Index(14)]
		public virtual int Reward_Item_Type_Idx_1 { get; set; }

		[Index(15)]
		public virtual int Reward_Item_Idx_1 { get; set; }

		[Index(16)]
		public virtual int Reward_Item_Cnt_1 { get; set; }

		[Index(17)]
		public virtual int Reward_Item_Type_Idx_2 { get; set; }

		[Index(18)]
		public virtual int Reward_Item_Idx_2 { get; set; }

		[Index(19)]
		public virtual int Reward_Item_Cnt_2 { get; set; }

		[Index(20)]
		public virtual int Reward_Item_Type_Idx_3 { get; set; }

		[Index(21)]
		public virtual int Reward_Item_Idx_3 { get; set; }

		[Index(22)]
		public virtual int Reward_Item_Cnt_3 { get; set; }

		/// <summary>
		/// stepnumid is the last member, at Index 23, so any new property needs Index 24 or higher
		/// to keep existing positions unchanged.
		/// </summary>
		[Index(23)]
		public virtual int stepnumid { get; set; }

	}
}
