using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 영웅별 성급별 기본 수치 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_StarGrade_Base
    {
        /// <summary>
        /// The key is made of Tier_Idx, Star and Step.
        /// </summary>
        [Index(0)]
        public virtual int Idx { get; set; } // 영웅 별 승급 인덱스, 0, Number, M, , Key, G, A, 4
        [Index(1)]
        public virtual int Tier_Idx { get; set; } // 히어로 인덱스, 1, Number, M, , Key, H, B, 5
        [Index(2)]
        public virtual int Star { get; set; } // 영웅 별단계, 1, Number, M, , Key, J, C, 6
        [Index(3)]
        public virtual int Step { get; set; } // 영웅 별단계 스탭, 0, Number, M, , Key, K, D, 7
        [Index(4)]
        public virtual float Nor_Str { get; set; } // 71, 근력 수치, 1.1, Number, M, , , E, 8
        [Index(5)]
        public virtual float Nor_Dex { get; set; } // 71, 민첩 수치, 1.1, Number, M, , , F, 9
        [Index(6)]
        public virtual float Nor_Int { get; set; } // 71, 지능 수치, 1.1, Number, M, , , G, 10
        [Index(7)]
        public virtual float Nor_Con { get; set; } // 71, 체력 수치, 1.1, Number, M, , , H, 11
        [Index(8)]
        public virtual float Power_Rate_Value { get; set; } // 전투력 수치, 1.2, Number, M, , , , I, 12
        /// <summary>
        /// Per-step costs, with the Accrue columns below holding the running totals; each Accrue
        /// value should equal the previous Accrue value plus this step's cost.
        /// </summary>
        [Index(9)]
        public virtual int SoulStone_Cost { get; set; } // 산화 소모 재화 (영혼석), 1, Number, M, , , K, L, 13
        [Index(10)]
        public virtual int Accrue_SoulStone_Cost { get; set; } // 누적 재화 (영혼석), 1, Number, M, , , L, M, 14
        [Index(11)]
        public virtual int Gold_Cost { get; set; } // 산화 소모 재화 (골드), 1, Number, M, , , M, N, 15
        [Index(12)]
        public virtual int Accrue_Gold_Cost { get; set; } // 누적 재화 (골드), 1, Number, M, , , N, O, 16
        /// <summary>
        /// A count of unlocked slots, not a skill index.
        /// </summary>
        [Index(13)]
        public virtual int Open_Passive_Skill_Slot { get; set; } // 1, 오픈 패시브 스킬 슬롯 수, 1, Number, M, , , O, P, 17
        [Index(14)]
        public virtual int Hero_Skin_Type { get; set; } // 스킨타입, 1, Number, M, , , P, , 18
    }

    [ZeroFormattable]
    public class Hero_StarGrade_BaseList
    {
        [Index(0)]
        public virtual List<Hero_StarGrade_Base> DataList { get; set; }
    }
}
