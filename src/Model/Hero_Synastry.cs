using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 13층 싸인악마 전용 궁합 수치 테이블
    /// </summary>
    [ZeroFormattable]
    public class Hero_Synastry
    {
        /// <summary>
        /// Keyed by an attacker and target pair; the pair is directional, so (A,B) and (B,A) are
        /// separate rows.
        /// </summary>
        [Index(0)]
        public virtual int Attack_Hero_Idx { get; set; } // 공격 히어로 인덱스, 1, Number, M, , , , , 4
        [Index(1)]
        public virtual int Target_Hero_Idx { get; set; } // 타겟 영웅 인덱스, 1, Number, M, , , , , 5
        [Index(2)]
        public virtual int Synastry_Value { get; set; } // 궁합 수치, 25, Number, M, , , , , 6
    }

    [ZeroFormattable]
    public class Hero_SynastryList
    {
        [Index(0)]
        public virtual List<Hero_Synastry> DataList { get; set; }
    }
}
