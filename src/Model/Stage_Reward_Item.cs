/*
 * One ZeroFormatter row linking a stage and a reward type index to an item index.
 */
using ZeroFormatter;
using System;

namespace Model {
	[ZeroFormattable]
	public class Stage_Reward_Item
	{
		[Index(0)]
		public virtual int Stage_Idx { get; set; }

		[Index(1)]
		public virtual int Reward_Type_Idx { get; set; }

		[Index(2)]
		public virtual int Item_Idx { get; set; }

	}
}
