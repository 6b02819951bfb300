using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Daily_Destroyer_GoldReward에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Daily_Destroyer_GoldReward
    {
        /// <summary>
        /// 파괴자 레벨
        /// </summary>
        [Index(0)]
        public virtual int Destoryer_Level { get; set; }
        /// <summary>
        /// 웨이브 단계
        /// </summary>
        [Index(1)]
        public virtual int Wave { get; set; }
        /// <summary>
        /// 골드 보상
        /// </summary>
        [Index(2)]
        public virtual int Reward_Gold { get; set; }
    }

    /// <summary>
    /// Storage wrapper for the gold reward rows, which use Index 0 to 2. Level and wave are plain
    /// fields, so this list has no ordering rule of its own.
    /// </summary>
    [ZeroFormattable]
    public class Daily_Destroyer_GoldRewardList
    {
        /// <summary>
        /// Keep Index(0) unchanged so stored data maps back onto this list.
        /// </summary>
        [Index(0)]
        public virtual List<Daily_Destroyer_GoldReward> DataList { get; set; }
    }
}
