using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// Dialogue ranges for each hero: a line is picked at random between Min and Max, with both
    /// ends counted as list indexes, so Min should not be greater than Max.
    /// </summary>
    [ZeroFormattable]
    public class Hero_WaveClear_Text_Range
    {
        [Index(0)]
        public virtual int Hero_Idx { get; set; } // 영웅 인덱스, 0, Number, M, , , 
        [Index(1)]
        public virtual int Hero_GroupClear_Text_Min { get; set; } // 몬스터 처치 대화 랜덤 리스트의 시작 인덱스 번호, 0, Number, M, , , 
        [Index(2)]
        public virtual int Hero_GroupClear_Text_Max { get; set; } // 몬스터 처치 대화 랜덤 리스트의 마지막 인덱스 번호, 0, Number, M, , , 
        /// <summary>
        /// A single line number, not a range.
        /// </summary>
        [Index(3)]
        public virtual int Hero_Low_Vigor_Text { get; set; } // 힘이 떨어질 때 나올 대화 번호, 0, Number, M, , , 
    }

    [ZeroFormattable]
    public class Hero_WaveClear_Text_RangeList
    {
        [Index(0)]
        public virtual List<Hero_WaveClear_Text_Range> DataList { get; set; }
    }
}
