/*
 * One ZeroFormatter row mapping a story hero key to a hero index plus integer level, star, step
 * and grade index values.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Story_Hero_Table
	{
		[Index(0)]
		public virtual int Story_Hero_Idx { get; set; }

		[Index(1)]
		public virtual int Hero_Idx { get; set; }

		[Index(2)]
		public virtual int Hero_Lv { get; set; }

		[Index(3)]
		public virtual int Hero_Star { get; set; }

		[Index(4)]
		public virtual int Hero_Step { get; set; }

		[Index(5)]
		public virtual int Hero_Grade_Idx { get; set; }

	}
}
