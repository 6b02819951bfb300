using System;
using System.Collections.Generic;

using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// 히어로 스킬업 코스트 정보
    /// </summary>
    [ZeroFormattable]
    public class Hero_SkillUp_Cost
    {
        /// <summary>
        /// Each row gives the gold for leveling up from this level; slots 1 to 3 match skill slots
        /// for active and passive skills.
        /// </summary>
        [Index(0)]
        public virtual int Current_Skill_Level { get; set; } // 레벨, 1, Number, Y, , , , 5
        [Index(1)]
        public virtual int A_Skill_LevelUp_Gold_1 { get; set; } // 액티브스킬_강화 소모 골드_1, 10, Number, Y, , , K, , 6
        [Index(2)]
        public virtual int A_Skill_LevelUp_Gold_2 { get; set; } // 액티브스킬_강화 소모 골드_2, 1, Number, Y, , , L, , 7
        [Index(3)]
        public virtual int A_Skill_LevelUp_Gold_3 { get; set; } // 액티브스킬_강화 소모 골드_3, 1, Number, Y, , , M, , 8
        [Index(4)]
        public virtual int P_Skill_LevelUp_Gold_1 { get; set; } // 패시브스킬_강화 소모 골드_1, 1, Number, Y, , , N, , 9
        [Index(5)]
        public virtual int P_Skill_LevelUp_Gold_2 { get; set; } // 패시브스킬_강화 소모 골드_2, 1, Number, Y, , , O, , 10
        [Index(6)]
        public virtual int P_Skill_LevelUp_Gold_3 { get; set; } // 패시브스킬_강화 소모 골드_3, 1, Number, Y, , , P, , 11
    }

    [ZeroFormattable]
    public class Hero_SkillUp_CostList
    {
        [Index(0)]
        public virtual List<Hero_SkillUp_Cost> DataList { get; set; }
    }
}
