/*
 * Turns a passive-skill data row into a leveled skill whose effects change active skills and
 * buffs, or feed the low-HP trigger. Construction and SetupLevel rebuild the list of leveled
 * effects and, for hp_low passives, attach a PassiveLowHp watcher to the owner. Passives with the
 * always run term are pushed out through the two ApplyEffectiveAlways overloads: one works over a
 * whole active-skill list, the other on a single skill. Each effect is routed first by its action
 * type and then by its effect type. Every change adds the amount returned by
 * StatMath.CalcMathTypeValue to the current value.
 */
using DataForm;
using SkillSystem;
using System.Collections.Generic;
using UnityEngine;

namespace SkillSystem
{
    public class PassiveSkill : Skill
    {
        public DataForm.PassiveSkill _Data { get; private set; }
        public List<PassiveEffective> _EffectiveList { get; private set; }

        public PassiveSkill(Unit owner, DataForm.PassiveSkill data, bool isOpen, int level = 0)
        {
            Setup(owner, data, isOpen, level);
        }

        private void Setup(Unit owner, DataForm.PassiveSkill data, bool isOpen, int level = 0)
        {
            Init(owner, level, eSkilClass.passive, isOpen);
            // Init has already stored the level, but _Data must be assigned before SetupLevel,
            // because SetupLevel reads it to build the effects and the low-HP check.
            _Data = data;

            SetupLevel(level);
        }

        /// <summary>
        /// The order matters: the base sets _Level, then the effects are recomputed for that level,
        /// then a new low-HP watcher is created. Each call with a level above zero on an hp_low
        /// passive installs a fresh watcher in place of the owner's previous HP callback.
        /// </summary>
        public override void SetupLevel(int level)
        {
            base.SetupLevel(level);
            SetupEffective(_Data, level);
            CheckAndCreateLowHpBuff(_Owner, _Data, level);
        }

        public override eSkillSlot GetSlotNum()
        {
            return _Data.Skill_Slot_Num;
        }

        public override int GetIndex()
        {
            return _Data.Hero_PSkill_Idx;
        }

        public override ePromotion GetOpenPromotion()
        {
            return _Data.P_Skill_OpenGrade_Idx;
        }

        /// <summary>
        /// Creates nothing for level 0 or below, for run terms other than hp_low, or when there is
        /// no owner. The watcher is kept alive only by the callback it assigns on the owner.
        /// </summary>
        private void CheckAndCreateLowHpBuff(Unit owner, DataForm.PassiveSkill passive, int level)
        {
            if (level <= 0)
                return;
            if (passive._RunTerm != ePassiveSkillRunTerm.hp_low)
                return;
            if (owner == null)
                return;

            var passiveObject = new PassiveLowHp();
            passiveObject.CreateCrestLowHpBuff(owner, passive, level);
        }

        /// <summary>
        /// Clears the list instead of appending, so repeated level changes don't stack old entries;
        /// one PassiveEffective is made per data row, in row order.
        /// </summary>
        private void SetupEffective(DataForm.PassiveSkill data, int level)
        {
            if (_EffectiveList == null)
                _EffectiveList = new List<PassiveEffective>();
            else
                _EffectiveList.Clear();

            for (int i = 0; i < data._EffectiveList.Count; i++)
            {
                SetupEffectiveValue(data._EffectiveList[i], level);
            }
        }

        private void SetupEffectiveValue(DataForm.PassiveSkillEffective data, int level)
        {
            PassiveEffective effective = new PassiveEffective(data, level);
            _EffectiveList.Add(effective);
        }

        /// <summary>
        /// Applies always-term effects across the owner's active skills; any other run term does
        /// nothing here.
        /// </summary>
        public void ApplyEffectiveAlways(List<ActiveSkill> activeSkillList)
        {
            if (_Data._RunTerm != ePassiveSkillRunTerm.always)
                return;

            foreach (var effective in _EffectiveList)
            {
                switch (effective._Data.P_Skill_Type_Idx)
                {
                    case eActionType.skill_idx:
                        // Find returns null when no active skill has that index, and
                        // ApplyEffectiveToSkill then returns without making a change.
                        ActiveSkill activeSkill = activeSkillList.Find((x) =>
                        {
                            return x.GetIndex() == effective._Data.P_Skill_Idx;
                        });

                        ApplyEffectiveToSkill(effective, activeSkill);
                        break;
                    case eActionType.buff_idx:
                        // Registers the bonus with the owner's BuffManager by buff id instead of
                        // changing a live Buff object.
                        int buffID = effective._Data.P_Skill_Idx;
                        SetupBuffBonus(effective, buffID);
                        break;
                    case eActionType.all_cooltime:
                        // Every skill in the list gets the adjustment, each one computed from its
                        // own current cooltime and floored at zero.
                        activeSkillList.ForEach((skill) =>
                        {
                            float skillCoolTime = skill.GetTotalCoolTime();
                            skillCoolTime += StaticFunction.StatMath.CalcMathTypeValue(effective._Data.P_Skill_Val_Type_Idx,
                                skillCoolTime, effective._TotalValue);
                            skill.SetTotalCoolTime(Mathf.Max(0, skillCoolTime));
                        });
                        break;
                }
            }
        }

        /// <summary>
        /// directSet picks how buff effects land: true edits each Buff object in the skill's list,
        /// while false registers a bonus by buff id with the owner's BuffManager.
        /// </summary>
        private void ApplyEffectiveToSkill(PassiveEffective effective, ActiveSkill targetSkill, bool directSet = false)
        {
            if (targetSkill == null)
                return;

            eMathType mathType = effective._Data.P_Skill_Val_Type_Idx;
            float totalValue = effective._TotalValue;

            switch (effective._Data.P_Skill_Eff_Idx)
            {
                case ePassiveSkillEffType.skill_manacost:
                    // The _MpCost setter floors the result at zero.
                    targetSkill._MpCost += StaticFunction.StatMath.CalcMathTypeValue(mathType, targetSkill._MpCost, totalValue);
                    break;
                case ePassiveSkillEffType.skill_cooltime:
                    float skillCoolTime = targetSkill.GetTotalCoolTime();
                    skillCoolTime += StaticFunction.StatMath.CalcMathTypeValue(mathType, skillCoolTime, totalValue);
                    targetSkill.SetTotalCoolTime(skillCoolTime);
                    break;
                case ePassiveSkillEffType.skill_value:
                    // Only changes the skill whose _ASkill_Idx matches the effect's target index,
                    // adding to each of that skill's effect values.
                    if (targetSkill._Data._ASkill_Idx == effective._Data.P_Skill_Idx)
                    {
                        foreach (var activeEffective in targetSkill._EffectiveList)
                            activeEffective._TotalValue += StaticFunction.StatMath.CalcMathTypeValue(mathType, activeEffective._TotalValue, totalValue);
                    }
                    break;
                // Both buff effect types share one path; SetupBuffBonus tells them apart later.
                case ePassiveSkillEffType.buff_value:
                case ePassiveSkillEffType.buff_time:
                    foreach (var buff in targetSkill._BuffList)
                    {
                        if (directSet)
                        {
                            SetupBuffBonus(effective, buff);
                        }
                        else
                        {
                            SetupBuffBonus(effective, buff._Data._Idx);
                        }

                    }
                    break;
            }
        }

        /// <summary>
        /// Passes the effect type, the math type and the leveled value so the BuffManager can apply
        /// the bonus to that buff id.
        /// </summary>
        private void SetupBuffBonus(PassiveEffective effective, int buffID)
        {
            ePassiveSkillEffType passiveEffectType = effective._Data.P_Skill_Eff_Idx;
            eMathType mathType = effective._Data.P_Skill_Val_Type_Idx;
            float totalValue = effective._TotalValue;

            _Owner._BuffManager.AddBonusValueOfBuff(buffID, passiveEffectType, mathType, totalValue);
        }

        /// <summary>
        /// Single-skill counterpart of the list overload. Effects change the skill only when they
        /// target it or its buffs, and buff effects edit the skill's Buff objects directly.
        /// </summary>
        public void ApplyEffectiveAlways(ref ActiveSkill activeSkill)
        {
            if (_Data._RunTerm != ePassiveSkillRunTerm.always)
                return;

            using (var iter = _EffectiveList.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    PassiveEffective effective = iter.Current;
                    switch (effective._Data.P_Skill_Type_Idx)
                    {
                        case eActionType.skill_idx:
                            // Effects aimed at another skill index are skipped for this skill.
                            if (activeSkill.GetIndex() == effective._Data.P_Skill_Idx)
                            {
                                ApplyEffectiveToSkill(effective, activeSkill, true);
                            }
                            break;
                        case eActionType.buff_idx:
                            // A buff that is not in this skill's list gives null, which
                            // SetupBuffBonus ignores.
                            Buff buff = activeSkill._BuffList.Find((x) =>
                            {
                                return x._Data._Idx == effective._Data.P_Skill_Idx;
                            });
                            SetupBuffBonus(effective, buff);

                            break;

                        // 모든 스킬 쿨타임 적용.
                        case eActionType.all_cooltime:
                            // Here all_cooltime affects only the passed skill, still floored at
                            // zero.
                            float coolTime = activeSkill.GetTotalCoolTime();
                            coolTime += StaticFunction.StatMath.CalcMathTypeValue(effective._Data.P_Skill_Val_Type_Idx, coolTime,
                                effective._TotalValue);

                            activeSkill.SetTotalCoolTime(Mathf.Max(0, coolTime));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Only buff_time and buff_value change the buff; other effect types leave it untouched.
        /// </summary>
        private void SetupBuffBonus(PassiveEffective effective, Buff buff)
        {
            if (buff == null)
                return;


            ePassiveSkillEffType passiveEffectType = effective._Data.P_Skill_Eff_Idx;
            eMathType mathType = effective._Data.P_Skill_Val_Type_Idx;
            float totalValue = effective._TotalValue;

            switch (effective._Data.P_Skill_Eff_Idx)
            {
                case ePassiveSkillEffType.buff_time:
                    {
                        buff._TotalTime += StaticFunction.StatMath.CalcMathTypeValue(mathType, buff._TotalTime, totalValue);
                    }
                    break;
                case ePassiveSkillEffType.buff_value:
                    {
                        buff._TotalValue += StaticFunction.StatMath.CalcMathTypeValue(mathType, buff._TotalValue, totalValue);
                    }
                    break;
            }
        }
    }
}
