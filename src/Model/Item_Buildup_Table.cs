using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 아이템 소울 스톤 비용 정보
    /// </summary>
    [ZeroFormattable]
    public class Item_Buildup_Table
    {
        /// <summary>
        /// Keyed by the enhancement level.
        /// </summary>
        [Index(0)]
        public virtual int Item_Level { get; set; } // 아이템 강화 레벨, 1, Number, M, , Key, H, , 4
        /// <summary>
        /// Each Accrue column is the running total of the per-level column below it, for example 3
        /// then 5 stones per level gives totals of 3 and 8.
        /// </summary>
        [Index(1)]
        public virtual int Demand_Stone_Accrue_Cnt { get; set; } // 필요 소울스톤 수 누적, 1, Number, C, , , O, , 5
        [Index(2)]
        public virtual int Cost_Accrue_Gold { get; set; } // 비용 골드(누적), 1, Number, C, , , P, , 6
        [Index(3)]
        public virtual int Demand_Stone_Cnt { get; set; } // 필요 소울스톤 수, 1, Number, M, , , R, , 7
        [Index(4)]
        public virtual int Cost_Gold { get; set; } // 비용_골드, 1, Number, M, , , S, , 8
    }

    [ZeroFormattable]
    public class Item_Buildup_TableList
    {
        [Index(0)]
        public virtual List<Item_Buildup_Table> DataList { get; set; }
    }
}
