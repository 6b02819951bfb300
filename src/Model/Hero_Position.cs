using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 보스 영웅 위치 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_Position
    {
        /// <summary>
        /// One hero can have several rows, one for each UseTypeIdx.
        /// </summary>
        [Index(0)]
        public virtual int Hero_Idx { get; set; } // 영웅 인덱스, 1, Number, M, , 5
        [Index(1)]
        public virtual int UseTypeIdx { get; set; } // 사용방식 인덱스, 1, Number, M, , 6
        /// <summary>
        /// The trailing comments give 354 and -212 as sample coordinates and 1.2 as a sample scale.
        /// </summary>
        [Index(2)]
        public virtual float Hero_Pos_X { get; set; } // 354, 위치X, 1.1, Number, M, , 7
        [Index(3)]
        public virtual float Hero_Pos_Y { get; set; } // -212, 위치Y, 1.1, Number, M, , 8
        [Index(4)]
        public virtual float Hero_Scale { get; set; } // 1.2, 스케일, 1.2, Number, M, , 9
    }

    [ZeroFormattable]
    public class Hero_PositionList
    {
        [Index(0)]
        public virtual List<Hero_Position> DataList { get; set; }
    }
}
