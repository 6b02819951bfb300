/*
 * Builds a unit's passive skills from data tables and runs them. SetupInternalSkill loads the
 * unit's own passives and marks each one open or closed by star grade. SetupExternalSkill adds
 * passives from the hero book, weapon skin, guild and leader sources, each looked up in its own
 * table and added through AddPassiveContentSkill at a level set by that source. Every passive is
 * kept both in the keyed _Skills collection and in _passiveSkillList, and duplicate indices are
 * ignored. RunPassiveTerm later fires the play-buff effects of leveled passives whose run term
 * matches a game event, with kill events refined by target type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Random = UnityEngine.Random;

using DataForm;
using DataTable;
using Model;
using PacketModel;
using QueryForm;


namespace SkillSystem
{
    public class PassiveSkillManager : SkillManagerBase
    {
        /// <summary>
        /// Mirrors _Skills as PassiveSkill instances; GetPasssiveSkillList also reuses this list as
        /// its result buffer.
        /// </summary>
        List<PassiveSkill> _passiveSkillList = new List<PassiveSkill>();

        public PassiveSkillManager(Unit owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Clears both collections first, so calling this again replaces the internal set; internal
        /// passives start at level 0.
        /// </summary>
        public override void SetupInternalSkill(eUnitName name, eUnitStarGrade starGrade, bool checkOpen, bool isMoba = false)
        {
            _Skills.Clear();
            _passiveSkillList.Clear();

            List<DataForm.PassiveSkill> data = GameData.GetTable<DataTable.PassiveSkill>().GetDataList(name);
            if (data != null)
            {
                foreach (var value in data)
                {
                    bool isOpen = true;
                    if (checkOpen)
                    {
                        var model = GameData.GetStarInfoTable().FindPassiveSkillOpen((int)name, value.Skill_Slot_Num);
                        // A slot with no open rule is open. Otherwise the star grade must reach
                        // the rule's Star, so grade 3 against Star 4 leaves the slot closed.
                        isOpen = (model == null) ? true : (int)starGrade >= model.Star;
                    }
                    AddSkill(value, isOpen);
                }
            }
        }

        /// <summary>
        /// A null hero info adds nothing. Guild passives still depend on QueryData's hero
        /// membership, and the leader passive ignores heroInfoData.
        /// </summary>
        public override void SetupExternalSkill(HeroInfoData heroInfoData)
        {
            if (heroInfoData == null)
                return;

            AddPassiveHeroBook(heroInfoData._heroBookBuffList);
            AddPassiveWeapon((eUnitName)heroInfoData._heroInfo.hero_seq, heroInfoData._weaponSkinBuffList, heroInfoData._heroInfo.hero_level);
            AddPassiveGuild(heroInfoData._guildBuffList);
            AddPassiveLeader();
        }

        protected void AddSkill(DataForm.PassiveSkill data, bool isOpen = true, int level = 0)
        {
            // An index that is already present is ignored, so the first source to add a passive
            // keeps its level.
            if (IsExistSkill(data.Hero_PSkill_Idx))
                return;

            var skill = new SkillSystem.PassiveSkill(_Owner, data, isOpen, level);
            _Skills.Add(data.Hero_PSkill_Idx, skill);
            _passiveSkillList.Add(skill);
        }

        public PassiveSkill GetPasssiveSkill(int id)
        {
            return GetSkill(id) as PassiveSkill;
        }
        
        public void RemoveSkill(int id)
        {
        	var skill = GetSkill(id);
        	if (skill == null)
        		return;
        		
        	var passive = skill as PassiveSkill;
        	// Removes from both the list and the keyed _Skills collection.
        	_passiveSkillList.Remove(passive);
        	_Skills.Remove(id);
        }

        public PassiveSkill GetPasssiveSkill(eSkillSlot skillslot)
        {
            Skill skill = GetSkill(eAtkType.passive_skill, skillslot);
            if (skill == null)
                return null;
            return skill as PassiveSkill;
        }

        /// <summary>
        /// Returns _passiveSkillList itself after clearing it and refilling it from _Skills.
        /// Callers therefore share one list that later calls rebuild, and its entries follow the
        /// order of _Skills.
        /// </summary>
        public List<PassiveSkill> GetPasssiveSkillList()
        {
            List<PassiveSkill> list = _passiveSkillList;
            list.Clear();

            foreach (var skill in _Skills)
            {
                list.Add(skill.Value as PassiveSkill);
            }
            return list;
        }

        /// <summary>
        /// Only kill_event is remapped, to tower_kill, minion_kill or hero_kill by the target's
        /// unit type; a null target or any other unit type becomes non.
        /// </summary>
        public void RunPassiveTerm(ePassiveSkillRunTerm term, Unit target = null)
        {
            if (IsKillEvent(term))
            {
                term = GetKillEvent(target);
            }

            RunPassiveTerm(term);
        }

        bool IsKillEvent(ePassiveSkillRunTerm term)
        {
            return term == ePassiveSkillRunTerm.kill_event;
        }

        ePassiveSkillRunTerm GetKillEvent(Unit target)
        {
            if (target == null)
                return ePassiveSkillRunTerm.non;

            var term = ePassiveSkillRunTerm.non;
            switch (target._UnitType)
            {
                case eUnitType.topturret:
                case eUnitType.bottomturret:
                case eUnitType.structure:
                    term = ePassiveSkillRunTerm.tower_kill;
                    break;

                case eUnitType.minion:
                    term = ePassiveSkillRunTerm.minion_kill;
                    break;

                case eUnitType.hero:
                    term = ePassiveSkillRunTerm.hero_kill;
                    break;
            }
            return term;
        }

        /// <summary>
        /// Skips passives at level 0 and those with another run term. For a match, only
        /// play_buff_idx effects fire, each at the skill's level.
        /// </summary>
        void RunPassiveTerm(ePassiveSkillRunTerm checkType)
        {
            List<PassiveSkill> list = GetPasssiveSkillList();
            for (int i = 0; i < list.Count; i++)
            {
                PassiveSkill skill = list[i];
                if (skill._Level == 0)
                    continue;

                if (skill._Data._RunTerm != checkType)
                    continue;

                for (int j = 0; j < skill._Data._EffectiveList.Count; j++)
                {
                    switch (skill._Data._EffectiveList[j].P_Skill_Type_Idx)
                    {
                        case eActionType.play_buff_idx:
                            PlayBuff(skill._Data._EffectiveList[j].P_Skill_Idx, skill._Level);
                            break;
                    }
                }
            }
        }

        void PlayBuff(int id, int level)
        {
            // The owner is both the receiver and the source of the buff.
            _Owner.AddBuff(id, level, _Owner);
        }

        /// <summary>
        /// A null row, as when a source lookup finds no match, is skipped. Crest rows must also
        /// pass the buff check; AddSkill then adds the passive as open, at the source's level.
        /// </summary>
        protected void AddPassiveContentSkill(DataForm.PassiveSkill data, eUnitName applyType, int level)
        {
            if (data == null)
                return;

            if (!HaveCrestPlayBuffActionType(data, applyType, level))
                return;

            AddSkill(data, true, level);
        }

        /// <summary>
        /// For crest passives only, returns true if any effect row has action type buff_idx. For
        /// example, rows play_buff_idx then buff_idx give true at the second row, and an empty list
        /// gives false. Passives from other sources always pass.
        /// </summary>
        bool HaveCrestPlayBuffActionType(DataForm.PassiveSkill data, eUnitName applyType, int level)
        {
            if (applyType != eUnitName.CrestPassive_Index)
                return true;

            bool state = false;

            for (int i = 0; i < data._EffectiveList.Count; i++)
            {
                state = data._EffectiveList[i].P_Skill_Type_Idx == eActionType.buff_idx;
                if (state)
                    break;
            }
            return state;
        }

        /// <summary>
        /// Sets the level of every passive whose Hero_Idx equals applyType, working over a snapshot
        /// of _Skills.Values.
        /// </summary>
        public void SetupPassiveLevel(int level, eUnitName applyType)
        {
            _Skills.Values.ToList().ForEach((obj) =>
            {
                var passive = GetPasssiveSkill(obj.GetIndex());
                if (passive != null)
                {
                    if (passive._Data.Hero_Idx == applyType)
                    {
                        SetLevel(passive._Data.Hero_PSkill_Idx, level);
                    }
                }
            });
        }

        /// <summary>
        /// A passive that is missing is first added from the table at level 0; the level is set in
        /// either case.
        /// </summary>
        public void SetSkill(int skillIdx, int level)
        {
            var passive = GetPasssiveSkill(skillIdx);
            if (passive == null)
            {
                var newPassive = GameData.GetTable<DataTable.PassiveSkill>().GetData(skillIdx);
                AddSkill(newPassive);
            }

            SetLevel(skillIdx, level);
        }


        #region ContentBuff

        /// <summary>
        /// Each crest item maps to a list of passive indices, and each index is matched against the
        /// crest passive rows; all of them get the same skillLevel.
        /// </summary>
        public override void AddPassiveCrest(List<int> crestIndexList, int skillLevel = 1)
        {
			if (crestIndexList == null || crestIndexList.Count == 0)
                return;

            var name = eUnitName.CrestPassive_Index;
            List<DataForm.PassiveSkill> data = GameData.GetTable<DataTable.PassiveSkill>().GetDataList(name);
            if (data == null)
                return;

            var itemTable = GameData.GetTable<DataTable.CrestBase>();

            foreach (int itemIdx in crestIndexList)
            {
                List<int> list = itemTable.GetPassiveList(itemIdx);
                var count = list.Count;
                for (int i = 0; i < count; i++)
                {
                    int passiveIdx = list[i];
                    var passiveSkill = data.Find((obj) =>
                    {
                        return obj.Hero_PSkill_Idx == passiveIdx;
                    });

                    AddPassiveContentSkill(passiveSkill, name, skillLevel);
                }
            }
        }

        public override void AddPassiveGuild(List<MemberGuildBuff> list)
        {
            // Nothing is added unless QueryData's hero info reports guild membership, whichever
            // unit owns this manager.
            if (!QueryData._HeroInfo.IsGuildMember())
                return;

            if (list == null || list.Count == 0)
                return;

            var name = eUnitName.GuildPassive_Index;
            List<DataForm.PassiveSkill> data = GameData.GetTable<DataTable.PassiveSkill>().GetDataList(name);
            if (data == null)
                return;

            foreach (MemberGuildBuff obj in list)
            {
                DataForm.PassiveSkill passiveSkill = data.Find((x) =>
                {
                    return x.Hero_PSkill_Idx == obj.buff_skill_idx;
                });
                // Each guild buff entry brings its own level.
                int level = obj.buff_level;
                AddPassiveContentSkill(passiveSkill, name, level);
            }
        }

        public override void AddPassiveHeroBook(List<int> bookIndexList)
        {
            if (bookIndexList == null || bookIndexList.Count == 0)
                return;

            var name = eUnitName.HeroBookPassive_Index;
            List<DataForm.PassiveSkill> data = GameData.GetTable<DataTable.PassiveSkill>().GetDataList(name);

            if (data != null)
            {

                var heroBookBuffTable = GameData.GetTable<DataTable.HeroBookBuff>();
                foreach (int bookIdx in bookIndexList)
                {
                    // The book buff row gives both the passive index and, in Skill_Val, the level
                    // to add the passive at.
                    var bookData = heroBookBuffTable.GetData(bookIdx);

                    var passiveSkill = data.Find((sheet) =>
                    {
                        return sheet.Hero_PSkill_Idx == bookData.Skill_Idx;
                    });

                    if (passiveSkill == null)
                        continue;

                    int level = bookData.Skill_Val;
                    AddPassiveContentSkill(passiveSkill, name, level);
                }
            }

        }

        public override void AddPassiveLeader()
        {

            if (CanApplyLeaderSkill() == false)
                return;

            // The battle mode decides which leader passive, if any, applies to this unit; it is
            // always added at level 1.
            DataForm.PassiveSkill passiveSkill = BattleManager.GetBattleMode().CheckLeaderSkill(_Owner);
            if (passiveSkill != null)
            {
                eUnitName name = eUnitName.LeaderPasive_Index;
                int level = 1;
                AddPassiveContentSkill(passiveSkill, name, level);
            }
        }

        /// <summary>
        /// Leader passives are barred when there is no battle mode and in PvP MOBA and PVP_Tag
        /// stages. In Survival_Main and Hero_Dungeon modes they are also barred for units that are
        /// not on the default mine team color.
        /// </summary>
        bool CanApplyLeaderSkill()
        {
            var battleMode = BattleManager.GetBattleMode();
            if (battleMode == null)
                return false;

            if (battleMode.IsStageType_PvpMoba())
                return false;

            if (battleMode.IsStageType(eStage_Type.PVP_Tag))
                return false;

            var modeType = battleMode.GetBattleModeType();
            if (modeType == eBattleModeType.Survival_Main || modeType == eBattleModeType.Hero_Dungeon)
            {
                if (BLUtils.GetDefaultMineTeamColor() != _Owner._UnitTeamColor)
                    return false;
            }

            return true;
        }

        public override void AddPassiveWeapon(eUnitName unitName, List<HeroWeaponSkinBuffList> weaponBuffList, int skillLevel)
        {
            if (weaponBuffList == null || weaponBuffList.Count == 0)
                return;

            var name = eUnitName.WeaponSkinPasssive_Index;
            List<DataForm.PassiveSkill> data = GameData.GetTable<DataTable.PassiveSkill>().GetDataList(name);
            if (data == null)
                return;

            var WeaponSkinBuffTable = GameData.GetTable<DataTable.Weapon_Skin_Buff>();
            foreach (var HeroWeaponSkinBuff in weaponBuffList)
            {
                // The passive index comes from the unit and the entry's buff grade. Every entry is
                // added at skillLevel, which SetupExternalSkill fills with the hero level.
                int passiveIdx = WeaponSkinBuffTable.GetPassiveIndex((int)unitName, HeroWeaponSkinBuff.buff_grade);
                var passiveSkill = data.Find((obj) =>
                {
                    return obj.Hero_PSkill_Idx == passiveIdx;
                });

                AddPassiveContentSkill(passiveSkill, name, skillLevel);
            }
        }

        #endregion
    }
}
