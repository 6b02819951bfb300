using System.Collections.Generic;
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// CumulLogin에 대한 Table
    /// </summary>

    [ZeroFormattable]
    public class CumulLogin_Table
    {
        /// <summary>
        /// 체크 인덱스
        /// </summary>
        [Index(0)]
        public virtual int Check_Connect_Idx { get; set; }
        /// <summary>
        /// 보상 체크 날자
        /// </summary>
        [Index(1)]
        public virtual int Check_Day_Number { get; set; }
        /// <summary>
        /// 보상 아이템 타입
        /// </summary>
        [Index(2)]
        public virtual int Reward_Item_Type_Idx { get; set; }
        /// <summary>
        /// 보상 아이템 idx
        /// </summary>
        [Index(3)]
        public virtual int Reward_Item_Idx { get; set; }
        /// <summary>
        /// 보상 아이템 개수
        /// </summary>
        [Index(4)]
        public virtual int Reward_Item_Cnt { get; set; }
    }

    /// <summary>
    /// Storage wrapper for CumulLogin_Table rows. These have one more leading field than
    /// CumulConnect_Table, so they use Index 0 to 4. Their Index numbers do not line up with the
    /// similar reward tables.
    /// </summary>
    [ZeroFormattable]
    public class CumulLogin_TableList
    {
        /// <summary>
        /// Keep Index(0) so previously stored login tables still load.
        /// </summary>
        [Index(0)]
        public virtual List<CumulLogin_Table> DataList { get; set; }
    }
}
