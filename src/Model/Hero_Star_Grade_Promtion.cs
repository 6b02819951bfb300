using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 영웅 별승급 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_Star_Grade_Promtion
    {
        /// <summary>
        /// Star and Step together order the promotions; Step restarts within each star, as in the
        /// sample 0,0,0.
        /// </summary>
        [Index(0)]
        public virtual int Star_Idx { get; set; } // 별승급 인덱스, 1, Number, M, , 5
        [Index(1)]
        public virtual int Hero_Idx { get; set; } // 영웅 인덱스, 1, Number, M, , 6
        [Index(2)]
        public virtual int Star { get; set; } // 1,2,3... (별), 1, Number, M, , 7
        [Index(3)]
        public virtual int Step { get; set; } // 0,0,0,0...(단계), 1, Number, M, , 8
        /// <summary>
        /// Soul stone and gold cost for this single step only; the running totals are kept in
        /// Hero_StarGrade_Base.
        /// </summary>
        [Index(4)]
        public virtual int SoulStone_Cost { get; set; } // 영혼석 산화량, 1, Number, M, , 9
        [Index(5)]
        public virtual int Gold_Cost { get; set; } // 산화 소모 골드, 1, Number, M, , 10
        [Index(6)]
        public virtual int Open_Passive_Skill_Idx { get; set; } // 오픈패시브스킬, 1, Number, M, , 11
    }

    [ZeroFormattable]
    public class Hero_Star_Grade_PromtionList
    {
        [Index(0)]
        public virtual List<Hero_Star_Grade_Promtion> DataList { get; set; }
    }
}
