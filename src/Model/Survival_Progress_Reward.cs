/*
 * One ZeroFormatter reward row for a Stage_Row and a base hero level range, followed by five
 * reward entries. Each entry is three integers in the order type index, material index, count, so
 * entry n occupies Index 3n through 3n+2. For example, entry 5 uses Index 15 to 17.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Survival_Progress_Reward
	{
		[Index(0)]
		public virtual int Stage_Row { get; set; }

		[Index(1)]
		public virtual int Base_Hero_Level_Min { get; set; }

		[Index(2)]
		public virtual int Base_Hero_Level_Max { get; set; }

		/// <summary>
		/// Unlike Survival_NewRecord_Reward, each entry here carries its own type index ahead of
		/// the material index and count.
		/// </summary>
		[Index(3)]
		public virtual int Type_Idx_1 { get; set; }

		[Index(4)]
		public virtual int Meterial_Idx_1 { get; set; }

		[Index(5)]
		public virtual int Meterial_Idx_1_Cnt { get; set; }

		[Index(6)]
		public virtual int Type_Idx_2 { get; set; }

		[Index(7)]
		public virtual int Meterial_Idx_2 { get; set; }

		[Index(8)]
		public virtual int Meterial_Idx_2_Cnt { get; set; }

		[Index(9)]
		public virtual int Type_Idx_3 { get; set; }

		[Index(10)]
		public virtual int Meterial_Idx_3 { get; set; }

		[Index(11)]
		public virtual int Meterial_Idx_3_Cnt { get; set; }

		[Index(12)]
		public virtual int Type_Idx_4 { get; set; }

		[Index(13)]
		public virtual int Meterial_Idx_4 { get; set; }

		[Index(14)]
		public virtual int Meterial_Idx_4_Cnt { get; set; }

		[Index(15)]
		public virtual int Type_Idx_5 { get; set; }

		[Index(16)]
		public virtual int Meterial_Idx_5 { get; set; }

		[Index(17)]
		public virtual int Meterial_Idx_5_Cnt { get; set; }

	}
}
