/*
 * Defines one cleanup reward row for ZeroFormatter, with Underdungeon_Cleanup_RewardList holding
 * the full table under key 0; Index numbers fix each property's serialized slot and must not be
 * reordered.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Underdungeon_Cleanup_Reward
    {
		[IndexAttribute(0)]
        public virtual int            Stage_Idx { get; set; } // Stage_Idx

		/// <summary>
		/// Rows sharing a Stage_Idx are told apart by this field; nothing here checks that the pair
		/// is unique.
		/// </summary>
		[IndexAttribute(1)]
		public virtual int            Reward_Order { get; set; } // Reward_Order

		[IndexAttribute(2)]
		public virtual int            Cleanup_Item_Type_Idx { get; set; } // Cleanup_Item_Type_Idx

		[IndexAttribute(3)]
		public virtual int            Cleanup_Item_Idx { get; set; } // Cleanup_Item_Idx

		[IndexAttribute(4)]
		public virtual int            Cleanup_Item_Cnt { get; set; } // Cleanup_Item_Cnt

	}
	
    [ZeroFormattableAttribute]
    public class Underdungeon_Cleanup_RewardList
    {
        [IndexAttribute(0)]
        public virtual List<Underdungeon_Cleanup_Reward> DataList { get; set; }
    }
}
