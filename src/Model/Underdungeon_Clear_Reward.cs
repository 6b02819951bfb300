/*
 * Defines one clear reward row for ZeroFormatter, listed by Underdungeon_Clear_RewardList under
 * key 0; unlike the cleanup reward row it has no item type column.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Underdungeon_Clear_Reward
    {
		[IndexAttribute(0)]
        public virtual int            Stage_Idx { get; set; } // Stage_Idx

		/// <summary>
		/// Together with Stage_Idx this orders several rewards for one stage; uniqueness is not
		/// enforced here.
		/// </summary>
		[IndexAttribute(1)]
		public virtual int            Reward_Order { get; set; } // Reward_Order

		[IndexAttribute(2)]
		public virtual int            Clear_Item_Idx { get; set; } // Clear_Item_Idx

		[IndexAttribute(3)]
		public virtual int            Clear_Item_Cnt { get; set; } // Clear_Item_Cnt

	}
	
    [ZeroFormattableAttribute]
    public class Underdungeon_Clear_RewardList
    {
        [IndexAttribute(0)]
        public virtual List<Underdungeon_Clear_Reward> DataList { get; set; }
    }
}
