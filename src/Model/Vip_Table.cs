/*
 * Defines one VIP level row for ZeroFormatter, with Vip_TableList holding the table under key 0.
 * The columns are per-level limits and counts, four numbered reward slots, two standalone reward
 * amounts and package pricing fields, all stored as ints. Index numbers fix each property's
 * position in the serialized bytes, so stored tables depend on them staying as they are.
 */
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattableAttribute]
    public class Vip_Table
    {
		[IndexAttribute(0)]
        public virtual int            Vip_Level { get; set; } // VIP_Level

		[IndexAttribute(1)]
		public virtual int            Jewel_Charge_Accumulate { get; set; } // Jewel_Charge_Accumulate

		[IndexAttribute(2)]
		public virtual int            Daily_MoppingUp_Ticket { get; set; } // Daily_MoppingUp_Ticket

		[IndexAttribute(3)]
		public virtual int            Daily_Meat_Buy_Number { get; set; } // Daily_Meat_Buy_Number

		[IndexAttribute(4)]
		public virtual int            Daily_Gold_Buy_Number { get; set; } // Daily_Gold_Buy_Number

		[IndexAttribute(5)]
		public virtual int            Daily_Meat_Max_Value { get; set; } // Daily_Meat_Max_Value

		[IndexAttribute(6)]
		public virtual int            DailyDungeonTicket_Buy_Number { get; set; } // DailyDungeonTicket_Buy_Number

		[IndexAttribute(7)]
		public virtual int            Daily_ArenaTicket_Buy_Number { get; set; } // Daily_ArenaTicket_Buy_Number

		[IndexAttribute(8)]
		public virtual int            Daily_Survival_Reset_Number { get; set; } // Daily_Survival_Reset_Number

		[IndexAttribute(9)]
		public virtual int            SkillPoint_BaseMax_Number { get; set; } // SkillPoint_BaseMax_Number

		[IndexAttribute(10)]
		public virtual int            Daily_SkillPoint_Buy_Number { get; set; } // Daily_SkillPoint_Buy_Number

		[IndexAttribute(11)]
		public virtual int            Shop_Refresh_Count { get; set; } // Shop_Refresh_Count

		/// <summary>
		/// Rewards are four Idx and Value pairs at keys 12 through 19; pair n uses keys 10+2n and
		/// 11+2n, so pair 3 is keys 16 and 17.
		/// </summary>
		[IndexAttribute(12)]
		public virtual int            IsVip_Reword1_Idx { get; set; } // IsVip_Reword1_Idx

		[IndexAttribute(13)]
		public virtual int            IsVip_Reword1_Value { get; set; } // IsVip_Reword1_Value

		[IndexAttribute(14)]
		public virtual int            IsVip_Reword2_Idx { get; set; } // IsVip_Reword2_Idx

		[IndexAttribute(15)]
		public virtual int            IsVip_Reword2_Value { get; set; } // IsVip_Reword2_Value

		[IndexAttribute(16)]
		public virtual int            IsVip_Reword3_Idx { get; set; } // IsVip_Reword3_Idx

		[IndexAttribute(17)]
		public virtual int            IsVip_Reword3_Value { get; set; } // IsVip_Reword3_Value

		[IndexAttribute(18)]
		public virtual int            IsVip_Reword4_Idx { get; set; } // IsVip_Reword4_Idx

		[IndexAttribute(19)]
		public virtual int            IsVip_Reword4_Value { get; set; } // IsVip_Reword4_Value

		/// <summary>
		/// Jam and Gold sit outside the numbered pairs as their own columns, so they are not
		/// reached by walking the four Idx slots.
		/// </summary>
		[IndexAttribute(20)]
		public virtual int            IsVIP_Reword_Jam { get; set; } // IsVIP_Reword_Jam

		[IndexAttribute(21)]
		public virtual int            IsVIP_Reword_Gold { get; set; } // IsVIP_Reword_Gold

		/// <summary>
		/// The package columns keep cost, discount rate and original cost as separate ints; nothing
		/// here derives one from the others, so they can disagree if edited separately.
		/// </summary>
		[IndexAttribute(22)]
		public virtual int            IsVip_Package_Goods { get; set; } // IsVip_Package_Goods

		[IndexAttribute(23)]
		public virtual int            IsVip_Package_Cost { get; set; } // IsVip_Package_Cost

		[IndexAttribute(24)]
		public virtual int            IsVip_Package_Discount_Rate { get; set; } // IsVip_Package_Discount_Rate

		/// <summary>
		/// The spelling Oroginal stands as it is; renaming the property would not move it off key
		/// 25, since ZeroFormatter places values by index.
		/// </summary>
		[IndexAttribute(25)]
		public virtual int            IsVip_Package_Oroginal_Cost { get; set; } // IsVip_Package_Oroginal_Cost

		[IndexAttribute(26)]
		public virtual int            Hero_Dungeon_EnterCount_Buy_Value { get; set; } // Hero_Dungeon_EnterCount_Buy_Value

		[IndexAttribute(27)]
		public virtual int            Underdungeon_Cleanup_Time_Decr { get; set; } // Underdungeon_Cleanup_Time_Decr

		/// <summary>
		/// Key 28 is the last; a new column should take key 29.
		/// </summary>
		[IndexAttribute(28)]
		public virtual int            World_Boss_Ticket_Buy_Number { get; set; } // World_Boss_Ticket_Buy_Number

	}
	
    [ZeroFormattableAttribute]
    public class Vip_TableList
    {
        [IndexAttribute(0)]
        public virtual List<Vip_Table> DataList { get; set; }
    }
}
