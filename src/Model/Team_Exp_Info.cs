/*
 * One ZeroFormatter row giving a team level its experience value and stamina token maximum.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Team_Exp_Info
	{
		[Index(0)]
		public virtual int Team_Level { get; set; }

		[Index(1)]
		public virtual int Team_Exp { get; set; }

		[Index(2)]
		public virtual int Stamina_Token_Max { get; set; }

	}
}
