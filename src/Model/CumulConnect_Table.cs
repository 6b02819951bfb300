using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// CumulConnect에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class CumulConnect_Table
    {
        /// <summary>
        /// 누적 로그인 횟수
        /// </summary>
        [Index(0)]
        public virtual int Check_Day_Number { get; set; }
        /// <summary>
        /// 보상 아이템 타입
        /// </summary>
        [Index(1)]
        public virtual int Reward_Item_Type_Idx { get; set; }
        /// <summary>
        /// 보상 아이템 IDX
        /// </summary>
        [Index(2)]
        public virtual int Reward_Item_Idx { get; set; }
        /// <summary>
        /// 보상 아이템 수량
        /// </summary>
        [Index(3)]
        public virtual int Reward_Item_Cnt { get; set; }
    }

    /// <summary>
    /// Storage wrapper for the CumulConnect_Table rows, which use Index 0 to 3.
    /// </summary>
    [ZeroFormattable]
    public class CumulConnect_TableList
    {
        /// <summary>
        /// Index(0) places this list in the stored data; leave it unchanged.
        /// </summary>
        [Index(0)]
        public virtual List<CumulConnect_Table> DataList { get; set; }
    }
}
