using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 영웅 진급 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_Grade_Promotion
    {        
        /// <summary>
        /// ZeroFormatter reads each field by its Index number, so indexes must stay unique and must
        /// not be renumbered or reused; new fields go after the last index or stored data no longer
        /// lines up.
        /// </summary>
        [Index(0)]
        public virtual int Hero_Grade_Idx { get; set; } // 영웅 진급단계, 1, Number, M, , , , , 5
        [Index(1)]
        public virtual string Hero_Garde_Text { get; set; } // 진급단계 표시, 전직(1), String, M, , Key, K, , 6
        /// <summary>
        /// The first block of stats uses float and the later block uses int, so the two groups
        /// cannot hold the same kinds of values; a fractional penetration or crit value here would
        /// be cut off.
        /// </summary>
        [Index(2)]
        public virtual float P_Atk { get; set; } // 물리 공격력, 1.1, Number, M, , Key, I, , 7
        [Index(3)]
        public virtual float P_Crit_Run_Rate { get; set; } // 물리 치명타 확률, 1.1, Number, M, , Key, I, , 8
        [Index(4)]
        public virtual float M_Atk { get; set; } // 마법 공격력, 1.1, Number, M, , Key, I, , 9
        [Index(5)]
        public virtual float M_Crit_Run_Rate { get; set; } // 마법 치명타 확률, 1.1, Number, M, , Key, I, , 10
        [Index(6)]
        public virtual float P_Def { get; set; } // 물리 방어력, 1.1, Number, M, , Key, I, , 11
        [Index(7)]
        public virtual float M_Def { get; set; } // 마법 방어력, 1.1, Number, M, , Key, I, , 12
        [Index(8)]
        public virtual float MaxHp { get; set; } // 최대 HP, 1.1, Number, M, , Key, I, , 13
        [Index(9)]
        public virtual int MaxMp { get; set; } // 최대 MP, 1, Number, M, , Key, I, , 14
        [Index(10)]
        public virtual int P_Penetration { get; set; } // 물리 관통력, 1, Number, M, , Key, I, , 15
        [Index(11)]
        public virtual int M_Penetration { get; set; } // 마법 관통력, 1, Number, M, , Key, I, , 16
        /// <summary>
        /// Despite the Rate suffix, the trailing comment lists this field as critical damage, while
        /// the Crit_Run_Rate fields above are listed as critical chance.
        /// </summary>
        [Index(12)]
        public virtual int P_Crit_Rate { get; set; } // 물리 치명타 피해, 1, Number, M, , Key, I, , 17
        [Index(13)]
        public virtual int M_Crit_Rate { get; set; } // 마법 치명타 피해, 1, Number, M, , Key, I, , 18
        [Index(14)]
        public virtual int P_Resist { get; set; } // 물리 치명타 저항, 1, Number, M, , Key, I, , 19
        [Index(15)]
        public virtual int M_Resist { get; set; } // 마법 치명타 저항, 1, Number, M, , Key, I, , 20
        [Index(16)]
        public virtual float Power_Value { get; set; } // 전투력 수치, 1.1, Number, C, , Key, J, , 21
        [Index(17)]
        public virtual int Hero_Grade_LevelLock { get; set; } // 진급 단계 오픈 레벨, 1, Number, M, , Key, L, , 24
        [Index(18)]
        public virtual int Hero_Grade_Promotion_Gold { get; set; } // 진급 소모 재화_골드, 1, Number, M, , , M, , 25
        /// <summary>
        /// The three material slots are read as fixed triples of type, index and count; slot 1 is
        /// kept apart from slot 2, and so on.
        /// </summary>
        [Index(19)]
        public virtual int Material_Type_1 { get; set; } // 소모재료 종류_1, 1, Number, M, , Formula, N, , 26
        [Index(20)]
        public virtual int Material_Idx_1 { get; set; } // 소모재료 인덱스_1, 1, Number, M, , Formula, O, , 27
        [Index(21)]
        public virtual int Material_Cnt_1 { get; set; } // 소모재료 개수_1, 1, Number, M, , Formula, P, , 28
        [Index(22)]
        public virtual int Material_Type_2 { get; set; } // 소모재료 종류_2, 1, Number, M, , Formula, Q, , 29
        [Index(23)]
        public virtual int Material_Idx_2 { get; set; } // 소모재료 인덱스_2, 1, Number, M, , Formula, R, , 30
        [Index(24)]
        public virtual int Material_Cnt_2 { get; set; } // 소모재료 개수_2, 1, Number, M, , Formula, S, , 31
        [Index(25)]
        public virtual int Material_Type_3 { get; set; } // 소모재료 종류_3, 1, Number, M, , Formula, T, , 32
        [Index(26)]
        public virtual int Material_Idx_3 { get; set; } // 소모재료 인덱스_3, 1, Number, M, , Formula, U, , 33
        [Index(27)]
        public virtual int Material_Cnt_3 { get; set; } // 소모재료 개수_3, 1, Number, M, , Formula, V, , 34
        [Index(28)]
        public virtual int Hero_Weapon_Type { get; set; } // 무기 타입, 1, Number, M, , Formula, X, , 35
        [Index(29)]
        public virtual string Hero_Grade_Color { get; set; } // 색상값, 000, String, M, , , Y, , 36
        [Index(30)]
        public virtual string Hero_Grade_Frame_Resource { get; set; } // 진급 단계별 선택창 리소스, 배경_M, String, M, , , Z, , 37
        [Index(31)]
        public virtual string Hero_Grade_BG_Resource { get; set; } // 20X20_glow_L, 배경_L, String, M, , , AA, , 38
    }

    /// <summary>
    /// Wrapper holding the whole table so it can be serialized as one object; DataList is null
    /// unless it was set or deserialized.
    /// </summary>
    [ZeroFormattable]
    public class Hero_Grade_PromotionList
    {
        /// <summary>
        /// Properties are virtual because ZeroFormatter needs to override them for lazy
        /// deserialization; making them non-virtual breaks serialization.
        /// </summary>
        [Index(0)]
        public virtual List<Hero_Grade_Promotion> DataList { get; set; }
    }
}
