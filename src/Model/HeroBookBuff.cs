using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 영웅도감 보상 정보
    /// </summary>
    [ZeroFormattable]
    public class HeroBookBuff
    {
        /// <summary>
        /// Rewards are unlocked by the count of star grades.
        /// </summary>
        [Index(0)]
        public virtual int HeroBook_Idx { get; set; } // 영웅 도감 인덱스, 1, Number, M, , , , , 4
        [Index(1)]
        public virtual int StarGrade_Cnt { get; set; } // 영웅 성급 개수, 1, Number, M, , Key, I, , 5
        [Index(2)]
        public virtual int Skill_Idx { get; set; } // 스킬 인덱스, 1, Number, M, , , , , 6
        /// <summary>
        /// This is declared int, even though the sample in its comment, 1.1, is fractional.
        /// </summary>
        [Index(3)]
        public virtual int Skill_Val { get; set; } // 스킬 수치, 1.1, Number, M, , , , , 7
    }
    
    [ZeroFormattable]
    public class HeroBookBuffList
    {
        [Index(0)]
        public virtual List<HeroBookBuff> DataList { get; set; }
    }
}
