using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Connect_Time_Reward에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class Connect_Time_Reward
    {
        /// <summary>
        /// 접속 후 지난 시간
        /// </summary>
        [Index(0)]
        public virtual int Connect_Time { get; set; }
        /// <summary>
        /// 보상 아이템 타입
        /// </summary>
        [Index(1)]
        public virtual int Reward_Item_Type_Idx { get; set; }
        /// <summary>
        /// 보상 아이템 idx
        /// </summary>
        [Index(2)]
        public virtual int Reward_Item_Idx { get; set; }
        /// <summary>
        /// 보상 아이템 개수
        /// </summary>
        [Index(3)]
        public virtual int Reward_Item_Count { get; set; }
    }

    /// <summary>
    /// Storage wrapper for the play-time reward rows, which use Index 0 to 3. Their layout matches
    /// CumulConnect_Table field for field, but the two are separate types and are stored
    /// separately.
    /// </summary>
    [ZeroFormattable]
    public class Connect_Time_RewardList
    {
        /// <summary>
        /// Keep Index(0); the stored format depends on it.
        /// </summary>
        [Index(0)]
        public virtual List<Connect_Time_Reward> DataList { get; set; }
    }
}
