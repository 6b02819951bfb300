/*
 * One ZeroFormatter UI string row keyed by two strings, Type and Key_Value, instead of an integer.
 * Because of the second key, the six text columns sit one index later than in String_Base, at
 * Index 2 to 7.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class String_Ui
	{
		[Index(0)]
		public virtual string Type { get; set; }

		[Index(1)]
		public virtual string Key_Value { get; set; }

		[Index(2)]
		public virtual string Kor { get; set; }

		[Index(3)]
		public virtual string Eng { get; set; }

		[Index(4)]
		public virtual string Chn_gan { get; set; }

		[Index(5)]
		public virtual string Chn_bun { get; set; }

		[Index(6)]
		public virtual string Jpn { get; set; }

		[Index(7)]
		public virtual string Ind { get; set; }

	}
}
