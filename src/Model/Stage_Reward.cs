/*
 * One ZeroFormatter reward row keyed by stage and battle mode type, holding a gold amount and
 * three star-result gold rates at Index 3 to 5.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Stage_Reward
	{
		[Index(0)]
		public virtual int Stage_Idx { get; set; }

		[Index(1)]
		public virtual int Battle_Mode_Type_Idx { get; set; }

		[Index(2)]
		public virtual int UserPlay_Gold { get; set; }

		[Index(3)]
		public virtual int Play_Result_Star3_Gold_Rate { get; set; }

		[Index(4)]
		public virtual int Play_Result_Star2_Gold_Rate { get; set; }

		[Index(5)]
		public virtual int Play_Result_Star1_Gold_Rate { get; set; }

	}
}
