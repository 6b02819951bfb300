using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// PVP 영웅 HP 및 도달 위치 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_PVP_Arrive_Table
    {
        /// <summary>
        /// Keyed by hero; each game mode has its own HP column.
        /// </summary>
        [Index(0)]
        public virtual int Hero_Idx { get; set; } // 영웅 인덱스, 1, Number, C, , Key, G, , 4
        [Index(1)]
        public virtual int HP_Value_MOBA { get; set; } // HP 테이블 값_타임어택, 1, Number, C, , Key, U, , 5
        [Index(2)]
        public virtual int HP_Value_Domination1 { get; set; } // HP 테이블 값_영역전 1, 1, Number, C, , , V, , 6
        [Index(3)]
        public virtual int HP_Value_Domination2 { get; set; } // HP 테이블 값_영역전 2, 1, Number, C, , , W, , 7
        /// <summary>
        /// The arrival points are integer coordinates, unlike the float positions in Hero_Position.
        /// </summary>
        [Index(4)]
        public virtual int Arrive_Enemy_x { get; set; } // 적 도달시 PVP_X, 1, Number, C, , , AS, , 8
        [Index(5)]
        public virtual int Arrive_Enemy_y { get; set; } // 적 도달시 PVP_Y, 1, Number, C, , , AT, , 9
        [Index(6)]
        public virtual int Arrive_Heal_x { get; set; } // 치유도달 PVP_X, 1, Number, C, , , AU, , 10
        [Index(7)]
        public virtual int Arrive_Heal_y { get; set; } // 치유도달 PVP_Y, 1, Number, C, , , AV, , 11
        [Index(8)]
        public virtual int Arrive_capture_x { get; set; } // 점령도달 PVP_X, 1, Number, C, , , AW, , 12
        [Index(9)]
        public virtual int Arrive_capture_y { get; set; } // 점령도달 PVP_Y, 1, Number, C, , , AX, , 13
    }

    [ZeroFormattable]
    public class Hero_PVP_Arrive_TableList
    {
        [Index(0)]
        public virtual List<Hero_PVP_Arrive_Table> DataList { get; set; }
    }
}
