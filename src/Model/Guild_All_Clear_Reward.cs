/*
 * Serializable row giving the rewards for one Guild_Boss_Difficulty under a
 * Guild_All_Clear_Reward_Idx. It has room for exactly three rewards, stored as item index and
 * count pairs at indexes 2 and 3, 4 and 5, and 6 and 7. A fourth reward would need new fields at
 * index 8 onward.
 */
using System;
using ZeroFormatter;
using ZeroFormatter.Shims;

namespace Model
{
	[ZeroFormattable]
	public class Guild_All_Clear_Reward
	{
		
		public Guild_All_Clear_Reward()
		{
		}

		// Guild_All_Clear_Reward_Idx
		[Index(0)]
		public virtual int Guild_All_Clear_Reward_Idx { get; set; }

		// Guild_Boss_Difficulty
		[Index(1)]
		public virtual int Guild_Boss_Difficulty { get; set; }

		// Reward_Item_Idx_1
		[Index(2)]
		public virtual int Reward_Item_Idx_1 { get; set; }

		// Reward_Item_Count_1
		[Index(3)]
		public virtual int Reward_Item_Count_1 { get; set; }

		// Reward_Item_Idx_2
		[Index(4)]
		public virtual int Reward_Item_Idx_2 { get; set; }

		// Reward_Item_Count_2
		[Index(5)]
		public virtual int Reward_Item_Count_2 { get; set; }

		// Reward_Item_Idx_3
		[Index(6)]
		public virtual int Reward_Item_Idx_3 { get; set; }

		// Reward_Item_Count_3
		[Index(7)]
		public virtual int Reward_Item_Count_3 { get; set; }
	}
}
