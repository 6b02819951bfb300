using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 영웅 패시브 스킬 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_P_Skill_Base
    {
        /// <summary>
        /// The three skill effect groups keep their fields in a different order: group 1 lists
        /// index, cooldown and effect before the value, while groups 2 and 3 list the value first.
        /// </summary>
        [Index(0)]
        public virtual int Hero_PSkill_Idx { get; set; } // 영웅 스킬 인덱스, 4101000, Number, M, , , , , 4
        [Index(1)]
        public virtual int Hero_Idx { get; set; } // 영웅 인덱스, 1, Number, M, , , , , 5
        [Index(2)]
        public virtual int Skill_Slot_Num { get; set; } // 스킬 슬롯 순서, 0, Number, M, , , , , 6
        [Index(3)]
        public virtual int P_Skill_Target_Idx { get; set; } // 스킬대상 구분값, 0, Number, M, , , , , 7
        [Index(4)]
        public virtual int P_Skill_Active_Type_Idx { get; set; } // 스킬 발동 방식(인덱스 값), 1, Number, M, , , , , 8
        [Index(5)]
        public virtual int P_Skill_Active_Per { get; set; } // 스킬 발동확률, 1, Number, M, , , , , 9
        [Index(6)]
        public virtual int P_Skill_Type_Idx_1 { get; set; } // 스킬타입인덱스1, 101005, Number, M, , , , , 10
        [Index(7)]
        public virtual int P_Skill_Idx_1 { get; set; } // 2031000_버프이펙트, 스킬인덱스1, Number, M, , , , , 11
        /// <summary>
        /// Only effect group 1 has a cooldown; groups 2 and 3 have no cooldown field.
        /// </summary>
        [Index(8)]
        public virtual float Skill_CoolTime_1 { get; set; } // 스킬쿨타임1, 1.1, Number, M, , , I, , 12
        [Index(9)]
        public virtual int P_Skill_Eff_Idx_1 { get; set; } // 4001000_심연의 속박_적 속박, 스킬 이펙트 인덱스1, Number, M, , , , , 14
        [Index(10)]
        public virtual float P_Skill_Val_1 { get; set; } // 스킬 수치1, 1.1, Number, M, , , , , 15
        /// <summary>
        /// The LevelUp_Base values are floats, like the Val fields they scale alongside.
        /// </summary>
        [Index(11)]
        public virtual float P_Skill_LevelUp_Base_1 { get; set; } // 스킬 수치_최초,최종 (스킬 수치_최종), 1.1, Number, M, , , J, , 16
        [Index(12)]
        public virtual int P_Skill_Val_Type_Idx_1 { get; set; } // 12_ 절대값 기반 체력 회복, 스킬 수치 타입 인덱스_1, Number, M, , , N, , 17
        [Index(13)]
        public virtual int P_Skill_Type_Idx_2 { get; set; } // 스킬타입인덱스2, 100001, Number, M, , , , , 18
        [Index(14)]
        public virtual float P_Skill_Val_2 { get; set; } // 스킬 수치2, 1.1, Number, M, , , , , 19
        [Index(15)]
        public virtual int P_Skill_Idx_2 { get; set; } // 스킬 인덱스2, 1, Number, M, , , , , 20
        [Index(16)]
        public virtual int P_Skill_Eff_Idx_2 { get; set; } // 스킬 이펙트 인덱스2, 1, Number, M, , , , , 21
        [Index(17)]
        public virtual float P_Skill_LevelUp_Base_2 { get; set; } // 스킬 수치_최초,최종 (스킬 수치_최종), 1.1, Number, M, , , S, , 22
        [Index(18)]
        public virtual int P_Skill_Val_Type_Idx_2 { get; set; } // 스킬 수치 타입 인덱스_2, 1, Number, M, , , , , 23
        [Index(19)]
        public virtual int P_Skill_Type_Idx_3 { get; set; } // 버프이펙트, 스킬타입인덱스3, Number, M, , , , , 24
        [Index(20)]
        public virtual float P_Skill_Val_3 { get; set; } // 3000000, 스킬 수치3, 1.1, Number, M, , , , 25
        [Index(21)]
        public virtual int P_Skill_Idx_3 { get; set; } // 스킬 인덱스3, 1, Number, M, , , , , 26
        [Index(22)]
        public virtual int P_Skill_Eff_Idx_3 { get; set; } // 스킬 이펙트 인덱스3, 1, Number, M, , , , , 27
        [Index(23)]
        public virtual float P_Skill_LevelUp_Base_3 { get; set; } // 스킬 수치_최초,최종 (스킬 수치_최종), 1.1, Number, M, , , Y, , 28
        [Index(24)]
        public virtual int P_Skill_Val_Type_Idx_3 { get; set; } // 0, 스킬 수치 타입 인덱스_3, Number, M, , , , , 29
        [Index(25)]
        public virtual string P_Icon_Resource { get; set; } // 스킬 아이콘 리소스, s_base_m001, String, M, , , B, , 30
        /// <summary>
        /// This holds a promotion grade, compared against Hero_Grade_Idx values in the promotion
        /// table.
        /// </summary>
        [Index(26)]
        public virtual int P_Skill_OpenGrade_Idx { get; set; } // 스킬 오픈 진급 단계, 1, Number, M, , , D, , 31
        [Index(27)]
        public virtual float Power_Value { get; set; } // 전투력 수치, 1.1, Number, C, , , E, , 32
    }

    /// <summary>
    /// List wrapper for serializing the table as one object.
    /// </summary>
    [ZeroFormattable]
    public class Hero_P_Skill_BaseList
    {
        [Index(0)]
        public virtual List<Hero_P_Skill_Base> DataList { get; set; }
    }
}
