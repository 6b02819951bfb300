/*
 * Has the same layout as String_Base, an integer Idx key and six string columns at Index 1 to 6,
 * but is serialized with ZeroFormatter as a separate type.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class String_Leader_Skill
	{
		[Index(0)]
		public virtual int Idx { get; set; }

		[Index(1)]
		public virtual string Kor { get; set; }

		[Index(2)]
		public virtual string Eng { get; set; }

		[Index(3)]
		public virtual string Chn_gan { get; set; }

		[Index(4)]
		public virtual string Chn_bun { get; set; }

		[Index(5)]
		public virtual string Jpn { get; set; }

		[Index(6)]
		public virtual string Ind { get; set; }

	}
}
