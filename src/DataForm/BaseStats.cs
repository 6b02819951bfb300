/*
 * Holds one unit's table-driven definition: identity and type enums, presentation resources, sound
 * ids, combat tuning and raw stat values. It can also produce an independent copy of itself. Clone
 * builds a fresh instance, copies every property across, clones the nested monster stats only when
 * present, and copies the growth array slot by slot. The two localize methods fill _UnitName and
 * _UnitExplain from the shared string table, keyed by Unit_Idx cast to int, so Unit_Idx must be
 * set before either is called. Hero records get a name and an explanation; monster records get a
 * name and an empty explanation.
 */
using System;

namespace DataForm
{
	public class BaseStats : ICloneable
	{
		/// <summary>
		/// Raw stat block for the unit; Clone assigns it to the copy directly instead of calling a
		/// clone method on it, unlike _MonsterState.
		/// </summary>
		public UnitStat _BaseStats;

		/// <summary>
		/// May be null; Clone checks this and leaves the copy's field null in that case.
		/// </summary>
		public MonsterStats _MonsterState;

		/// <summary>
		/// Allocated by the initializer, so every instance, including each new clone, starts with
		/// its own zeroed array of four growth values.
		/// </summary>
		public float[] _GrowMainStat = new float[4];

		public int _Level { get; set; }

		public eUnitType UnitType { get; set; }

		public eUnitRole Role_Idx { get; set; }

		public eUnitName Unit_Idx { get; set; }

		public float Unit_Weight { get; set; }

		public string _UnitName { get; set; }

		public string _UnitExplain { get; set; }

		public eRangeType RangeType_Idx { get; set; }

		public eUnitElement Element { get; set; }

		public eUnitTier Tier { get; set; }

		public eUnitGender Gender_Idx { get; set; }

		public string Hero_FaceIcon_Res { get; set; }

		public string Hero_TypeIcon_Res { get; set; }

		public int Shot_Disregard_Per { get; set; }

		public int Normal_Atk_Combo { get; set; }

		public int _Def_Level { get; set; }

		public int Hero_Star_Grade_Idx { get; set; }

		public eSubType SubType_Idx { get; set; }

		public eHealSkill HealSkill_Idx { get; set; }

		public int Hero_Soul_Water { get; set; }

		public int Debuff_Disregard_Per { get; set; }

		public int Buff_Disregard_Per { get; set; }

		public float AtkDelay_Min { get; set; }

		public float AtkDelay_Max { get; set; }

		public int Hero_Move_Sound { get; set; }

		public int Hero_Death_Sound { get; set; }

		public int Hero_Jump_Sound { get; set; }

		public int Hero_Clear_Sound_1 { get; set; }

		public int Hero_Clear_Sound_2 { get; set; }

		public int Hero_Clear_Sound_3 { get; set; }

		public int Hero_Shot_Sound { get; set; }

		public int Hero_Select_Sound_1 { get; set; }

		public int Hero_Select_Sound_2 { get; set; }

		public int Hero_Select_Sound_3 { get; set; }

		public int Hero_Dash_Sound { get; set; }

		public int Hero_Open { get; set; }

		public int Default_Hero { get; set; }

		public int TowardLeftUnit { get; set; }

		public float Auto_Recovery_Tick { get; set; }

		public int Jump_Percent_1 { get; set; }

		public int Jump_Percent_2 { get; set; }

		public int Jump_Gravity { get; set; }

		public float Aggro { get; set; }

		public int Display_Layer { get; set; }

		public float MoveSpeed_Rate { get; set; }

		public int AttType_Idx { get; set; }

		public int DefType_Idx { get; set; }

		public int HeroClass_Idx { get; set; }

		public float P_Atk { get; set; }

		public float M_Atk { get; set; }

		public float HP { get; set; }

		public float P_Def { get; set; }

		public float M_Def { get; set; }

		public float Power_LevelUp_Value { get; set; }

		public int Hero_EmptyMana_Sound { get; set; }

		public int Hero_Get_Type { get; set; }

		/// <summary>
		/// Returns the new BaseStats typed as object, so callers must cast the result back.
		/// </summary>
		public object Clone()
		{
			BaseStats baseStats = new BaseStats();
			baseStats._Level = _Level;
			baseStats.UnitType = UnitType;
			baseStats._BaseStats = _BaseStats;
			baseStats.Role_Idx = Role_Idx;
			baseStats.Unit_Idx = Unit_Idx;
			baseStats.Element = Element;
			baseStats.Tier = Tier;
			baseStats.Gender_Idx = Gender_Idx;
			baseStats.Unit_Weight = Unit_Weight;
			baseStats.Hero_FaceIcon_Res = Hero_FaceIcon_Res;
			baseStats.Hero_TypeIcon_Res = Hero_TypeIcon_Res;
			baseStats.Shot_Disregard_Per = Shot_Disregard_Per;
			baseStats._Def_Level = _Def_Level;
			baseStats.Hero_Star_Grade_Idx = Hero_Star_Grade_Idx;
			baseStats._UnitName = _UnitName;
			baseStats._UnitExplain = _UnitExplain;
			baseStats.SubType_Idx = SubType_Idx;
			baseStats.HealSkill_Idx = HealSkill_Idx;
			baseStats.RangeType_Idx = RangeType_Idx;
			baseStats.Hero_Soul_Water = Hero_Soul_Water;
			baseStats.Normal_Atk_Combo = Normal_Atk_Combo;
			baseStats.Debuff_Disregard_Per = Debuff_Disregard_Per;
			baseStats.Buff_Disregard_Per = Buff_Disregard_Per;
			baseStats.AtkDelay_Min = AtkDelay_Min;
			baseStats.AtkDelay_Max = AtkDelay_Max;
			baseStats.MoveSpeed_Rate = MoveSpeed_Rate;
			baseStats.Hero_Move_Sound = Hero_Move_Sound;
			baseStats.Hero_Death_Sound = Hero_Death_Sound;
			baseStats.Hero_Jump_Sound = Hero_Jump_Sound;
			baseStats.Hero_Clear_Sound_1 = Hero_Clear_Sound_1;
			baseStats.Hero_Clear_Sound_2 = Hero_Clear_Sound_2;
			baseStats.Hero_Clear_Sound_3 = Hero_Clear_Sound_3;
			baseStats.Hero_Shot_Sound = Hero_Shot_Sound;
			baseStats.Hero_Select_Sound_1 = Hero_Select_Sound_1;
			baseStats.Hero_Select_Sound_2 = Hero_Select_Sound_2;
			baseStats.Hero_Select_Sound_3 = Hero_Select_Sound_3;
			baseStats.Hero_Dash_Sound = Hero_Dash_Sound;
			baseStats.Hero_Open = Hero_Open;
			baseStats.Default_Hero = Default_Hero;
			baseStats.TowardLeftUnit = TowardLeftUnit;
			baseStats.Hero_EmptyMana_Sound = Hero_EmptyMana_Sound;
			baseStats.Auto_Recovery_Tick = Auto_Recovery_Tick;
			baseStats.Jump_Percent_1 = Jump_Percent_1;
			baseStats.Jump_Percent_2 = Jump_Percent_2;
			baseStats.Jump_Gravity = Jump_Gravity;
			baseStats.Aggro = Aggro;
			baseStats.Display_Layer = Display_Layer;
			baseStats.AttType_Idx = AttType_Idx;
			baseStats.DefType_Idx = DefType_Idx;
			baseStats.HeroClass_Idx = HeroClass_Idx;
			baseStats.P_Atk = P_Atk;
			baseStats.M_Atk = M_Atk;
			baseStats.HP = HP;
			baseStats.P_Def = P_Def;
			baseStats.M_Def = M_Def;
			baseStats.Power_LevelUp_Value = Power_LevelUp_Value;
			baseStats.Hero_Get_Type = Hero_Get_Type;
			// Not every property is copied: Unit_Weight aside, Role_Idx and the others are set,
			// but Element and Gender_Idx appear, while values absent from this list keep their
			// defaults in the copy.
			// Monster stats are cloned only when present; a hero record leaves the copy's field
			// null.
			if (_MonsterState != null)
			{
				// The as-cast yields null instead of throwing if the cloned object is not a
				// MonsterStats.
				baseStats._MonsterState = _MonsterState.Clone() as MonsterStats;
			}
			// The loop runs over the source array's length and writes into the copy's own array
			// from the field initializer, so the two arrays stay independent; with the default
			// four slots, indices 0 through 3 are copied.
			for (int i = 0; i < _GrowMainStat.Length; i++)
			{
				baseStats._GrowMainStat[i] = _GrowMainStat[i];
			}
			return baseStats;
		}

		/// <summary>
		/// Call after Unit_Idx is set: the enum value cast to int is the row key into both the hero
		/// name table and the hero info table, and any name or explanation already held is
		/// overwritten.
		/// </summary>
		public void SetHeroLocalizeString()
		{
			_UnitName = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, (int)Unit_Idx);
			_UnitExplain = DataString._BaseString.GetString(eStringTableName.String_Hero_info, (int)Unit_Idx);
		}

		public void SetMonsterLocalizeString()
		{
			// Monsters take their name from a separate table keyed the same way and have no
			// explanation, so _UnitExplain is reset to empty rather than left holding a previous
			// value.
			_UnitName = DataString._BaseString.GetString(eStringTableName.String_Monster_Name, (int)Unit_Idx);
			_UnitExplain = string.Empty;
		}
	}
}
