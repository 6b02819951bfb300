/*
 * Holds one row of base hero stats as 58 ZeroFormatter-serialized properties at Index 0 to 57.
 * Each index fixes the slot where the value sits in the binary data. The record mixes int ids,
 * float growth and combat values, string resource names and int sound ids. The class does nothing
 * beyond storing them and enforces no ranges or cross-field rules. Hero_Base_StatsList carries
 * many rows as one serialized list.
 */
using ZeroFormatter;

namespace Model
{
    [ZeroFormattable]
    public class Hero_Base_Stats
    {
        // Hero_Base_Stats
        // AUTO COLUMN START
        [Index(0)] public virtual int Hero_Idx { get; set; }
        [Index(1)] public virtual int Hero_Tier { get; set; }
        [Index(2)] public virtual int Element { get; set; }
        [Index(3)] public virtual int Hero_Role_Idx { get; set; }
        [Index(4)] public virtual int Hero_Weight { get; set; }
        [Index(5)] public virtual int Gender_Idx { get; set; }
        [Index(6)] public virtual int SubType_Idx { get; set; }
        [Index(7)] public virtual int AtkType_Idx { get; set; }
        [Index(8)] public virtual int HealSkill_Idx { get; set; }
        /// <summary>
        /// The four growth values are floats, so fractional per-level gains survive serialization
        /// without rounding.
        /// </summary>
        [Index(9)] public virtual float GrowStr { get; set; }
        [Index(10)] public virtual float GrowDex { get; set; }
        [Index(11)] public virtual float GrowInt { get; set; }
        [Index(12)] public virtual float GrowCon { get; set; }
        [Index(13)] public virtual float AtkSpeed { get; set; }
        /// <summary>
        /// AtkDelay_Min and AtkDelay_Max are independent floats, and nothing here keeps Min at or
        /// below Max.
        /// </summary>
        [Index(14)] public virtual float AtkDelay_Min { get; set; }
        [Index(15)] public virtual float AtkDelay_Max { get; set; }
        [Index(16)] public virtual float MoveSpeed { get; set; }
        [Index(17)] public virtual float MoveSpeed_Rate { get; set; }
        /// <summary>
        /// The icon resource names are strings and may be null or empty in deserialized data.
        /// </summary>
        [Index(18)] public virtual string Hero_FaceIcon_Res { get; set; }
        [Index(19)] public virtual string Hero_TypeIcon_Res { get; set; }
        [Index(20)] public virtual int Shot_Disregard_Per { get; set; }
        [Index(21)] public virtual int Normal_Atk_Combo { get; set; }
        [Index(22)] public virtual int Hero_Def_Level { get; set; }
        [Index(23)] public virtual int Hero_Star_Grade_Idx { get; set; }
        [Index(24)] public virtual int Hero_Soul_Water { get; set; }
        [Index(25)] public virtual int Debuff_Disregard_Per { get; set; }
        [Index(26)] public virtual int Auto_Recovery_Tick { get; set; }
        [Index(27)] public virtual int Jump_Percent_1 { get; set; }
        [Index(28)] public virtual int Jump_Percent_2 { get; set; }
        [Index(29)] public virtual int Jump_Gravity { get; set; }
        [Index(30)] public virtual int Aggro { get; set; }
        [Index(31)] public virtual int Display_Layer { get; set; }
        /// <summary>
        /// Hero_Open, Default_Hero and Hero_Resource_Flip are ints rather than bools, so the type
        /// allows values other than 0 and 1.
        /// </summary>
        [Index(32)] public virtual int Hero_Open { get; set; }
        [Index(33)] public virtual int Default_Hero { get; set; }
        [Index(34)] public virtual int Hero_Resource_Flip { get; set; }
        [Index(35)] public virtual int AttType_Idx { get; set; }
        [Index(36)] public virtual int DefType_Idx { get; set; }
        [Index(37)] public virtual int HeroClass_Idx { get; set; }
        /// <summary>
        /// The five combat stats from P_Atk to M_Def are floats, while Power_LevelUp_Value next to
        /// them is an int.
        /// </summary>
        [Index(38)] public virtual float P_Atk { get; set; }
        [Index(39)] public virtual float M_Atk { get; set; }
        [Index(40)] public virtual float HP { get; set; }
        [Index(41)] public virtual float P_Def { get; set; }
        [Index(42)] public virtual float M_Def { get; set; }
        [Index(43)] public virtual int Power_LevelUp_Value { get; set; }
        [Index(44)] public virtual string Hero_Role_String { get; set; }
        [Index(45)] public virtual int Hero_Get_Type { get; set; }
        /// <summary>
        /// The sound ids from index 46 to 57 are all ints. The numbered clear and select sounds
        /// occupy three consecutive slots each.
        /// </summary>
        [Index(46)] public virtual int Hero_Move_Sound { get; set; }
        [Index(47)] public virtual int Hero_Jump_Sound { get; set; }
        [Index(48)] public virtual int Hero_Dash_Sound { get; set; }
        [Index(49)] public virtual int Hero_Shot_Sound { get; set; }
        [Index(50)] public virtual int Hero_Death_Sound { get; set; }
        [Index(51)] public virtual int Hero_EmptyMana_Sound { get; set; }
        [Index(52)] public virtual int Hero_Clear_Sound_1 { get; set; }
        [Index(53)] public virtual int Hero_Clear_Sound_2 { get; set; }
        [Index(54)] public virtual int Hero_Clear_Sound_3 { get; set; }
        [Index(55)] public virtual int Hero_Select_Sound_1 { get; set; }
        [Index(56)] public virtual int Hero_Select_Sound_2 { get; set; }
        /// <summary>
        /// A new column must use Index 58 so rows already serialized keep their mapping.
        /// </summary>
        [Index(57)] public virtual int Hero_Select_Sound_3 { get; set; }
        // AUTO COLUMN END
    }
}
