/*
 * Builds one dictionary of base stats keyed by eUnitName from two tables: hero stats first, then
 * monster stats. Both sets share the key space, so a monster index equal to a hero index makes the
 * second Dictionary.Add throw. Hero entries are marked eUnitType.hero, fill combat values as plain
 * fields, and set only attack and move speed in _BaseStats. Monster entries take their unit type
 * from the table, fill _BaseStats by eProperty index, and get a _MonsterState holding phase,
 * level-up and resource data. The getters return null or a "none" enum value when a unit is absent
 * instead of throwing.
 */
using System.Collections.Generic;
using Spine;
using DataForm;
using ZeroFormatter.Segments;
namespace DataTable
{
	public class Stats : IDataTable
	{
		/// <summary>
		/// Shared by hero and monster entries. Set only loads when this is empty, and Reset clears
		/// it first.
		/// </summary>
		Dictionary<eUnitName, BaseStats> _data = new Dictionary<eUnitName, BaseStats>();

		public void Reset()
		{
			_data.Clear();
			Set();
		}

		public void Set()
		{
			if (_data.Count > 0) return;

			// Heroes load before monsters, so a key collision is reported on the monster row.
			SetTableDataHero();
			SetTableDataMonster();
		}

		/// <summary>
		/// Converts each hero row into a BaseStats, casting the table's integer columns to the
		/// matching enums.
		/// </summary>
		public void SetTableDataHero()
		{
			var structTable = new ZeroFormatterLoader<Model.Hero_Base_Stats, Model.Hero_Base_StatsList>();
			var list = structTable.Deserialize(eTableDataName.Hero_Base_Stats.ToString());
			for(int i = 0; i < list.Count; i++)
			{
				var d = list[i];
				BaseStats data = new BaseStats();
				
				#region 영웅 추가
				data.UnitType = eUnitType.hero;
				data.Unit_Idx = (eUnitName)d.Hero_Idx;								//영웅 Idx(따로)
				data.Element = (eUnitElement)d.Element;								//영웅 속성
				data.Role_Idx = (eUnitRole)d.Hero_Role_Idx;							//영웅 역할군
				data.Tier = (eUnitTier)d.Hero_Tier;									//영웅 등급
				data.Unit_Weight = d.Hero_Weight;						//영웅 무게(넉백)
				data.Gender_Idx = (eUnitGender)d.Gender_Idx;						//영웅 성별
				data.SubType_Idx = (eSubType)d.SubType_Idx;							//영웅 서브 타입
				data.RangeType_Idx = (eRangeType)d.AtkType_Idx;						//영웅 공격 방식
				data.HealSkill_Idx = (eHealSkill)d.HealSkill_Idx;						//영웅 개인 회복 스킬

				// Indexes by enum value, so _GrowMainStat must be sized to cover every
				// eMainStat used.
				data._GrowMainStat[(int)eMainStat.Str] = d.GrowStr;				//성장 능력치
				data._GrowMainStat[(int)eMainStat.Dex] = d.GrowDex;				//성장 능력치
				data._GrowMainStat[(int)eMainStat.Int] = d.GrowInt;				//성장 능력치
				data._GrowMainStat[(int)eMainStat.Con] = d.GrowCon;				//성장 능력치
				
				// Only speed values go into the UnitStat array for heroes. Attack, defense and HP
				// are kept in the separate fields assigned further down.
				data._BaseStats = new DataForm.UnitStat();
				data._BaseStats._Data[(int)eProperty.AtkSpeed] = d.AtkSpeed;	//Battle Manager 계수         
				data._BaseStats._Data[(int)eProperty.MoveSpeed] = d.MoveSpeed;	//Battle Manager 계수

				data.AtkDelay_Min = d.AtkDelay_Min;
				data.AtkDelay_Max = d.AtkDelay_Max;
				data.MoveSpeed_Rate = d.MoveSpeed_Rate;
				data.Hero_FaceIcon_Res = d.Hero_FaceIcon_Res;
				data.Hero_TypeIcon_Res = d.Hero_TypeIcon_Res;
				data.Shot_Disregard_Per = d.Shot_Disregard_Per;

				data.Normal_Atk_Combo = d.Normal_Atk_Combo;

				data._Def_Level = d.Hero_Def_Level;
				data.Hero_Star_Grade_Idx = d.Hero_Star_Grade_Idx;

				data.Hero_Soul_Water = d.Hero_Soul_Water;							//영혼의 물
				data.Debuff_Disregard_Per = d.Debuff_Disregard_Per;					//디버프 무시 여부
				// Heroes always get 0 here, while monsters read Buff_Disregard_Per from their
				// table.
				data.Buff_Disregard_Per = 0;										//버프 무시 여부
				
				data.Hero_Move_Sound = d.Hero_Move_Sound;
				data.Hero_Death_Sound = d.Hero_Death_Sound;
				data.Hero_Jump_Sound = d.Hero_Jump_Sound;
				data.Hero_Clear_Sound_1 = d.Hero_Clear_Sound_1;
				data.Hero_Clear_Sound_2 = d.Hero_Clear_Sound_2;
				data.Hero_Clear_Sound_3 = d.Hero_Clear_Sound_3;
				data.Hero_Shot_Sound = d.Hero_Shot_Sound;
				data.Hero_Select_Sound_1 = d.Hero_Select_Sound_1;
				data.Hero_Select_Sound_2 = d.Hero_Select_Sound_2;
				data.Hero_Select_Sound_3 = d.Hero_Select_Sound_3;
				data.Hero_Dash_Sound = d.Hero_Dash_Sound;
				data.Hero_EmptyMana_Sound = d.Hero_EmptyMana_Sound;
				data.Auto_Recovery_Tick = d.Auto_Recovery_Tick;
				data.Jump_Percent_1 = d.Jump_Percent_1;
				data.Jump_Percent_2 = d.Jump_Percent_2;
				data.Jump_Gravity = d.Jump_Gravity;
				data.Aggro = d.Aggro;
				data.Display_Layer = d.Display_Layer;
				data.Hero_Open = d.Hero_Open;
				data.Default_Hero = d.Default_Hero;
				data.TowardLeftUnit = d.Hero_Resource_Flip;

				data.AttType_Idx = d.AttType_Idx;
				data.DefType_Idx = d.DefType_Idx;
				data.HeroClass_Idx = d.HeroClass_Idx;
				data.P_Atk = d.P_Atk;
				data.M_Atk = d.M_Atk;
				data.HP = d.HP;
				data.P_Def = d.P_Def;
				data.M_Def = d.M_Def;
				data.Power_LevelUp_Value = d.Power_LevelUp_Value;
				data.Hero_Get_Type = d.Hero_Get_Type;
				// Called after every field is filled and before the entry is stored.
				data.SetHeroLocalizeString();

				// Keyed by the enum cast from Hero_Idx.
				_data.Add(data.Unit_Idx, data);
				#endregion
			}
		}

		void Pass(string name, int k)
		{
		}

		// 영웅의 기본 스텟 정보를 가져 오는 함수.
		public BaseStats GetData(eUnitName unitName)
		{
			// The wall unit always yields null, even if the table holds an entry for it.
			if (unitName == eUnitName.wall)
				return null;

			BaseStats data = null;

			if (!_data.TryGetValue(unitName, out data))
				return null;

			return data;
		}

		/// <summary>
		/// Casts the raw index to eUnitName, so the wall check and lookup are the same as the enum
		/// overload.
		/// </summary>
		public BaseStats GetData(int Idx)
		{
			return GetData((eUnitName)Idx);
		}

		/// <summary>
		/// Returns 0 for unknown units. Unlike GetData, it has no special case for the wall unit.
		/// </summary>
		public float GetKnockBackWeight(eUnitName unitName)
		{
			BaseStats data = null;

			if (_data.TryGetValue(unitName, out data) == false)
				return 0f;

			return data.Unit_Weight;
		}
		
		/// <summary>
		/// Converts each monster row into a BaseStats that carries both base values and per-level
		/// increments.
		/// </summary>
		public void SetTableDataMonster()
		{
			var Table = new ZeroFormatterLoader<Model.Monster_Base_Stats, Model.Monster_Base_StatsList>();
			var list = Table.Deserialize(eTableDataName.Monster_Base_Stats.ToString());

			for (int i = 0; i < list.Count; i++)
			{
				var d = list[i];
				BaseStats data = new BaseStats();
				
				#region 몬스터 추가
				data.Unit_Idx = (eUnitName)d.Monster_Idx;
				data.Element = (eUnitElement)d.Element;

				// _MonsterState is created before any monster-only field is assigned, since those
				// fields are written through it.
				data._MonsterState = new MonsterStats();
				data._MonsterState.Monster_Phase_Hp = d.Monster_Phase_Hp;
				data._MonsterState.Monster_Phase_Idx = d.Monster_Phase_Idx;

				data.UnitType = (eUnitType)d.Monster_Type_Idx;					//이 Idx는 몬스터/보스/중보스 중 어느 것인가?
				data.Role_Idx = (eUnitRole)d.Monster_Role_Idx;						//역할군
				data.Unit_Weight = d.Monster_Weight;				//무게 = 넉백

				data._MonsterState.Monster_Hp = d.Monster_Hp;

				data._BaseStats = new DataForm.UnitStat();

				// Base combat stats are written into the UnitStat array at each eProperty index.
				data._BaseStats._Data[(int)eProperty.P_Atk] = d.P_Atk;
				data._BaseStats._Data[(int)eProperty.P_Crit_Run_Rate] = d.P_Crit_Run_Rate;
				data._BaseStats._Data[(int)eProperty.P_Crit_Rate] = d.P_Crit_Rate_Rate;
				data._BaseStats._Data[(int)eProperty.M_Atk] = d.M_Atk;
				data._BaseStats._Data[(int)eProperty.M_Crit_Run_Rate] = d.M_Crit_Run_Rate;
				data._BaseStats._Data[(int)eProperty.M_Crit_Rate] = d.M_Crit_Rate_Rate;
				data._BaseStats._Data[(int)eProperty.P_Def] = d.P_Def;
				data._BaseStats._Data[(int)eProperty.M_Def] = d.M_Def;
				data._BaseStats._Data[(int)eProperty.P_Penetration] = d.P_Penetration;
				data._BaseStats._Data[(int)eProperty.M_Penetration] = d.M_Penetration;
				data._BaseStats._Data[(int)eProperty.P_Resist] = d.P_Resist;
				data._BaseStats._Data[(int)eProperty.M_Resist] = d.M_Resist;
				
				data._MonsterState.MaxHp_Up = d.MaxHp_Up;

				// Per-level increments use the same eProperty indices as the base values above, so
				// the two arrays line up slot by slot.
				data._MonsterState._LevelUpBaseStats[(int)eProperty.P_Atk] = d.P_Atk_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.P_Crit_Run_Rate] = d.P_Crit_Run_Rate_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.P_Crit_Rate] = d.P_Crit_Rate_Rate_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.M_Atk] = d.M_Atk_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.M_Crit_Run_Rate] = d.M_Crit_Run_Rate_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.M_Crit_Rate] = d.M_Crit_Rate_Rate_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.P_Def] = d.P_Def_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.M_Def] = d.M_Def_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.P_Penetration] = d.P_Penetration_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.M_Penetration] = d.M_Penetration_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.P_Resist] = d.P_Resist_Up;
				data._MonsterState._LevelUpBaseStats[(int)eProperty.M_Resist] = d.M_Resist_Up;
				 
				data._BaseStats._Data[(int)eProperty.AtkSpeed] = d.AtkSpeed;		//Battle Manager 계수    
				data.AtkDelay_Min = d.AtkDelay_Min;
				data.AtkDelay_Max = d.AtkDelay_Max;
				data._BaseStats._Data[(int)eProperty.MoveSpeed] = d.MoveSpeed;
				data.MoveSpeed_Rate = d.MoveSpeed_Rate;
				data._MonsterState.resource = d.resource;

				data._MonsterState.icon_resource = d.icon_resource;
				data._MonsterState.Retreat_Time = d.Retreat_Time;
				
				data.Shot_Disregard_Per = d.Shot_Disregard_Per;
				data._Def_Level = d.Monster_Def_Level;
				data.Debuff_Disregard_Per = d.Debuff_Disregard_Per;					
				data.Buff_Disregard_Per = d.Buff_Disregard_Per;

				data._MonsterState.BundleName = d.Monster_Bundle_Name;
				data.Aggro = d.Aggro;
				data._MonsterState.Phase_Skin = d.Phase_Skin;
				data.TowardLeftUnit = d.Monster_Resource_Flip;
				//이하 몬스터는 쓸모 없는 것들
				data.Power_LevelUp_Value = 0;										//몬스터는 강화하지 않음
				data.Display_Layer = 0;
				data.Hero_Move_Sound = 0;
				data.Hero_Death_Sound = 0;
				data.Hero_Jump_Sound = 0;
				data.Hero_Clear_Sound_1 = 0;
				data.Hero_Clear_Sound_2 = 0;
				data.Hero_Clear_Sound_3 = 0;
				data.Hero_Shot_Sound = 0;
				data.Hero_Select_Sound_1 = 0;
				data.Hero_Select_Sound_2 = 0;
				data.Hero_Select_Sound_3 = 0;
				data.Hero_Dash_Sound = 0;
				data.SetMonsterLocalizeString();
				// Keyed by the enum cast from Monster_Idx, so it shares the same key space as
				// heroes.
				_data.Add(data.Unit_Idx, data);
				#endregion
			}
		}


		/// <summary>
		/// Starts from the monster's skin resource name. Only in a guild boss stage, and only for a
		/// unit whose type counts as a boss, is the name changed by the running boss battle's
		/// Boss_Type. Type 1 keeps the name as is, and any other type appends "_g", so "orc"
		/// becomes "orc_g".
		/// </summary>
		public string GetMonsterResName(eUnitName unitName)
		{
			var str = GetMonsterSkinName(unitName);
			if (SingletonScene<BattleManager>.Instance.IsGuildBossStage() 
				&& Unit.AmIBoss(_data[unitName].UnitType))
			{
				var guildBossTable = GameData.GetTable<Guild_Boss_Table>()
					.GetBossByBattleIdx(QueryData._Guild._startedGuildBossBattleIdx);
				return string.Format(guildBossTable.Boss_Type == 1 ? "{0}" : "{0}_g", str);
			}

			return str;
		}


		public string GetMonsterSkinName(eUnitName unitName)
		{
			BaseStats data = null;

			// Returns null both for unknown units and for entries without monster state.
			if (!_data.TryGetValue(unitName, out data) || data._MonsterState == null)
				return null;

			return data._MonsterState.resource;
		}

		public string GetMonsterBundleName(eUnitName unitName)
		{
			BaseStats data = null;

			if (!_data.TryGetValue(unitName, out data) || data._MonsterState == null)
				return null;

			return data._MonsterState.BundleName;
		}

		public string GetMonsterIconResName(eUnitName unitName)
		{
			BaseStats data = null;

			if (!_data.TryGetValue(unitName, out data) || data._MonsterState == null)
				return null;

			return data._MonsterState.icon_resource;
		}

		public eUnitType FindUnitType(eUnitName unitName)
		{
			BaseStats data = null;

			// An unknown unit yields eUnitType.non rather than an exception.
			if (!_data.TryGetValue(unitName, out data))
				return eUnitType.non;

			return data.UnitType;
		}

		public eUnitRole UnitNameToRoleType(eUnitName unitName)
		{
			BaseStats data = null;

			if (!_data.TryGetValue(unitName, out data))
				return eUnitRole.none;

			return data.Role_Idx;
		}
	}
}
