/*
 * ZeroFormatter row that gives, for one event value and an attack power ranking range from Min to
 * Max, the reward item type, item index and count; the list wrapper holds all rows.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Attack_Power_Reward 
    {
    
        /// <summary>
        /// The properties are virtual because ZeroFormatter requires virtual members on its
        /// formattable classes.
        /// </summary>
        [Index(0)]
        public virtual int Event_Value { get; set; }
        [Index(1)]
        public virtual int Attack_Power_Ranking_Min { get; set; }
        [Index(2)]
        public virtual int Attack_Power_Ranking_Max { get; set; }
        [Index(3)]
        public virtual int Reward_Item_Type_Idx { get; set; }
        [Index(4)]
        public virtual int Reward_Item_Idx { get; set; }
        [Index(5)]
        public virtual int Reward_Item_Count { get; set; }
    }

    [ZeroFormattable]
    public class Attack_Power_RewardList 
    {
    
        [Index(0)]
        public virtual List<Attack_Power_Reward> DataList { get; set; } 
    }
}
