using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 협동모드 영웅 스탯 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_Teammatch_Stats
    {
        /// <summary>
        /// Keyed by hero and co-op level.
        /// </summary>
        [Index(0)]
        public virtual int Hero_Idx { get; set; } // 영웅번호, 1001002, Number, M, , Key, E, , 4
        [Index(1)]
        public virtual int Hero_Teammatch_Lv { get; set; } // 영웅레벨, 1, Number, M, , Key, F, , 5
        [Index(2)]
        public virtual float P_Atk { get; set; } // 물리공격력, 100, Number, M, , , , , 6
        [Index(3)]
        public virtual float P_Crit_Run_Rate { get; set; } // 물리치명타 및 관통, 20, Number, M, , , , , 7
        [Index(4)]
        public virtual float M_Atk { get; set; } // 마법공격력, 100, Number, M, , , , , 8
        [Index(5)]
        public virtual float M_Crit_Run_Rate { get; set; } // 마법치명타 및 관통, 20, Number, M, , , , , 9
        [Index(6)]
        public virtual float P_Def { get; set; } // 물리방어력, 20, Number, M, , , , , 10
        [Index(7)]
        public virtual float M_Def { get; set; } // 마법방어력, 20, Number, M, , , , , 11
        /// <summary>
        /// HP and MP are int here, while the promotion table stores MaxHp as a float.
        /// </summary>
        [Index(8)]
        public virtual int MaxHp { get; set; } // 체력, 100, Number, M, , , , , 12
        [Index(9)]
        public virtual int MaxMp { get; set; } // 마나력, 100, Number, M, , , , , 13
        [Index(10)]
        public virtual float P_Penetration { get; set; } // 물리관통력, 30.1, Number, M, , , , , 14
        [Index(11)]
        public virtual float M_Penetration { get; set; } // 마법관통력, 30.1, Number, M, , , , , 15
        /// <summary>
        /// In this table Crit_Rate is listed as critical chance, and the comment on Crit_Run_Rate
        /// also mentions penetration; the meanings differ from Hero_Grade_Promotion.
        /// </summary>
        [Index(12)]
        public virtual float P_Crit_Rate { get; set; } // 물리치명타확률, 10.1, Number, M, , , , , 16
        [Index(13)]
        public virtual float M_Crit_Rate { get; set; } // 마법치명타확률, 10.1, Number, M, , , , , 17
        [Index(14)]
        public virtual float P_Resist { get; set; } // 물리치명타저항, 0, Number, M, , , , , 18
        [Index(15)]
        public virtual float M_Resist { get; set; } // 마법치명타저항, 0, Number, M, , , , , 19
        [Index(16)]
        public virtual float Hp_Auto_Recovery { get; set; } // HP자동회복량, 1.1, Number, M, , , AA, , 20
        [Index(17)]
        public virtual float Mp_Auto_Recovery { get; set; } // MP자동회복량, 1.1, Number, M, , , AB, , 21
    }

    [ZeroFormattable]
    public class Hero_Teammatch_StatsList
    {
        [Index(0)]
        public virtual List<Hero_Teammatch_Stats> DataList { get; set; }
    }
}
