/*
 * One ZeroFormatter stage row for survival play. It holds integer keys, four resource and bundle
 * name strings at Index 3 to 6, a BGM index, a play time and star result values, a progress reward
 * value, and three clear conditions. Each clear condition is a type index followed by its star
 * value, stored as pairs at Index 12 and 13, 14 and 15, and 16 and 17.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Survival_Stage_Info
	{
		[Index(0)]
		public virtual int Stage_Idx { get; set; }

		[Index(1)]
		public virtual int Stage_Row { get; set; }

		[Index(2)]
		public virtual int Stage_Type_Idx { get; set; }

		[Index(3)]
		public virtual string Map_Bundle_Name { get; set; }

		[Index(4)]
		public virtual string Survival_Stage_Map_Resource { get; set; }

		[Index(5)]
		public virtual string BG_Resource { get; set; }

		[Index(6)]
		public virtual string Bg_Bundle_Name { get; set; }

		[Index(7)]
		public virtual int Stage_Bgm_Idx { get; set; }

		[Index(8)]
		public virtual int Survival_Play_Time { get; set; }

		/// <summary>
		/// Only the star 3 and star 2 values are stored; this row has no Play_Result_Star1
		/// property.
		/// </summary>
		[Index(9)]
		public virtual int Play_Result_Star3 { get; set; }

		[Index(10)]
		public virtual int Play_Result_Star2 { get; set; }

		[Index(11)]
		public virtual int Progress_Reward { get; set; }

		[Index(12)]
		public virtual int Clear_Type_Idx1 { get; set; }

		[Index(13)]
		public virtual int Clear_Type_StarVal1 { get; set; }

		[Index(14)]
		public virtual int Clear_Type_Idx2 { get; set; }

		[Index(15)]
		public virtual int Clear_Type_StarVal2 { get; set; }

		[Index(16)]
		public virtual int Clear_Type_Idx3 { get; set; }

		[Index(17)]
		public virtual int Clear_Type_StarVal3 { get; set; }

	}
}
