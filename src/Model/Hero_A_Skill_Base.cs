/*
 * Holds one row of a hero active-skill table as a flat record of 83 properties that ZeroFormatter
 * serializes and deserializes. Each Index attribute fixes the property's slot in the binary
 * layout. The slots run from 0 through 82 with no gaps, so the declaration order and the wire
 * order match. The class has no logic and does not check that any value is in range or refers to
 * an existing row. Every property is public virtual because ZeroFormatter overrides them in its
 * generated types to read values from the serialized buffer. Hero_A_Skill_BaseList carries many of
 * these rows as one serialized list.
 */
using ZeroFormatter;

namespace Model
{
    /// <summary>
    /// ZeroFormatter only builds a formatter for classes marked with this attribute, so removing it
    /// leaves no way to serialize this row type.
    /// </summary>
    [ZeroFormattable]
    public class Hero_A_Skill_Base
    {
        // Hero_A_Skill_Base
        // AUTO COLUMN START
        [Index(0)] public virtual int Hero_ASkill_Idx { get; set; }
        [Index(1)] public virtual int Hero_Idx { get; set; }
        [Index(2)] public virtual int Skill_Slot_Num { get; set; }
        [Index(3)] public virtual int Skill_Slot_UI_Num { get; set; }
        [Index(4)] public virtual int Skill_Slot_Boder { get; set; }
        /// <summary>
        /// These three ids are stored as plain ints, and nothing here checks that they match the
        /// Hero_ASkill_Idx of another row.
        /// </summary>
        [Index(5)] public virtual int Hero_ASkill_Base_Idx { get; set; }
        [Index(6)] public virtual int Hero_ASkill_Next_Idx { get; set; }
        [Index(7)] public virtual int Hero_ASkill_Next_Type_Idx { get; set; }
        [Index(8)] public virtual int Atk_Type_Idx { get; set; }
        /// <summary>
        /// The _Moba columns at indices 20 to 23 repeat the cooldown and mana columns at 16 to 19
        /// with the same types, so each pair keeps its own value independently.
        /// </summary>
        [Index(9)] public virtual int Target_Type_Idx { get; set; }
        [Index(10)] public virtual int Target_Condition_Type_IDX { get; set; }
        [Index(11)] public virtual int Target_Monster_Cnt { get; set; }
        [Index(12)] public virtual int Target_Range_Type_Idx { get; set; }
        [Index(13)] public virtual int Target_Range { get; set; }
        [Index(14)] public virtual int Active_Type_Idx { get; set; }
        [Index(15)] public virtual int Active_Value { get; set; }
        [Index(16)] public virtual float Active_CoolTime { get; set; }
        [Index(17)] public virtual float Active_CoolTime_LevelUp_Base { get; set; }
        [Index(18)] public virtual int Acitve_Mana { get; set; }
        [Index(19)] public virtual float Mana_LevelUp_Base { get; set; }
        [Index(20)] public virtual float Active_CoolTime_Moba { get; set; }
        [Index(21)] public virtual float Active_CoolTime_LevelUp_Base_Moba { get; set; }
        [Index(22)] public virtual int Acitve_Mana_Moba { get; set; }
        [Index(23)] public virtual float Mana_LevelUp_Base_Moba { get; set; }
        [Index(24)] public virtual int Spawn_Type_Idx { get; set; }
        /// <summary>
        /// Spawn_Type is a string kept next to the int Spawn_Type_Idx, and the class does not
        /// relate the two.
        /// </summary>
        [Index(25)] public virtual string Spawn_Type { get; set; }
        [Index(26)] public virtual int Spawn_Idx1 { get; set; }
        [Index(27)] public virtual int Spawn_Idx2 { get; set; }
        [Index(28)] public virtual int Spawn_Val { get; set; }
        /// <summary>
        /// The first A_Skill group spans six slots (29 to 34) with float level-up bases and _Moba
        /// variants. Groups 2 and 3 have four slots each with an int level-up base, so code cannot
        /// treat the three groups as identical.
        /// </summary>
        [Index(29)] public virtual int A_Skill_Type_Idx_1 { get; set; }
        [Index(30)] public virtual int A_Skill_Val_1 { get; set; }
        [Index(31)] public virtual float A_Skill_LevelUp_Base_1 { get; set; }
        [Index(32)] public virtual int A_Skill_Val_1_Moba { get; set; }
        [Index(33)] public virtual float A_Skill_LevelUp_Base_1_Moba { get; set; }
        [Index(34)] public virtual int A_Skill_Val_Type_Idx_1 { get; set; }
        [Index(35)] public virtual int A_Skill_Type_Idx_2 { get; set; }
        [Index(36)] public virtual int A_Skill_Val_2 { get; set; }
        [Index(37)] public virtual int A_Skill_LevelUp_Base_2 { get; set; }
        [Index(38)] public virtual int A_Skill_Val_Type_Idx_2 { get; set; }
        [Index(39)] public virtual int A_Skill_Type_Idx_3 { get; set; }
        [Index(40)] public virtual int A_Skill_Val_3 { get; set; }
        [Index(41)] public virtual int A_Skill_LevelUp_Base_3 { get; set; }
        [Index(42)] public virtual int A_Skill_Val_Type_Idx_3 { get; set; }
        /// <summary>
        /// The three buff groups share one shape: type, level base and Pre, each an int, at indices
        /// 43 to 51.
        /// </summary>
        [Index(43)] public virtual int A_Skill_Buff_Type_Idx_1 { get; set; }
        [Index(44)] public virtual int A_Skill_Buff_Level_Base_1 { get; set; }
        [Index(45)] public virtual int A_Skill_Buff_Pre_1 { get; set; }
        [Index(46)] public virtual int A_Skill_Buff_Type_Idx_2 { get; set; }
        [Index(47)] public virtual int A_Skill_Buff_Level_Base_2 { get; set; }
        [Index(48)] public virtual int A_Skill_Buff_Pre_2 { get; set; }
        [Index(49)] public virtual int A_Skill_Buff_Type_Idx_3 { get; set; }
        [Index(50)] public virtual int A_Skill_Buff_Level_Base_3 { get; set; }
        [Index(51)] public virtual int A_Skill_Buff_Pre_3 { get; set; }
        [Index(52)] public virtual int Target_Buff_Idx { get; set; }
        [Index(53)] public virtual int Sub_Buff_Idx { get; set; }
        [Index(54)] public virtual int Sub_Buff_Level_Base { get; set; }
        [Index(55)] public virtual int Interaction_Type_Idx { get; set; }
        [Index(56)] public virtual int Interaction_Rate { get; set; }
        [Index(57)] public virtual int Interaction_Force { get; set; }
        [Index(58)] public virtual int Interaction_Angle { get; set; }
        [Index(59)] public virtual int Interaction_Time { get; set; }
        [Index(60)] public virtual int Hero_Skill_Atk_Level { get; set; }
        [Index(61)] public virtual int Hero_Skill_Def_Level { get; set; }
        /// <summary>
        /// Invincible_In_Use and Collision_State are ints rather than bools, so the type itself
        /// does not limit them to two values.
        /// </summary>
        [Index(62)] public virtual int Invincible_In_Use { get; set; }
        [Index(63)] public virtual int Collision_State { get; set; }
        [Index(64)] public virtual float Mass_Rate { get; set; }
        [Index(65)] public virtual float Attack_Cancel_Restrict_TimeRate { get; set; }
        [Index(66)] public virtual float CutTimeRate { get; set; }
        [Index(67)] public virtual float AniNextTimeRate { get; set; }
        /// <summary>
        /// The string resource columns at 68 to 74 and 79 may hold any text, including an empty
        /// string.
        /// </summary>
        [Index(68)] public virtual string Hero_Skill_Animation { get; set; }
        [Index(69)] public virtual string Attack_Event_Resource { get; set; }
        [Index(70)] public virtual string Attack_Eff_Resource { get; set; }
        [Index(71)] public virtual string Shot_Eff { get; set; }
        [Index(72)] public virtual string Hit_Success_Eff { get; set; }
        [Index(73)] public virtual string Target_Eff { get; set; }
        [Index(74)] public virtual string Hit_Ani { get; set; }
        [Index(75)] public virtual float Hit_Stop { get; set; }
        [Index(76)] public virtual float Enemy_Stop { get; set; }
        [Index(77)] public virtual int Sound_Idx { get; set; }
        [Index(78)] public virtual int Hero_Skill_Sound_Idx { get; set; }
        [Index(79)] public virtual string Icon_Resource { get; set; }
        [Index(80)] public virtual int A_Skill_Name_Idx { get; set; }
        [Index(81)] public virtual int A_Skill_Info_Idx { get; set; }
        /// <summary>
        /// New columns must take the next free Index, 83, rather than shifting existing numbers, so
        /// data already serialized with this layout still reads into the same properties.
        /// </summary>
        [Index(82)] public virtual int A_Skill_OpenGrade_Idx { get; set; }
        // AUTO COLUMN END
    }
}
