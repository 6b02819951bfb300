using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Daily_Base_Reward에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Daily_Base_Reward
    {
        /// <summary>
        /// 컨텐츠 입장권 그룹
        /// </summary>
        [Index(0)]
        public virtual int Battle_Mode_Group_Idx { get; set; }
        /// <summary>
        /// 전투 난이도
        /// </summary>
        [Index(1)]
        public virtual string Battle_Mode_Type { get; set; }
        /// <summary>
        /// 아이템_1
        /// </summary>
        [Index(2)]
        public virtual int Item_Idx_1 { get; set; }
        /// <summary>
        /// 아이템_2
        /// </summary>
        [Index(3)]
        public virtual int Item_Idx_2 { get; set; }
        /// <summary>
        /// 아이템_3
        /// </summary>
        [Index(4)]
        public virtual int Item_Idx_3 { get; set; }
        /// <summary>
        /// 아이템_4
        /// </summary>
        [Index(5)]
        public virtual int Item_Idx_4 { get; set; }
        /// <summary>
        /// 아이템_5
        /// </summary>
        [Index(6)]
        public virtual int Item_Idx_5 { get; set; }
        /// <summary>
        /// 아이템_6
        /// </summary>
        [Index(7)]
        public virtual int Item_Idx_6 { get; set; }
    }

    /// <summary>
    /// Storage wrapper for the daily reward rows, which use Index 0 to 7. The six item slots are
    /// separate members. More slots would need new numbers after 7, not a change to the existing
    /// ones.
    /// </summary>
    [ZeroFormattable]
    public class Daily_Base_RewardList
    {
        /// <summary>
        /// Index(0) is part of the stored format.
        /// </summary>
        [Index(0)]
        public virtual List<Daily_Base_Reward> DataList { get; set; }
    }
}
