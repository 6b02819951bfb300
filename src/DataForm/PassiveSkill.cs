/*
 * Describes a hero passive skill and its effect entries. SetPassiveValue turns the three numbered
 * effect column sets of a table model into PassiveSkillEffective objects. SetLocalizeString fills
 * the name and description from string tables keyed by Hero_PSkill_Idx. Clone returns a copy with
 * a new effect list whose entries are cloned one by one, so the copy and the original do not share
 * effect objects.
 */
using System.Collections.Generic;

namespace DataForm
{
	public class PassiveSkill : System.ICloneable
	{
		public int Hero_PSkill_Idx { get; set; }

		public eUnitName Hero_Idx { get; set; }
		public eSkillSlot Skill_Slot_Num { get; set; }
		public ePromotion P_Skill_OpenGrade_Idx { get; set; }
		public string Icon_Resource { get; set; }

		public string P_Skill_Name { get; set; }
		public string P_Skill_Exlplain { get; set; }

		public float P_Skill_Val_1 { get; set; }
		public float P_Skill_LevelUp_Base_1 { get; set; }

		public float ActivePersent;
		public float Power_Value;
		/// <summary>
		/// Null until SetPassiveValue runs; Clone enumerates this list, so calling Clone before
		/// that throws.
		/// </summary>
		public List<PassiveSkillEffective> _EffectiveList;

		public ePassiveSkillRunTerm _RunTerm;


		/// <summary>
		/// Always appends exactly three entries, one per column set, even when a column is empty.
		/// Integer columns are cast straight to their enums. Only the first entry takes its
		/// cooldown from the model, and the other two get 0.
		/// </summary>
		public void SetPassiveValue(Model.Hero_P_Skill_Base model)
		{
			_EffectiveList = new List<PassiveSkillEffective>();

			AddEffectiveListData((eActionType)model.P_Skill_Type_Idx_1, model.P_Skill_Idx_1, (ePassiveSkillEffType)model.P_Skill_Eff_Idx_1, model.P_Skill_Val_1, model.P_Skill_LevelUp_Base_1, (eMathType)model.P_Skill_Val_Type_Idx_1, model.Skill_CoolTime_1);
			AddEffectiveListData((eActionType)model.P_Skill_Type_Idx_2, model.P_Skill_Idx_2, (ePassiveSkillEffType)model.P_Skill_Eff_Idx_2, model.P_Skill_Val_2, model.P_Skill_LevelUp_Base_2, (eMathType)model.P_Skill_Val_Type_Idx_2, 0);
			AddEffectiveListData((eActionType)model.P_Skill_Type_Idx_3, model.P_Skill_Idx_3, (ePassiveSkillEffType)model.P_Skill_Eff_Idx_3, model.P_Skill_Val_3, model.P_Skill_LevelUp_Base_3, (eMathType)model.P_Skill_Val_Type_Idx_3, 0);
		}

		/// <summary>
		/// Copies the arguments into a new effect object and appends it, so _EffectiveList must
		/// already exist, as SetPassiveValue ensures.
		/// </summary>
		private void AddEffectiveListData(eActionType P_Skill_Type_Idx, int P_Skill_Idx, ePassiveSkillEffType P_Skill_Eff_Idx, float P_Skill_Val, float P_Skill_LevelUp_Base, eMathType P_Skill_Val_Type_Idx, float P_Skill_CoolTime)
		{
			PassiveSkillEffective data = new PassiveSkillEffective();
			data.P_Skill_Type_Idx = P_Skill_Type_Idx;
			data.P_Skill_Idx = P_Skill_Idx;
			data.P_Skill_Eff_Idx = P_Skill_Eff_Idx;
			data.P_Skill_Val = P_Skill_Val;
			data.P_Skill_LevelUp_Base = P_Skill_LevelUp_Base;
			data.P_Skill_Val_Type_Idx = P_Skill_Val_Type_Idx;
			data.P_Skill_CoolTime = P_Skill_CoolTime;

			_EffectiveList.Add(data);
		}
		/// <summary>
		/// Effects are cloned rather than shared, so changing an effect value on the copy does not
		/// reach the original.
		/// </summary>
		public object Clone()
		{
			PassiveSkill nRet = new PassiveSkill();

			nRet.Hero_PSkill_Idx = Hero_PSkill_Idx;
			nRet.Hero_Idx = Hero_Idx;
			nRet.Skill_Slot_Num = Skill_Slot_Num;
			nRet.P_Skill_OpenGrade_Idx = P_Skill_OpenGrade_Idx;
			nRet.P_Skill_Name = P_Skill_Name;
			nRet.Icon_Resource = Icon_Resource;
			nRet.P_Skill_Exlplain = P_Skill_Exlplain;


			nRet.ActivePersent = ActivePersent;
			nRet.Power_Value = Power_Value;

			var copy = nRet;
			copy._EffectiveList = new List<PassiveSkillEffective>();
			_EffectiveList.ForEach(obj =>
			{
				copy._EffectiveList.Add(obj.Clone() as PassiveSkillEffective);
			});

			return copy;
		}

		public void SetLocalizeString()
		{
			P_Skill_Name = DataString._BaseString.GetString(eStringTableName.String_Hero_P_SkillTitle, Hero_PSkill_Idx);
			P_Skill_Exlplain = DataString._BaseString.GetString(eStringTableName.String_Hero_P_SkillDec, Hero_PSkill_Idx);
		}


	}

	/// <summary>
	/// One effect of a passive skill: action type, effect type, a value with its level-up base, the
	/// math type applied to that value, and a cooldown.
	/// </summary>
	public class PassiveSkillEffective : System.ICloneable
	{
		public eActionType P_Skill_Type_Idx { get; set; }
		public int P_Skill_Idx { get; set; }
		public ePassiveSkillEffType P_Skill_Eff_Idx { get; set; }
		public float P_Skill_Val { get; set; }
		public float P_Skill_LevelUp_Base { get; set; }
		public eMathType P_Skill_Val_Type_Idx { get; set; }
		public float P_Skill_CoolTime { get; set; }


		/// <summary>
		/// All seven properties are enums or numbers, so this member-by-member copy does not depend
		/// on the source afterwards.
		/// </summary>
		public object Clone()
		{
			PassiveSkillEffective nRet;
			var sprit = new PassiveSkillEffective();
			sprit.P_Skill_Type_Idx = P_Skill_Type_Idx;
			sprit.P_Skill_Idx = P_Skill_Idx;
			sprit.P_Skill_Eff_Idx = P_Skill_Eff_Idx;
			sprit.P_Skill_CoolTime = P_Skill_CoolTime;
			sprit.P_Skill_Val = P_Skill_Val;
			sprit.P_Skill_LevelUp_Base = P_Skill_LevelUp_Base;
			sprit.P_Skill_Val_Type_Idx = P_Skill_Val_Type_Idx;
			nRet = sprit;

			return nRet;
		}
	}
}
