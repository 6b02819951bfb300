/*
 * Holds one summon definition: which monster it summons, how its level is set, its AI type, its
 * horizontal spawn position and its duration.
 */
using StaticFunction;
using UnityEngine;

namespace DataForm
{
    public class SummonInfo
    {
        public SummonInfo()
        {

        }

        public int Summon_Idx { get; set; }
        public int Summon_Monster_Idx { get; set; }
        public eSummonLevelType Summon_Lv_Type_Idx { get; set; }
        public int Summon_Lv_Value { get; set; }
        public int Summon_Lv_LevelUp_base { get; set; }
        public eSummonAIType Summon_Ai_Type_Idx { get; set; }
        public float Summon_Position_X { get; set; }

        public float Summon_Duration { get; set; }
    }
}
