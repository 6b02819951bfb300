/*
 * Serializable row of four ints for one Gacha_Slot. After Accumulate_Reward_Count it names one
 * reward item index and that item's count, so a slot carries a single accumulated reward.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Gacha_Slot_Base
	{
		
		public Gacha_Slot_Base()
		{
		}

		// Gacha_Slot
		[Index(0)]
		public virtual int Gacha_Slot { get; set; }

		// Accumulate_Reward_Count
		[Index(1)]
		public virtual int Accumulate_Reward_Count { get; set; }

		// Accumulate_Reward_Item_Idx
		[Index(2)]
		public virtual int Accumulate_Reward_Item_Idx { get; set; }

		// Accumulate_Reward_Item_Count
		[Index(3)]
		public virtual int Accumulate_Reward_Item_Count { get; set; }
	}
}
