/*
 * One ZeroFormatter reward row for an accumulated damage band, given by Accumulate_Damage_Min and
 * Accumulate_Damage_Max. It holds three material index and count pairs at Index 3 to 8.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Survival_NewRecord_Reward
	{
		[Index(0)]
		public virtual int Accumulate_Idx { get; set; }

		[Index(1)]
		public virtual int Accumulate_Damage_Min { get; set; }

		[Index(2)]
		public virtual int Accumulate_Damage_Max { get; set; }

		/// <summary>
		/// Each material index is followed directly by its own count property, so pair n occupies
		/// Index 2n+1 and 2n+2.
		/// </summary>
		[Index(3)]
		public virtual int Meterial_Idx_1 { get; set; }

		[Index(4)]
		public virtual int Meterial_Idx_1_Cnt { get; set; }

		[Index(5)]
		public virtual int Meterial_Idx_2 { get; set; }

		[Index(6)]
		public virtual int Meterial_Idx_2_Cnt { get; set; }

		[Index(7)]
		public virtual int Meterial_Idx_3 { get; set; }

		[Index(8)]
		public virtual int Meterial_Idx_3_Cnt { get; set; }

	}
}
