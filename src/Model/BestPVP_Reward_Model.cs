/*
 * ZeroFormatter row that gives, for one rank index, ranking type and ranking value range from Min
 * to Max, up to three reward items as index and count pairs; the list wrapper holds all rows.
 */
using System;
using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class BestPVP_Reward 
    {
    
        [Index(0)]
        public virtual int Rank_Idx { get; set; }
        [Index(1)]
        public virtual int Ranking_Value_Min { get; set; }
        [Index(2)]
        public virtual int Ranking_Value_Max { get; set; }
        [Index(3)]
        public virtual int Ranking_Type_Idx { get; set; }
        /// <summary>
        /// Item index and count come in pairs in slots 4 to 9, and the suffixes 1 to 3 tie each
        /// index to its count.
        /// </summary>
        [Index(4)]
        public virtual int Reward_Item_Idx_1 { get; set; }
        [Index(5)]
        public virtual int Reward_Item_Count_1 { get; set; }
        [Index(6)]
        public virtual int Reward_Item_Idx_2 { get; set; }
        [Index(7)]
        public virtual int Reward_Item_Count_2 { get; set; }
        [Index(8)]
        public virtual int Reward_Item_Idx_3 { get; set; }
        [Index(9)]
        public virtual int Reward_Item_Count_3 { get; set; }
    }

    [ZeroFormattable]
    public class BestPVP_RewardList 
    {
    
        [Index(0)]
        public virtual List<BestPVP_Reward> DataList { get; set; } 
    }
}
