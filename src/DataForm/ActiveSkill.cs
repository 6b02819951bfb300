/*
 * Holds one active skill's table data and works out a few values from it. The spawn accessors read
 * the shared _Spawn_Type_Idx and return _Spawn_Idx1 or _Spawn_Idx2 only when the type matches;
 * otherwise they return 0. Cooldown and mana values can be set from outside but are read only
 * through the GetBase methods, which return the Moba set or the regular set depending on a flag.
 * AddBuffInfo fills _buffInfoList and _preMyBuffDic together, and IsPreMyBuff reads the dictionary
 * back. Clone builds a separate copy, except for the projectile and field-object lists, which the
 * copy shares with the original.
 */
using System;
using System.Collections.Generic;

namespace DataForm
{
	public class ActiveSkill : ICloneable
	{
		public int _ASkill_Idx
		{
			get; set;
		}

		public int _ASkill_Base_Idx
		{
			get; set;
		}
		
		public int _ASkill_Next_Idx
		{
			get; set;
		}

		public eNextCondition _ASkill_Next_Type
		{
			get; set;
		}

		public eUnitName _UnitNameIdx
		{
			get; set;
		}

		public string _SkillTitle
		{
			get; set;
		}

		public string _SkillDec
		{
			get; set;
		}

		public int _Skill_Atk_Level
		{
			get; set;
		}
		
		public int _Skill_Def_Level
		{
			get; set;
		}
		
		public string _Skill_Animation
		{
			get; set;
		}

		public eSkillImmuneType _Invincible_In_Use
		{
			get; set;
		}

		public int _Collision_State
		{
			get; set;
		}

		public eAtkType _Atk_Type_Idx
		{
			get; set;
		}

		public eSkillSlot _Skill_Slot_Num
		{
			get; set;
		}
		
		public eSkillSlot _UISkill_Slot_Num
		{
			get; set;
		}

		public eSkillSpecialType _SkillSpecialType
		{
			get; set;
		}

		public ePromotion _A_Skill_OpenGrade_Idx
		{
			get; set;
		}
		
		public eTarget _Target_Type_Idx
		{
			get; set;
		}

		public eTargetCondition _Target_Condition_Type_IDX
		{
			get; set;
		}

		public eTargetRangeType _Target_Range_Type_Idx
		{
			get; set;
		}

		public float _Target_Range
		{
			get; set;
		}

		/// <summary>
		/// These properties have a public set and a private get, so outside code can assign them
		/// but can read them only through GetBaseCoolTime and its sibling methods. The other three
		/// cost values below and their four Moba counterparts follow the same pattern.
		/// </summary>
		public float _Active_CoolTime
		{
			private get; set;
		}

		public float _Active_CoolTimeUp
		{
			private get; set;
		}

		public float _Acitve_Mana
		{
			private get; set;
		}

		public float _Mana_LevelUp_Base
		{
			private get; set;
		}

		public eSpawnType _Spawn_Type_Idx
		{
			get; set;
		}

		public int _Spawn_Idx1
		{
			get; set;
		}

		public int _Spawn_Idx2
		{
			get; set;
		}

		public int _Spawn_Val
		{
			get; set;
		}

		/// <summary>
		/// This is nonzero only while _Spawn_Type_Idx is Projectile. Because 0 also means "none", a
		/// real index of 0 can't be told apart from having no projectile.
		/// </summary>
		public int _ProjectileIdx
		{
			get { return GetSpawnIdx(eSpawnType.Projectile); }
		}

		public int _ProjectileSecondIdx
		{
			get { return GetSecondSpawnIdx(eSpawnType.Projectile); }
		}

		public int _FieldObjectIdx
		{
			get
			{
				// FieldObject is checked first, then FieldObjectRandom. Both read _Spawn_Idx1, and
				// only one spawn type can be stored, so at most one call can be nonzero. For
				// example, with type FieldObjectRandom and _Spawn_Idx1 = 30, the first call gives
				// 0 and the fallback gives 30.
				int idx = GetSpawnIdx(eSpawnType.FieldObject);
				return idx != 0 ? idx : GetSpawnIdx(eSpawnType.FieldObjectRandom);
			}
		}

		public int _FieldObjectSecondIdx
		{
			get
			{
				int idx = GetSecondSpawnIdx(eSpawnType.FieldObject);
				return idx != 0 ? idx : GetSecondSpawnIdx(eSpawnType.FieldObjectRandom);
			}
		}

		public int _SummonIdx
		{
			get { return GetSpawnIdx(eSpawnType.Summon); }
		}

		public int _SummonSecondIdx
		{
			get { return GetSecondSpawnIdx(eSpawnType.Summon); }
		}

		/// <summary>
		/// This is the shared gate for the first-index accessors: it returns _Spawn_Idx1 only when
		/// the stored spawn type equals the requested one. For example, type Summon with
		/// _Spawn_Idx1 = 12 gives _SummonIdx 12 and _ProjectileIdx 0.
		/// </summary>
		private int GetSpawnIdx( eSpawnType type )
		{
			if ( _Spawn_Type_Idx != type )
				return 0;
			
			return _Spawn_Idx1;
		}
	
		private int GetSecondSpawnIdx( eSpawnType type )
		{
			if ( _Spawn_Type_Idx != type )
				return 0;
			
			return _Spawn_Idx2;
		}

		public EnumInteractionType _Interacton_Type
		{
			get; set;
		}

		public float _Interaction_Rate
		{
			get; set;
		}

		public float _Interaction_Force
		{
			get; set;
		}

		public float _Interaction_Angle
		{
			get; set;
		}

		public float _Interaction_Time
		{
			get; set;
		}

		public string _Shot_Eff
		{
			get; set;
		}

		public string _Icon_Resource
		{
			get; set;
		}

		public string _Attack_Eff_Resource
		{
			get; set;
		}

		public int _Sound_Idx
		{
			get; set;
		}

		public int _A_Skill_Name_Idx
		{
			get; set;
		}

		public int _A_Skill_Info_Idx
		{
			get; set;
		}

		public int _Target_Monster_Cnt
		{
			get; set;
		}

		public int _Skill_Sound_Index
		{
			get;set;
		}

		public float _Mass_Rate
		{
			get; set;
		}

		public float _Attack_Cancel_Restrict_TimeRate
		{
			get; set;
		}

		public float _CutTimeRate
		{
			get; set;
		}

		public float _AniNextTimeRate 
		{
			get; set;
		}
		
		public float _Hit_Stop
		{
			get; set;
		}

		public float _Enemy_Stop
		{
			get; set;
		}

		public string _Hit_Ani
		{
			get; set;
		}
		
		public string _Hit_Success_Eff
		{
			get; set;
		}
		
		public string _Target_Eff
		{
			get; set;
		}

		public string _AttackEvtRes
		{
			get; set;
		}

		public eActiveType _Active_Type
		{
			get; set;
		}
		
		public int _Active_Type_Val
		{
			get; set;
		}

		public List<SkillEffective> _effectiveList = new List<SkillEffective>();
		public List<BuffInfo> _buffInfoList = new List<BuffInfo>();
		/// <summary>
		/// AddBuffInfo fills this dictionary alongside _buffInfoList. It holds one flag per buff
		/// id, even when the list has several entries for that id.
		/// </summary>
		public Dictionary<int, bool> _preMyBuffDic = new Dictionary<int, bool>();
		public List<Projectile> _projectileDataList = new List<Projectile>();
		public List<FieldObject> _fieldObjectDataList = new List<FieldObject>();

		public float _Active_CoolTime_Moba
		{
			private get; set;
		}

		public float _Active_CoolTime_LevelUp_Base_Moba
		{
			private get; set;
		}

		public float _Acitve_Mana_Moba
		{
			private get; set;
		}

		public float _Mana_LevelUp_Base_Moba
		{
			private get; set;
		}

		/// <summary>
		/// Field-by-field copy. _UISkill_Slot_Num, _SkillSpecialType and _Collision_State are not
		/// copied, so the clone keeps their defaults.
		/// </summary>
		public object Clone()
		{
			ActiveSkill copy = new ActiveSkill();

			copy._ASkill_Idx = _ASkill_Idx;
			copy._ASkill_Base_Idx = _ASkill_Base_Idx;
			copy._ASkill_Next_Idx = _ASkill_Next_Idx;
			copy._ASkill_Next_Type = _ASkill_Next_Type;
		
			copy._UnitNameIdx = _UnitNameIdx;
			copy._Atk_Type_Idx = _Atk_Type_Idx;
			copy._Skill_Slot_Num = _Skill_Slot_Num;
			copy._A_Skill_OpenGrade_Idx = _A_Skill_OpenGrade_Idx;

			copy._Target_Type_Idx = _Target_Type_Idx;
			copy._Target_Condition_Type_IDX = _Target_Condition_Type_IDX;
			copy._Target_Monster_Cnt = _Target_Monster_Cnt;
			copy._Target_Range_Type_Idx = _Target_Range_Type_Idx;
			copy._Target_Range = _Target_Range;

			copy._Active_CoolTime = _Active_CoolTime;
			copy._Active_CoolTimeUp = _Active_CoolTimeUp;

			copy._Acitve_Mana = _Acitve_Mana;
			copy._Mana_LevelUp_Base = _Mana_LevelUp_Base;

			copy._Spawn_Type_Idx = _Spawn_Type_Idx;
			copy._Spawn_Idx1 = _Spawn_Idx1;
			copy._Spawn_Idx2 = _Spawn_Idx2;
			copy._Spawn_Val = _Spawn_Val;

			copy._A_Skill_Name_Idx = _A_Skill_Name_Idx;
			copy._A_Skill_Info_Idx = _A_Skill_Info_Idx;

			// Each SkillEffective is cloned, so changing the copy's effect entries does not touch
			// this skill's entries.
			copy._effectiveList = new List<SkillEffective>();
			_effectiveList.ForEach(obj => copy._effectiveList.Add((SkillEffective)obj.Clone()));

			copy._buffInfoList = new List<BuffInfo>();
			_buffInfoList.ForEach(obj => copy._buffInfoList.Add(obj.Clone()));
			// This is a new dictionary with the same entries, and its values are bool, so the
			// copy's flags change independently.
			copy._preMyBuffDic = new Dictionary<int, bool>(_preMyBuffDic);

			// These two lists are shared, not copied: adding or removing an entry through either
			// skill changes the list for both.
			copy._projectileDataList = _projectileDataList;
			copy._fieldObjectDataList = _fieldObjectDataList;

			copy._Interacton_Type = _Interacton_Type;
			copy._Interaction_Rate = _Interaction_Rate;
			copy._Interaction_Force = _Interaction_Force;
			copy._Interaction_Angle = _Interaction_Angle;
			copy._Interaction_Time = _Interaction_Time;

			copy._Attack_Eff_Resource = _Attack_Eff_Resource;
			copy._Shot_Eff = _Shot_Eff;
			copy._Icon_Resource = _Icon_Resource;
			copy._Sound_Idx = _Sound_Idx;

			copy._Skill_Atk_Level = _Skill_Atk_Level;
			copy._Skill_Def_Level = _Skill_Def_Level;

			copy._Skill_Animation = _Skill_Animation;
			copy._Invincible_In_Use = _Invincible_In_Use;

			copy._SkillTitle = _SkillTitle;
			copy._SkillDec = _SkillDec;

			copy._Skill_Sound_Index = _Skill_Sound_Index;
			copy._Mass_Rate = _Mass_Rate;
			copy._Attack_Cancel_Restrict_TimeRate = _Attack_Cancel_Restrict_TimeRate;
			copy._CutTimeRate = _CutTimeRate;
			copy._AniNextTimeRate = _AniNextTimeRate;
			copy._Hit_Stop = _Hit_Stop;
			copy._Enemy_Stop = _Enemy_Stop;
			copy._Hit_Ani 	= _Hit_Ani;
			copy._Hit_Success_Eff = _Hit_Success_Eff;
			copy._Target_Eff = _Target_Eff;

			copy._Active_Type = _Active_Type;
			copy._Active_Type_Val = _Active_Type_Val;
			copy._AttackEvtRes = _AttackEvtRes;

			copy._Active_CoolTime_Moba = _Active_CoolTime_Moba;
			copy._Active_CoolTime_LevelUp_Base_Moba = _Active_CoolTime_LevelUp_Base_Moba;
			copy._Acitve_Mana_Moba = _Acitve_Mana_Moba;
			copy._Mana_LevelUp_Base_Moba = _Mana_LevelUp_Base_Moba;
			return copy;
		}

		/// <summary>
		/// 히어로의 영웅 스킬의 로컬라이징스트링을 세팅합니다.
		/// </summary>
		public void SetHeroLocalizeString()
		{
			// Both strings are looked up by _ASkill_Idx, so that property must be set before this
			// call.
			this._SkillTitle = DataString._BaseString.GetString(eStringTableName.String_Hero_SkillTitle, this._ASkill_Idx);
			this._SkillDec = DataString._BaseString.GetString(eStringTableName.String_Hero_SkillDec, this._ASkill_Idx);
		}

		/// <summary>
		/// 몬스터의 영웅 스킬의 로컬라이징스트링을 세팅합니다.
		/// </summary>
		public void SetMonsterLocalizeString()
		{
			this._SkillTitle = DataString._BaseString.GetString(eStringTableName.String_Monster_SkillTitle, _ASkill_Idx);
			// Monster skills get a title only. The description is set to an empty string,
			// overwriting any earlier value.
			this._SkillDec = string.Empty;
		}

		/// <summary>
		/// 버프 정보를 추가합니다.
		/// </summary>
		/// <param name="buffID">버프 ID.</param>
		/// <param name="buffLevel">버프 레벨.</param>
		/// <param name="preMybuff">출처 유무.</param>
		public void AddBuffInfo(int buffID, int buffLevel, bool preMybuff)
		{
			// The list accepts repeated ids, but the dictionary keeps the first preMybuff given
			// for an id. For example, AddBuffInfo(5, 1, true) followed by AddBuffInfo(5, 2, false)
			// leaves two list entries, and IsPreMyBuff(5) is still true.
			BuffInfo info = new BuffInfo(buffID, buffLevel);
			_buffInfoList.Add(info);

			if (_preMyBuffDic.ContainsKey(buffID) == false)
			{
				_preMyBuffDic.Add(buffID, preMybuff);
			}
		}

		public bool IsPreMyBuff(int buffID)
		{
			// This returns false for an id that was never added, and also for one added with
			// preMybuff false.
			return _preMyBuffDic.ContainsKey(buffID) && _preMyBuffDic[buffID] == true;
		}

		public bool IsNormalOrJumpAttack()
		{
			// This is true only for the jump and normal attack types; every other eAtkType gives
			// false.
			return (_Atk_Type_Idx == eAtkType.jump || _Atk_Type_Idx == eAtkType.normal);
		}

		public float GetBaseCoolTime( bool isMoba = false )
		{
			// isMoba defaults to false, so a caller that passes nothing gets the regular value.
			// The other three GetBase methods make the same choice.
			return isMoba ? _Active_CoolTime_Moba : _Active_CoolTime;
		}

		public float GetBaseUpCoolTime( bool isMoba = false )
		{
			return isMoba ? _Active_CoolTime_LevelUp_Base_Moba : _Active_CoolTimeUp;
		}

		public float GetBaseMana( bool isMoba = false )
		{
			return isMoba ? _Acitve_Mana_Moba : _Acitve_Mana;
		}

		public float GetBaseUpMana( bool isMoba = false )
		{
			return isMoba ? _Mana_LevelUp_Base_Moba : _Mana_LevelUp_Base;
		}
	}
}
