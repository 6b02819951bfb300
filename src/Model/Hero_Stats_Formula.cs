using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 영웅 스탯 계산식 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_Stats_Formula
    {
        /// <summary>
        /// Rows are keyed by hero plus stat; Stats_Idx and Stat_Idx are separate columns.
        /// </summary>
        [Index(0)]
        public virtual int Hero_Idx { get; set; } // 영웅 인덱스, 101000, Number, M, , Key, F, , 4
        [Index(1)]
        public virtual int Stats_Idx { get; set; } // 스텟 인덱스, 101000, Number, M, , Key, W, , 5
        [Index(2)]
        public virtual int Stat_Idx { get; set; } // 스텟 인덱스, 1, Number, M, , Key, X, , 6
        /// <summary>
        /// The formula operands are kept as Multi, Devide, Plus and Percent; if Devide is used as a
        /// divisor, a zero value would give infinity in float math.
        /// </summary>
        [Index(3)]
        public virtual float Multi { get; set; } // 1,1, 스텟값, 1.1, Number, M, , , Y, , 7
        [Index(4)]
        public virtual float Devide { get; set; } // 스텟값, 1.1, Number, M, , , Z, , 8
        [Index(5)]
        public virtual float Plus { get; set; } // 스텟값, 1.1, Number, M, , , AA, , 9
        [Index(6)]
        public virtual float Percent { get; set; } // 스텟값, 1.1, Number, M, , , AB, , 10
    }

    [ZeroFormattable]
    public class Hero_Stats_FormulaList
    {
        [Index(0)]
        public virtual List<Hero_Stats_Formula> DataList { get; set; }
    }
}
