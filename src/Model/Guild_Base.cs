/*
 * Serializable row of eight int settings for one Guild_Level. It holds the contribution needed,
 * the member, sub master and honorary member counts, the elite member point value, and two level
 * effect bonuses. Every field is an int at indexes 0 through 7, and the class computes nothing
 * from them.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Guild_Base
	{
		
		public Guild_Base()
		{
		}

		// Guild_Level
		[Index(0)]
		public virtual int Guild_Level { get; set; }

		// Need_Guild_Contribution
		[Index(1)]
		public virtual int Need_Guild_Contribution { get; set; }

		// Guild_Member_Count
		[Index(2)]
		public virtual int Guild_Member_Count { get; set; }

		// Guild_Sub_Master
		[Index(3)]
		public virtual int Guild_Sub_Master { get; set; }

		// Honorary_Guild_Member
		[Index(4)]
		public virtual int Honorary_Guild_Member { get; set; }

		// Elite_Guild_Member_Point
		[Index(5)]
		public virtual int Elite_Guild_Member_Point { get; set; }

		// LevelEff_GcBonus
		[Index(6)]
		public virtual int LevelEff_GcBonus { get; set; }

		// LevelEff_ExpBonus
		[Index(7)]
		public virtual int LevelEff_ExpBonus { get; set; }
	}
}
