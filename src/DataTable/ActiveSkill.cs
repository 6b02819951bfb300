/*
 * Loads the hero and monster active skill tables and turns each row into a DataForm.ActiveSkill
 * with its effects, projectiles, field objects and buffs attached. The results are grouped by unit
 * in one dictionary. Set fills it only while it is empty, and Reset clears it first to force a
 * reload. SetHero runs before SetMonster, so a unit found in both tables gets its hero skills
 * first, then its monster skills, in one list. Building a skill reads the Projectile, FieldObject
 * and Buff tables through GameData and registers sub buffs with SkillSystem.BuffManager.
 */
using DataForm;
using System.Collections.Generic;
using ZeroFormatter;

namespace DataTable
{
	public class ActiveSkill : IDataTable
	{
		/// <summary>
		/// Each unit's list holds its skills in table order. The getters return this list itself,
		/// so changes a caller makes to it show up here.
		/// </summary>
		private Dictionary<eUnitName, List<DataForm.ActiveSkill>> _data = new Dictionary<eUnitName, List<DataForm.ActiveSkill>>();

		public void Reset()
		{
			this._data.Clear();
			this.Set();
		}

		public void Set()
		{
			// Guards against a second load, which would otherwise append every skill again to the
			// existing unit lists.
			if (this._data.Count > 0)
			{
				return;
			}
			this.SetHero();
			this.SetMonster();
		}

		/// <summary>
		/// This method and SetHero are public and unguarded: called on their own after Set, they
		/// append a second copy of every skill to the unit lists.
		/// </summary>
		public void SetMonster()
		{
			ZeroFormatterLoader<Model.Monster_A_Skill_Base, Model.Monster_A_Skill_BaseList> zeroFormatterLoader = new ZeroFormatterLoader<Model.Monster_A_Skill_Base, Model.Monster_A_Skill_BaseList>();
			// The loader keeps the rows in _Tables, which the loop below reads, so the return
			// value is not needed here.
			zeroFormatterLoader.Deserialize(eTableDataName.Monster_A_Skill_Base.ToString());
			List<DataForm.ActiveSkill> list = new List<DataForm.ActiveSkill>();
			for (int i = 0; i < zeroFormatterLoader._Tables.Count; i++)
			{
				Model.Monster_A_Skill_Base model = zeroFormatterLoader._Tables[i];
				// Fields not taken from the monster row are set to zero, string.Empty or
				// ePromotion.Lower. Code that reads mana, cool time growth or open grade therefore
				// sees fixed defaults for monsters.
				DataForm.ActiveSkill activeSkill = new DataForm.ActiveSkill
				{
					_ASkill_Idx = model.Monster_A_Skill_Idx,
					_ASkill_Next_Idx = model.Monster_A_Skill_Next_Idx,
					_ASkill_Next_Type = (eNextCondition)model.Monster_ASkill_Next_Type_Idx,
					_UnitNameIdx = (eUnitName)model.Monster_Idx,
					_Atk_Type_Idx = (eAtkType)model.Atk_Type_Idx,
					_Skill_Slot_Num = (eSkillSlot)model.Skill_Slot_Num,
					_Target_Type_Idx = (eTarget)model.Target_Type_Idx,
					_Target_Condition_Type_IDX = (eTargetCondition)model.Target_Condition_Type_IDX,
					_Target_Monster_Cnt = model.Target_Monster_Cnt,
					_Target_Range_Type_Idx = (eTargetRangeType)model.Target_Range_Type_Idx,
					_Target_Range = model.Target_Range,
					_Active_CoolTime = model.Active_CoolTime,
					_Spawn_Type_Idx = (eSpawnType)model.Spawn_Type_Idx,
					_Spawn_Idx1 = model.Spawn_Idx1,
					_Spawn_Idx2 = model.Spawn_Idx2,
					_Spawn_Val = model.Spawn_Val,
					_Interacton_Type = (EnumInteractionType)model.Interaction_Type_Idx,
					_Interaction_Angle = model.Interaction_Angle,
					_Interaction_Force = model.Interaction_Force,
					_Interaction_Rate = model.Interaction_Rate,
					_Interaction_Time = model.Interaction_Time,
					_Shot_Eff = model.Shot_Eff,
					_Attack_Eff_Resource = model.Attack_Eff_Resource,
					_Sound_Idx = model.Sound_Idx,
					_Skill_Atk_Level = model.Monster_Skill_Atk_Level,
					_Skill_Def_Level = model.Monster_Skill_Def_Level,
					_Skill_Animation = model.Monster_Skill_Animation,
					_Invincible_In_Use = (eSkillImmuneType)model.Invincible_In_Use,
					_Collision_State = model.Collision_State,
					_Skill_Sound_Index = model.Monster_Skill_Sound_Idx,
					_Mass_Rate = model.Mass_Rate,
					_Hit_Ani = model.Hit_Ani,
					_AttackEvtRes = model.Attack_Event_Resource,
					_Active_CoolTimeUp = 0f,
					_A_Skill_OpenGrade_Idx = ePromotion.Lower,
					_ASkill_Base_Idx = 0,
					_Hit_Stop = 0f,
					_Enemy_Stop = 0f,
					_Hit_Success_Eff = string.Empty,
					_Target_Eff = string.Empty,
					_Acitve_Mana = 0f,
					_Mana_LevelUp_Base = 0f,
					_Active_CoolTime_Moba = 0f,
					_Active_CoolTime_LevelUp_Base_Moba = 0f,
					_Acitve_Mana_Moba = 0f,
					_Mana_LevelUp_Base_Moba = 0f
				};
				// Effects come first, then projectiles and field objects, which read the skill's
				// own index fields, and buffs last. Each step only appends to lists on the skill.
				activeSkill.SetMonsterLocalizeString();
				this.DataSetterMonsterSkillEffective(activeSkill, model);
				this.SetupProjectTileData(activeSkill);
				this.SetupFieldObjectData(activeSkill);
				this.DataSetterMonsterBuff(activeSkill, model);
				list.Add(activeSkill);
			}
			// Grouping happens only after the whole table is built, and it adds to any lists
			// SetHero already made.
			this.SetupDictionary(list);
		}

		public void SetHero()
		{
			ZeroFormatterLoader<Model.Hero_A_Skill_Base, Model.Hero_A_Skill_BaseList> zeroFormatterLoader = new ZeroFormatterLoader<Model.Hero_A_Skill_Base, Model.Hero_A_Skill_BaseList>();
			zeroFormatterLoader.Deserialize(eTableDataName.Hero_A_Skill_Base.ToString());
			List<DataForm.ActiveSkill> list = new List<DataForm.ActiveSkill>();
			// Rows are read in table order, which becomes each unit's list order.
			for (int i = 0; i < zeroFormatterLoader._Tables.Count; i++)
			{
				Model.Hero_A_Skill_Base model = zeroFormatterLoader._Tables[i];
				DataForm.ActiveSkill activeSkill = new DataForm.ActiveSkill
				{
					_ASkill_Idx = model.Hero_ASkill_Idx,
					_UnitNameIdx = (eUnitName)model.Hero_Idx,
					_Skill_Slot_Num = (eSkillSlot)model.Skill_Slot_Num,
					_UISkill_Slot_Num = (eSkillSlot)model.Skill_Slot_UI_Num,
					_SkillSpecialType = (eSkillSpecialType)model.Skill_Slot_Boder,
					_ASkill_Base_Idx = model.Hero_ASkill_Base_Idx,
					_ASkill_Next_Idx = model.Hero_ASkill_Next_Idx,
					_ASkill_Next_Type = (eNextCondition)model.Hero_ASkill_Next_Type_Idx,
					_Atk_Type_Idx = (eAtkType)model.Atk_Type_Idx,
					_Target_Type_Idx = (eTarget)model.Target_Type_Idx,
					_Target_Condition_Type_IDX = (eTargetCondition)model.Target_Condition_Type_IDX,
					_Target_Monster_Cnt = model.Target_Monster_Cnt,
					_Target_Range_Type_Idx = (eTargetRangeType)model.Target_Range_Type_Idx,
					_Target_Range = model.Target_Range,
					_Active_Type = (eActiveType)model.Active_Type_Idx,
					_Active_Type_Val = model.Active_Value,
					_Active_CoolTime = model.Active_CoolTime,
					_Active_CoolTimeUp = model.Active_CoolTime_LevelUp_Base,
					_Acitve_Mana = model.Acitve_Mana,
					_Mana_LevelUp_Base = model.Mana_LevelUp_Base,
					_Spawn_Type_Idx = (eSpawnType)model.Spawn_Type_Idx,
					_Spawn_Idx1 = model.Spawn_Idx1,
					_Spawn_Idx2 = model.Spawn_Idx2,
					_Spawn_Val = model.Spawn_Val,
					_Interacton_Type = (EnumInteractionType)model.Interaction_Type_Idx,
					_Interaction_Angle = model.Interaction_Angle,
					_Interaction_Force = model.Interaction_Force,
					_Interaction_Rate = model.Interaction_Rate,
					_Interaction_Time = model.Interaction_Time,
					_Skill_Atk_Level = model.Hero_Skill_Atk_Level,
					_Skill_Def_Level = model.Hero_Skill_Def_Level,
					_Invincible_In_Use = (eSkillImmuneType)model.Invincible_In_Use,
					_Collision_State = model.Collision_State,
					_Mass_Rate = model.Mass_Rate,
					_Attack_Cancel_Restrict_TimeRate = model.Attack_Cancel_Restrict_TimeRate,
					_CutTimeRate = model.CutTimeRate,
					_AniNextTimeRate = model.AniNextTimeRate,
					_Skill_Animation = model.Hero_Skill_Animation,
					_AttackEvtRes = model.Attack_Event_Resource,
					_Attack_Eff_Resource = model.Attack_Eff_Resource,
					_Shot_Eff = model.Shot_Eff,
					_Hit_Success_Eff = model.Hit_Success_Eff,
					_Target_Eff = model.Target_Eff,
					_Hit_Ani = model.Hit_Ani,
					_Hit_Stop = model.Hit_Stop,
					_Enemy_Stop = model.Enemy_Stop,
					_Sound_Idx = model.Sound_Idx,
					_Skill_Sound_Index = model.Hero_Skill_Sound_Idx,
					_Icon_Resource = model.Icon_Resource,
					_A_Skill_Name_Idx = model.A_Skill_Name_Idx,
					_A_Skill_Info_Idx = model.A_Skill_Info_Idx,
					_A_Skill_OpenGrade_Idx = (ePromotion)model.A_Skill_OpenGrade_Idx,
					_Active_CoolTime_Moba = model.Active_CoolTime_Moba,
					_Active_CoolTime_LevelUp_Base_Moba = model.Active_CoolTime_LevelUp_Base_Moba,
					_Acitve_Mana_Moba = model.Acitve_Mana_Moba,
					_Mana_LevelUp_Base_Moba = model.Mana_LevelUp_Base_Moba
				};
				// Same step order as for monsters, but using the hero effect and buff setters, so
				// only heroes can mark a pre-buff.
				activeSkill.SetHeroLocalizeString();
				this.DataSetterHeroSkillEffective(activeSkill, model);
				this.SetupProjectTileData(activeSkill);
				this.SetupFieldObjectData(activeSkill);
				this.DataSetterHeroBuff(activeSkill, model);
				list.Add(activeSkill);
			}
			this.SetupDictionary(list);
		}

		/// <summary>
		/// Returns null, not an empty list, for a unit with no skills.
		/// </summary>
		public List<DataForm.ActiveSkill> GetDataList(eUnitName unitName)
		{
			if (!this._data.ContainsKey(unitName))
			{
				return null;
			}
			return this._data[unitName];
		}

		public DataForm.ActiveSkill GetData(eUnitName unitName, eSkillSlot slotNum)
		{
			if (!this._data.ContainsKey(unitName))
			{
				return null;
			}
			// List.Find returns the first skill in table order with this slot, or null. Later
			// skills that share the slot are not reachable here.
			return this._data[unitName].Find((DataForm.ActiveSkill obj) => obj._Skill_Slot_Num == slotNum);
		}

		public DataForm.ActiveSkill GetData(eUnitName unitName, int skillIdx)
		{
			if (!this._data.ContainsKey(unitName))
			{
				return null;
			}
			// Also returns null when the unit exists but none of its skills has this index.
			return this._data[unitName].Find((DataForm.ActiveSkill obj) => obj._ASkill_Idx == skillIdx);
		}

		/// <summary>
		/// Each of the three effect slots is added only when its type index is non-zero, so the
		/// list holds zero to three effects in slot order. A zero slot between two filled ones is
		/// simply skipped.
		/// </summary>
		private void DataSetterHeroSkillEffective(DataForm.ActiveSkill activeSkillData, Model.Hero_A_Skill_Base model)
		{
			if (model.A_Skill_Type_Idx_1 != 0)
			{
				DataForm.SkillEffective skillEffective = new DataForm.SkillEffective();
				skillEffective.A_Skill_Type_Idx = (eSkillEffectiveType)model.A_Skill_Type_Idx_1;
				skillEffective.A_Skill_Val = model.A_Skill_Val_1;
				skillEffective.A_Skill_LevelUp_Base = model.A_Skill_LevelUp_Base_1;
				skillEffective.A_Skill_Val_Type_Idx = (eMathType)model.A_Skill_Val_Type_Idx_1;
				skillEffective.A_Skill_Val_Moba = model.A_Skill_Val_1_Moba;
				skillEffective.A_Skill_LevelUp_Base_Moba = model.A_Skill_LevelUp_Base_1_Moba;
				activeSkillData._effectiveList.Add(skillEffective);
			}
			if (model.A_Skill_Type_Idx_2 != 0)
			{
				DataForm.SkillEffective skillEffective2 = new DataForm.SkillEffective();
				skillEffective2.A_Skill_Type_Idx = (eSkillEffectiveType)model.A_Skill_Type_Idx_2;
				skillEffective2.A_Skill_Val = model.A_Skill_Val_2;
				skillEffective2.A_Skill_LevelUp_Base = model.A_Skill_LevelUp_Base_2;
				skillEffective2.A_Skill_Val_Type_Idx = (eMathType)model.A_Skill_Val_Type_Idx_2;
				skillEffective2.A_Skill_Val_Moba = model.A_Skill_Val_2;
				skillEffective2.A_Skill_LevelUp_Base_Moba = model.A_Skill_LevelUp_Base_2;
				activeSkillData._effectiveList.Add(skillEffective2);
			}
			if (model.A_Skill_Type_Idx_3 != 0)
			{
				DataForm.SkillEffective skillEffective3 = new DataForm.SkillEffective();
				skillEffective3.A_Skill_Type_Idx = (eSkillEffectiveType)model.A_Skill_Type_Idx_3;
				skillEffective3.A_Skill_Val = model.A_Skill_Val_3;
				skillEffective3.A_Skill_LevelUp_Base = model.A_Skill_LevelUp_Base_3;
				skillEffective3.A_Skill_Val_Type_Idx = (eMathType)model.A_Skill_Val_Type_Idx_3;
				skillEffective3.A_Skill_Val_Moba = model.A_Skill_Val_3;
				skillEffective3.A_Skill_LevelUp_Base_Moba = model.A_Skill_LevelUp_Base_3;
				activeSkillData._effectiveList.Add(skillEffective3);
			}
		}

		/// <summary>
		/// Same slot rules as the hero version. For every slot, the Moba fields receive the regular
		/// value and level-up base.
		/// </summary>
		private void DataSetterMonsterSkillEffective(DataForm.ActiveSkill activeSkillData, Model.Monster_A_Skill_Base model)
		{
			if (model.A_Skill_Type_Idx_1 != 0)
			{
				DataForm.SkillEffective skillEffective = new DataForm.SkillEffective();
				skillEffective.A_Skill_Type_Idx = (eSkillEffectiveType)model.A_Skill_Type_Idx_1;
				skillEffective.A_Skill_Val = model.A_Skill_Val_1;
				skillEffective.A_Skill_LevelUp_Base = model.A_Skill_LevelUp_Base_1;
				skillEffective.A_Skill_Val_Type_Idx = (eMathType)model.A_Skill_Val_Type_Idx_1;
				skillEffective.A_Skill_Val_Moba = model.A_Skill_Val_1;
				skillEffective.A_Skill_LevelUp_Base_Moba = model.A_Skill_LevelUp_Base_1;
				activeSkillData._effectiveList.Add(skillEffective);
			}
			if (model.A_Skill_Type_Idx_2 != 0)
			{
				DataForm.SkillEffective skillEffective2 = new DataForm.SkillEffective();
				skillEffective2.A_Skill_Type_Idx = (eSkillEffectiveType)model.A_Skill_Type_Idx_2;
				skillEffective2.A_Skill_Val = model.A_Skill_Val_2;
				skillEffective2.A_Skill_LevelUp_Base = model.A_Skill_LevelUp_Base_2;
				skillEffective2.A_Skill_Val_Type_Idx = (eMathType)model.A_Skill_Val_Type_Idx_2;
				skillEffective2.A_Skill_Val_Moba = model.A_Skill_Val_2;
				skillEffective2.A_Skill_LevelUp_Base_Moba = model.A_Skill_LevelUp_Base_2;
				activeSkillData._effectiveList.Add(skillEffective2);
			}
			if (model.A_Skill_Type_Idx_3 != 0)
			{
				DataForm.SkillEffective skillEffective3 = new DataForm.SkillEffective();
				skillEffective3.A_Skill_Type_Idx = (eSkillEffectiveType)model.A_Skill_Type_Idx_3;
				skillEffective3.A_Skill_Val = model.A_Skill_Val_3;
				skillEffective3.A_Skill_LevelUp_Base = model.A_Skill_LevelUp_Base_3;
				skillEffective3.A_Skill_Val_Type_Idx = (eMathType)model.A_Skill_Val_Type_Idx_3;
				skillEffective3.A_Skill_Val_Moba = model.A_Skill_Val_3;
				skillEffective3.A_Skill_LevelUp_Base_Moba = model.A_Skill_LevelUp_Base_3;
				activeSkillData._effectiveList.Add(skillEffective3);
			}
		}

		/// <summary>
		/// Index 0 means no projectile. With a second index above the first, every index in between
		/// is looked up, inclusive: 301 and 303 try 301, 302 and 303. Otherwise the first index
		/// alone is added, without the Projectile_Idx check.
		/// </summary>
		private void SetupProjectTileData(DataForm.ActiveSkill activeSkillData)
		{
			int projectileIdx = activeSkillData._ProjectileIdx;
			if (projectileIdx == 0)
			{
				return;
			}
			int projectileSecondIdx = activeSkillData._ProjectileSecondIdx;
			if (projectileSecondIdx > projectileIdx)
			{
				for (int i = projectileIdx; i <= projectileSecondIdx; i++)
				{
					DataForm.Projectile data = GameData.GetTable<DataTable.Projectile>().GetData(i);
					// Gaps in the range are allowed: an index whose entry has Projectile_Idx 0 is
					// skipped rather than added.
					if (data.Projectile_Idx != 0)
					{
						activeSkillData._projectileDataList.Add(data);
					}
				}
				return;
			}
			DataForm.Projectile data2 = GameData.GetTable<DataTable.Projectile>().GetData(projectileIdx);
			activeSkillData._projectileDataList.Add(data2);
		}

		private void SetupFieldObjectData(DataForm.ActiveSkill activeSkillData)
		{
			int fieldObjectIdx = activeSkillData._FieldObjectIdx;
			if (fieldObjectIdx == 0)
			{
				return;
			}
			int fieldObjectSecondIdx = activeSkillData._FieldObjectSecondIdx;
			// Fetched once before the loop, unlike the projectile lookup, which calls
			// GameData.GetTable on each pass.
			DataTable.FieldObject table = GameData.GetTable<DataTable.FieldObject>();
			if (fieldObjectSecondIdx > fieldObjectIdx)
			{
				// Field object ranges step by 100, not 1. A first index of 1000 and a second of
				// 1250 try 1000, 1100 and 1200; 1250 itself is never read, because 1300 passes the
				// bound.
				for (int i = fieldObjectIdx; i <= fieldObjectSecondIdx; i += 100)
				{
					DataForm.FieldObject data = table.GetData(i);
					if (data.Object_Id != 0)
					{
						activeSkillData._fieldObjectDataList.Add(data);
					}
				}
				return;
			}
			// With no range, or a second index not above the first, only the first index is added,
			// with no Object_Id check.
			DataForm.FieldObject data2 = table.GetData(fieldObjectIdx);
			activeSkillData._fieldObjectDataList.Add(data2);
		}

		/// <summary>
		/// Only slot 1 carries a sub buff, and monster buffs are never flagged as pre-buffs.
		/// </summary>
		private void DataSetterMonsterBuff(DataForm.ActiveSkill activeSkillData, Model.Monster_A_Skill_Base o)
		{
			this.AddBuff(activeSkillData, o.A_Skill_Buff_Type_Idx_1, o.A_Skill_Buff_Level_Base_1, false, o.Sub_Buff_Idx, o.Sub_Buff_Level_Base);
			this.AddBuff(activeSkillData, o.A_Skill_Buff_Type_Idx_2, o.A_Skill_Buff_Level_Base_2, false, 0, 0);
			this.AddBuff(activeSkillData, o.A_Skill_Buff_Type_Idx_3, o.A_Skill_Buff_Level_Base_3, false, 0, 0);
		}

		private void DataSetterHeroBuff(DataForm.ActiveSkill activeSkillData, Model.Hero_A_Skill_Base o)
		{
			// The pre-buff flag is set only for slot 1, and only when A_Skill_Buff_Pre_1 is
			// exactly 1.
			this.AddBuff(activeSkillData, o.A_Skill_Buff_Type_Idx_1, o.A_Skill_Buff_Level_Base_1, o.A_Skill_Buff_Pre_1 == 1, o.Sub_Buff_Idx, o.Sub_Buff_Level_Base);
			this.AddBuff(activeSkillData, o.A_Skill_Buff_Type_Idx_2, o.A_Skill_Buff_Level_Base_2, false, 0, 0);
			this.AddBuff(activeSkillData, o.A_Skill_Buff_Type_Idx_3, o.A_Skill_Buff_Level_Base_3, false, 0, 0);
		}

		/// <summary>
		/// Skips non-positive ids and ids the Buff table returns null for, so such a slot adds
		/// nothing and does not throw. The buff id, level and pre-buff flag are recorded on the
		/// skill. A sub buff instead goes to SkillSystem.BuffManager, keyed by the parent buff id
		/// rather than by the skill.
		/// </summary>
		private void AddBuff(DataForm.ActiveSkill activeSkillData, int id, int level, bool preBuff = false, int subID = 0, int subLevel = 0)
		{
			if (id <= 0)
			{
				return;
			}
			DataForm.Buff data = GameData.GetTable<Buff>().GetData(id);
			if (data == null)
			{
				return;
			}
			activeSkillData.AddBuffInfo(id, level, preBuff);
			if (subID > 0)
			{
				SkillSystem.BuffManager.AddSubBuffInfo(id, subID, subLevel);
			}
		}

		/// <summary>
		/// Appends each skill to its unit's list, creating the list the first time the unit is
		/// seen, so table order is kept within a unit. For example, units A, B, A yield A with the
		/// first and third skills and B with the second.
		/// </summary>
		private void SetupDictionary(List<DataForm.ActiveSkill> dataList)
		{
			List<DataForm.ActiveSkill> list = null;
			for (int i = 0; i < dataList.Count; i++)
			{
				DataForm.ActiveSkill activeSkill = dataList[i];
				eUnitName unitNameIdx = activeSkill._UnitNameIdx;
				if (!this._data.TryGetValue(unitNameIdx, out list))
				{
					list = new List<DataForm.ActiveSkill>();
					list.Add(activeSkill);
					this._data.Add(unitNameIdx, list);
				}
				else
				{
					list.Add(activeSkill);
				}
			}
		}
	}
}
