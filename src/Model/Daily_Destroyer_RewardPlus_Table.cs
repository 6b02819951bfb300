using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Daily_Destroyer_RewardPlus에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Daily_Destroyer_RewardPlus
    {
        /// <summary>
        /// 크리티컬 발생 수치 조건
        /// </summary>
        [Index(0)]
        public virtual int Critical_Val { get; set; }
        /// <summary>
        /// 크리티컬 발생 시키 추가 획득 골드 비율
        /// </summary>
        [Index(1)]
        public virtual int Critical_Plus_Gold_Per { get; set; }
    }

    /// <summary>
    /// Storage wrapper for the Daily_Destroyer_RewardPlus rows, which use Index 0 and 1. Both are
    /// ints, so a fractional value cannot be stored without adding a new field.
    /// </summary>
    [ZeroFormattable]
    public class Daily_Destroyer_RewardPlusList
    {
        /// <summary>
        /// Index(0) places the list in the binary data; leave it unchanged.
        /// </summary>
        [Index(0)]
        public virtual List<Daily_Destroyer_RewardPlus> DataList { get; set; }
    }
}
