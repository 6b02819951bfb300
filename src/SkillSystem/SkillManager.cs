/*
 * Builds and runs one unit's skills. SetupSkill picks the unit's name, star grade and type, either
 * from the owner or from server hero data. It then creates an active and a passive sub-manager,
 * sets skill levels, and adds extra passives for player units. At runtime OnUpdate ticks every
 * active skill's cooldown against the owner's current MP. UseSkill and CheckUseSkill gate a cast,
 * take its MP and reserve the unit state. Passive and crest effects are turned into stat values by
 * the CalcProperty methods, and triggered effectives are cached in two lists that the
 * GetActiveEffectiveValue and GetPassiveEffectiveValue methods sum.
 */
using DataForm;
using DataTable;
using PacketModel;
using QueryForm;
using System.Collections.Generic;
using System.Linq;
using StaticFunction;
using UnityEngine;

namespace SkillSystem
{
    public class SkillManager
    {
        /// <summary>
        /// Both sub-managers are created in SetupSkill; the parameterless constructor leaves them
        /// null, so SetupSkill must run before any member that reaches them.
        /// </summary>
        private ActiveSkillManager _activeSkillManager;
        private PassiveSkillManager _passiveSkillManager;

        #region property

        /// <summary>
        /// Maps the three skill slots to the stat entry holding that slot's cooldown modifier;
        /// slots not listed here get no crest cooldown change in ApplyPassiveCrestCoolTime.
        /// </summary>
        Dictionary<eSkillSlot, eProperty> _coolTimeSlotDic = new Dictionary<eSkillSlot, eProperty>() {
            { eSkillSlot.slot01 , eProperty.SkillCoolTime_Slot1 },
            { eSkillSlot.slot02 , eProperty.SkillCoolTime_Slot2},
            { eSkillSlot.slot03 , eProperty.SkillCoolTime_Slot3},
        };

        /// <summary>
        /// Runtime active effectives added and removed from outside; summed by
        /// GetActiveEffectiveValue.
        /// </summary>
        List<ActiveEffective> _activeEffectiveList = new List<ActiveEffective>();
        /// <summary>
        /// Cached passive effectives of the recover and reflection kinds, appended by
        /// ApplyPassiveSkillEffective and summed by GetPassiveEffectiveValue; nothing in this class
        /// removes from it.
        /// </summary>
        List<PassiveEffective> _passiveEffectiveList = new List<PassiveEffective>();

        private Unit _Owner { get; set; }
        private eUnitName _UnitName { get; set; }
        private eUnitStarGrade _UnitStarGrade { get; set; }
        private eUnitType _UnitType { get; set; }

        public UIBattleDashControl _Dash { get; set; }
        /// <summary>
        /// Read by SetupSkill and passed to active skill setup; set only by the constructor, so it
        /// must be set before SetupSkill runs.
        /// </summary>
        public bool _IsMoba { get; private set; }

        #endregion

        #region coolTime

        public void OnUpdate(float deltaTime)
        {
            UpdateCoolTime(deltaTime);
        }

        private void UpdateCoolTime(float deltaTime)
        {
            // MP is read once and the same value is given to every skill for this tick.
            int currentMp = _Owner._MPCurrent;
            for (int i = 0; i < _ActiveSkills.Count; i++)
            {
                _ActiveSkills[i].UpdateCoolTime(deltaTime, currentMp);
            }
        }

        public float GetRemainCoolTime(eSkillSlot skillSlotNum)
        {
            // Only the skill attack type is looked up, so normal attacks in the same slot are
            // never reported; a missing skill reads as no cooldown.
            ActiveSkill skill = GetActiveSkill(eAtkType.skill, skillSlotNum);
            if (skill == null)
            {
                return 0;
            }

            return skill.GetRemainCoolTime();
        }

        /// <summary>
        /// 설정되어 있는 쿨타임값을 리턴한다.
        /// </summary>
        public float GetTotalCoolTime(eSkillSlot skillSlotNum)
        {
            ActiveSkill skill = GetActiveSkill(eAtkType.skill, skillSlotNum);
            if (skill == null)
            {
                return 0;
            }

            return skill.GetTotalCoolTime();
        }

        public void ResetCoolTimeAll()
        {
            // Walks the list that _ActiveSkills fetches from the active sub-manager at this call.
            foreach (var skill in _ActiveSkills)
            {
                skill.ResetCoolTime();
            }
        }
        #endregion

        #region real logic

        #region etc public method
        /// <summary>
        /// 펫 등급으로 스킬 사용 가능 여부 체크
        /// </summary>
        public static bool IsOpenSkill(ePromotion unitPromtion, ePromotion openPromotion)
        {
            // Compares promotions by enum order, so a unit at a promotion equal to or later than
            // the opening one passes.
            return unitPromtion >= openPromotion;
        }
        #endregion

        public ActiveSkill GetActiveSkill(eAtkType atkType, eSkillSlot slot)
        {
            return _activeSkillManager.GetActiveSkill(atkType, slot);
        }

        public ActiveSkill GetActiveSkill(int id)
        {
            return _activeSkillManager.GetActiveSkill(id);
        }

        public DataForm.ActiveSkill GetActiveSkillData(eAtkType atkType, eSkillSlot skillslot)
        {
            ActiveSkill skill = GetActiveSkill(atkType, skillslot);
            // Returns the table row behind the runtime skill, or null when the slot has no skill.
            return skill == null ? null : skill._Data;
        }

        public DataForm.ActiveSkill GetActiveSkillData(int id)
        {
            ActiveSkill skill = GetActiveSkill(id);
            return skill == null ? null : skill._Data;
        }

        public PassiveSkill GetPassiveSkill(eSkillSlot slot)
        {
            return _passiveSkillManager.GetPasssiveSkill(slot);
        }

        public PassiveSkill GetPassiveSkill(int id)
        {
            return _passiveSkillManager.GetPasssiveSkill(id);
        }

        public Skill GetSkill(int id)
        {
            // Active skills are searched first, so if an id exists in both sub-managers the active
            // one is returned.
            Skill skill = _activeSkillManager.GetSkill(id);
            if (skill == null)
            {
                skill = _passiveSkillManager.GetSkill(id);
            }

            return skill;
        }

        public List<ActiveSkill> _ActiveSkills
        {
            get
            {
                // Fetched from the sub-manager on every access rather than stored here.
                return _activeSkillManager.GetActiveSkillList();
            }
        }

        public List<PassiveSkill> _PassiveSkills
        {
            get
            {
                return _passiveSkillManager.GetPasssiveSkillList();
            }
        }

        #region setting skill logic
        public SkillManager() { }
        public SkillManager(Unit owner, HeroInfoData heroData, int skillLevel = 0, bool isMoba = false)
        {
            _IsMoba = isMoba;
            // _IsMoba is set first because SetupSkill reads it.
            SetupSkill(owner, heroData, skillLevel);
        }
        public void SetupSkill(Unit owner, HeroInfoData heroInfoData, int skillLevel = 0)
        {
            bool isMoba = _IsMoba;

            _Owner = owner;
            // Without server hero data the identity is copied from the owner unit; with it, the
            // id, star grade and hero type come from the hero info.
            if (heroInfoData == null)
            {
                _UnitName = owner._UnitName;
                _UnitStarGrade = owner._UnitStarGrade;
                _UnitType = owner._UnitType;
            }
            else
            {
                _UnitName = (eUnitName)heroInfoData._heroInfo.hero_seq;
                _UnitStarGrade = Unit.GetStarGrade(heroInfoData._heroInfo.hero_star);
                _UnitType = eUnitType.hero;
            }


            _activeSkillManager = new ActiveSkillManager(owner);
            _passiveSkillManager = new PassiveSkillManager(owner);

            // Active skills are set up with the open check off, while the player-only passive
            // setup below passes true.
            _activeSkillManager.SetupInternalSkill(_UnitName, _UnitStarGrade, false, isMoba);
            if (Unit.AmIPlayer(_UnitType))
            {
                _passiveSkillManager.SetupInternalSkill(_UnitName, _UnitStarGrade, true);
            }
            // A server skill list gives per-skill levels; otherwise every skill gets the single
            // skillLevel value.
            if (heroInfoData != null && heroInfoData._heroSkillList != null)
            {
                SetSkillLevelALL(heroInfoData._heroSkillList);
            }
            else
            {
                SetSkillLevelALL(skillLevel);
            }

            // External passives are added after leveling, so the level passes above never touch
            // them.
            if (Unit.AmIPlayer(_UnitType))
            {
                _passiveSkillManager.SetupExternalSkill(heroInfoData);
            }
        }

        /// <summary>
        /// Every skill starts at level 1, then each server entry overrides its own skill; skills
        /// absent from the list stay at 1.
        /// </summary>
        private void SetSkillLevelALL(List<HeroSkill> skillList)
        {
            // 먼저 레벨1로 셋업한다.
            SetSkillLevelALL(1);

            Skill skill = null;
            foreach (HeroSkill serverSkill in skillList)
            {
                // The entry decides which sub-manager owns the index; an index the chosen manager
                // lacks gives null, which SetSkillLevel ignores.
                if (BLUtils.IsActiveSkill(serverSkill))
                {
                    skill = _activeSkillManager.GetSkill(serverSkill.skill_index);
                }
                else
                {
                    skill = _passiveSkillManager.GetSkill(serverSkill.skill_index);
                }

                SetSkillLevel(skill, serverSkill.skill_level);
            }
        }


        /// <summary>
        /// Holds the last uniform level given to SetSkillLevelALL(int), including the level-1 pass
        /// made before server levels are applied.
        /// </summary>
        public int _SkillLevelForMonster { get; set; }
        public void SetSkillLevelALL(int skillLevel)
        {
            _SkillLevelForMonster = skillLevel;
            // Through SetLevelALL, a level of 0 is raised to 1 for normal attacks only.
            _activeSkillManager.SetLevelALL(skillLevel);
            _passiveSkillManager.SetLevelALL(skillLevel);
        }

        public void SetSkill(int skillIdx, int skillLevel)
        {
            _passiveSkillManager.SetSkill(skillIdx, skillLevel);
        }

        public void RemoveSkill(int skillIdx)
        {
            _passiveSkillManager.RemoveSkill(skillIdx);
        }

        public void SetupCrestPassive(List<int> crestIndexList, int level = 1)
        {
            // Crest passives are added first, then leveled as a group under the crest passive
            // index, then the cached passive effectives are rebuilt.
            _passiveSkillManager.AddPassiveCrest(crestIndexList, level);
            _passiveSkillManager.SetupPassiveLevel(level, eUnitName.CrestPassive_Index);

            // 유물 적용
            ApplyPassiveSkillEffective();
        }

        /// <summary>
        /// Gives slots slot01 through slot03 the enemy hero's level, for the skill-type active
        /// skill with its whole next-skill chain and for the passive in the same slot.
        /// </summary>
        public void SetSkillLevels(Model.Hero_Dungeon_Enemy enemyInfo)
        {
            int heroLv = enemyInfo.Hero_Lv;

            // 액티브 스킬 영웅 레벨로 맞추기
            for (eSkillSlot skillSlot = eSkillSlot.slot01; skillSlot <= eSkillSlot.slot03; skillSlot++)
            {
                SetActiveSkillLevel(eAtkType.skill, skillSlot, heroLv, true);
                SetPassiveSkillLevel(skillSlot, heroLv);
            }
        }

        public void SetActiveSkillLevel(eAtkType atkType, eSkillSlot skillslot, int level, bool applyNextSkill = true)
        {
            ActiveSkill activeSkill = _activeSkillManager.GetActiveSkill(atkType, skillslot);
            if (activeSkill == null)
                return;

            SetSkillLevel(activeSkill, level);

            if (applyNextSkill)
            {
                // Follows the chain of next skills from this one, so for a chain A to B to C,
                // levelling A also levels B and C.
                List<ActiveSkill> nextSkillList = GetNextActiveSkillList(activeSkill.GetIndex());
                foreach (ActiveSkill skill in nextSkillList)
                {
                    SetSkillLevel(skill, level);
                }
            }
        }

        public void SetPassiveSkillLevel(eSkillSlot skillslot, int level)
        {
            // A slot with no passive gives null, which SetSkillLevel ignores.
            PassiveSkill passiveSkill = _passiveSkillManager.GetPasssiveSkill(skillslot);
            SetSkillLevel(passiveSkill, level);
        }

        public void SetSkillLevel(int id, int level)
        {
            var skill = GetSkill(id);
            SetSkillLevel(skill, level);
        }

        /// <summary>
        /// Shared end point of all level setters; a null skill is skipped silently.
        /// </summary>
        void SetSkillLevel(Skill skill, int level)
        {
            if (skill == null)
            {
                return;
            }

            skill.SetupLevel(level);
        }

        /// <summary> 
        /// 스킬레벨 셋업이 끝난후 - 오토스킬 & 장신구 & 스켄싱에 의한 패시브 스킬 셋업 
        /// 171031 문서 정리 HP_Recover_Value, MP_Recover_Value 는 다른 트리거, 반사 처리와 겹치는 경우가 있어 index 탐색 제외, 캐싱 처리
        /// </summary>
        public void ApplyPassiveSkillEffective()
        {
            // Resets cooldowns and applies the always-on passives before the cached effectives are
            // gathered.
            ApplyPassiveAlwaysSkillEffective();                                                         // 상시 발동 패시브 몰아서 처리

            // Each call appends the effectives of these five action types found in the current
            // passives to _passiveEffectiveList.
            AddPassiveEffective(GetPassiveEffectiveList(eActionType.hp_recover_value));             // 체생
            AddPassiveEffective(GetPassiveEffectiveList(eActionType.mp_recover_value));             // 마생
            AddPassiveEffective(GetPassiveEffectiveList(eActionType.all_reflection));               // 전체반사
            AddPassiveEffective(GetPassiveEffectiveList(eActionType.p_reflection));                 // 물 반
            AddPassiveEffective(GetPassiveEffectiveList(eActionType.m_reflection));                 // 마법 반

        }

        /// <summary>
        /// Cooldowns go back to the level-based base first, so the always-on passives adjust fresh
        /// values on each call.
        /// </summary>
        public void ApplyPassiveAlwaysSkillEffective()
        {
            // 초기화
            InitSkillCoolTime();

            foreach (PassiveSkill passiveSkill in _PassiveSkills)
            {
                passiveSkill.ApplyEffectiveAlways(_ActiveSkills);
            }
        }

        public void ApplyPassiveCrestCoolTime()
        {
            // Reads the owner's passive-slot stat array, indexed by eProperty, and applies it to
            // every active skill.
            UnitStatData passiveSlotData = _Owner._stat.GetStatData(EnumStatSlot.passive_slot);
            foreach (ActiveSkill activeSkill in _ActiveSkills)
            {
                ApplyPassiveCrestCoolTime(passiveSlotData._Data, activeSkill);
            }
        }

        public void ApplyPassiveCrestCoolTime(float[] data, ActiveSkill activeSkill)
        {
            eProperty statProperty = eProperty.none;
            // Skills whose slot is not in _coolTimeSlotDic keep their cooldown unchanged.
            if (_coolTimeSlotDic.TryGetValue(activeSkill._Data._Skill_Slot_Num, out statProperty))
            {
                float totalTime = activeSkill.GetTotalCoolTime();
                // The per_minus value taken from the stat is added to the current total, and the
                // result is clamped at zero before it is stored.
                totalTime += StatMath.CalcMathTypeValue(eMathType.per_minus, totalTime, data[(int)statProperty]);
                activeSkill.SetTotalCoolTime(Mathf.Max(0, totalTime));
            }
        }

        /// <summary>
        /// Returns one float per eProperty, all zero when no crests are given or none of their
        /// passives qualifies; baseSlot must hold at least eProperty.max entries.
        /// </summary>
        public float[] GetStatHeroPassiveCrest(List<int> crestIndexList, float[] baseSlot)
        {
            float[] returnSlot = new float[(int)eProperty.max];
            if (crestIndexList == null || crestIndexList.Count == 0)
            {
                return returnSlot;
            }

            DataTable.ActionType actionTable = GameData.GetTable<DataTable.ActionType>();
            // Keeps only crest passives with at least one effective whose action type maps to a
            // property in the ActionType table.
            var crestPassiveList = GetCrestPassiveList(crestIndexList, delegate (DataForm.PassiveSkill checkPassive)
            {
                return checkPassive._EffectiveList.Count(o =>
                {
                    return actionTable.HaveProperty(o.P_Skill_Type_Idx);
                }) > 0;
            });

            if (crestPassiveList.Count == 0)
            {
                return returnSlot;
            }

            for (int i = 0; i < (int)eProperty.max; i++)
            {
                // Each property is computed from its own base value and added into the fresh
                // result slot.
                float temp = CalcPropertyByCrestPassive(crestPassiveList, (eProperty)i, baseSlot[i]);
                returnSlot[i] += temp;
            }

            return returnSlot;
        }

        private void InitSkillCoolTime()
        {
            _ActiveSkills.ForEach(delegate (ActiveSkill o)
            {
                // Resets each skill's cooldown from its current level.
                o.InitSkillCoolTime(o._Level);
            });
        }

        public bool CanUseActiveSkill(eAtkType atkType, eSkillSlot skillSlotNum, eBattleModeType battleModeType = eBattleModeType.Non)
        {
            ActiveSkill activeSkill = GetActiveSkill(atkType, skillSlotNum);
            if (activeSkill == null)
            {
                return false;
            }

            bool canUse = activeSkill.CanUse();
            // In the destroyer daily dungeon, a usable skill whose next skill fires on attacked is
            // still refused.
            if (canUse && battleModeType == eBattleModeType.Daily_Dungeon_Destroyer)
            {
                // 파괴는 다음스킬 관련 UI가 없어서 임시로 막아둔다.
                if (activeSkill._Data._ASkill_Next_Type == eNextCondition.attacked)
                {
                    return false;
                }
            }

            return canUse;
        }

        public bool CanUseDash()
        {
            // A unit with no dash control can never dash or pass the MP check.
            return _Dash == null ? false : _Dash.CanUse();
        }

        public bool EnoughtDashMp()
        {
            return _Dash != null && _Dash.EnoughtMP();
        }

        public void UseDash()
        {
            _Dash.UseDash();
        }

        // 여기로 dash 도 들어온다.
        /// <summary>
        /// 스킬을 쓰게 되면 true가 리턴된다.
        /// </summary>
        public bool UseSkill(eSkillSlot skillSlot, eAtkType atkType, eUnitStateType stateType)
        {
            // A None state means there is nothing to reserve, so no MP is spent.
            if (stateType == eUnitStateType.None)
            {
                return false;
            }

            if (!CheckUseSkill(atkType, skillSlot))
            {
                return false;
            }

            // Called only after CheckUseSkill has spent MP; the cooldown is not started here,
            // StartCoolTime is a separate call.
            _Owner.SetReserveState(stateType, false, false, null);
            return true;
        }

        public void StartCoolTime(eAtkType atkType, eSkillSlot skillSlot)
        {
            ActiveSkill activeSkill = GetActiveSkill(atkType, skillSlot);
            if (activeSkill != null)
            {
                activeSkill.StartCoolTime();
            }
        }

        /// <summary>
        /// UseSkill의 뒷처리를 여기서 한다.
        /// </summary>
        public bool CheckUseSkill(eAtkType atkType, eSkillSlot skillSlot)
        {
            // Checks, in order: owner present, skill present, CanUse; MP is taken only after all
            // of them pass.
            if (_Owner == null)
            {
                return false;
            }

            ActiveSkill activeSkill = GetActiveSkill(atkType, skillSlot);
            bool canUse = activeSkill != null && activeSkill.CanUse();
            if (!canUse)
            {
                return false;
            }

            UseMp(activeSkill);

            if (atkType == eAtkType.skill)
            {
                // The skill button is marked as used only for the unit the player controls, and
                // only when the battle UI exists.
                if (SingletonScene<UnitManager>.Instance._ControllablePlayer == _Owner && SingletonScene<BattleManager>.Instance._UIBattleControl)
                {
                    SingletonScene<BattleManager>.Instance._UIBattleControl.SetSkillBtnUsing(_Owner, skillSlot);
                }
            }

            return true;
        }

        void UseMp(ActiveSkill skill)
        {
            // The cost is cast to int, so 12.7 MP takes 12 off the owner.
            _Owner._MPCurrent -= (int)skill._MpCost;
        }
        #endregion

        #region 입력 관련
        public eSkillStatus GetActiveSkillStatus(eAtkType atkType, eSkillSlot skillSlot)
        {
            ActiveSkill skill = GetActiveSkill(atkType, skillSlot);
            // Non stands for an empty slot.
            return skill == null ? eSkillStatus.Non : skill._Status;
        }

        public void CheckActiveSkillStatus_WaitNextInput(eAtkType atkType, eSkillSlot skillSlot)
        {
            ActiveSkill skill = GetActiveSkill(atkType, skillSlot);
            if (skill == null)
            {
                return;
            }

            eNextCondition condition = skill._Data._ASkill_Next_Type;
            // Only input-driven next conditions put the skill into Wait_Next_Input; any other
            // condition leaves the status unchanged.
            if (condition == eNextCondition.input || condition == eNextCondition.input_move)
            {
                skill._Status = eSkillStatus.Wait_Next_Input;
            }
        }
        public string GetActiveSkillName(eAtkType atkType, eSkillSlot skillSlot)
        {
            ActiveSkill skill = GetActiveSkill(atkType, skillSlot);

            return skill == null ? string.Empty : skill._Data._SkillTitle;
        }

        /// <summary>
        /// 다음 스킬이 있는지를 data로 판단한다.
        /// </summary>
        public bool IsExistNextSkill(ActiveSkill skill)
        {
            // Decided from table data alone: the next index must be above zero, whether or not
            // that skill is loaded.
            return skill != null && IsValidNextSkill(GetNextSkillIndex(skill));
        }

        public PassiveSkill GetLeaderSkill()
        {
            // Returns the first passive tagged with the leader index, or null.
            return _PassiveSkills.Find(delegate (PassiveSkill obj)
            {
                return obj._Data.Hero_Idx == eUnitName.LeaderPasive_Index;
            });
        }
        #endregion


        #region other
        public bool IsValidNextSkill(int index)
        {
            // Zero or negative next indices mean the chain ends.
            return index > 0;
        }

        /// <summary>
        /// 다음 스킬을 지닌 스킬을 찾아 온다.
        /// </summary>
        public ActiveSkill GetNextActiveSkill(int id)
        {
            ActiveSkill skill = GetActiveSkill(id);
            if (skill == null)
            {
                return null;
            }

            int nextSkillIndex = GetNextSkillIndex(skill);
            // Returns null when the data names no next skill or when the active sub-manager does
            // not hold the named one.
            return !IsValidNextSkill(nextSkillIndex)
                ? null
                : GetActiveSkill(nextSkillIndex);
        }

        /// <summary>
        /// 자기가 가진 스킬에서 다음 스킬을 모두 찾아서 리스트로 만들어 돌려준다.
        /// </summary>
        public List<ActiveSkill> GetNextActiveSkillList(int id)
        {
            // Reuses one shared list, cleared on each call, so a returned list is overwritten by
            // the next call and callers must not keep it.
            List<ActiveSkill> returnList = _nextSkillList;
            returnList.Clear();

            ActiveSkill nextSkill = null;

            // Follows next links until a link is invalid or unresolved; with skills 10 to 11 to 12
            // and 12 having no next, asking for 10 yields 11 and 12.
            while (true)
            {
                nextSkill = GetNextActiveSkill(id);
                if (nextSkill == null)
                {
                    break;
                }

                id = nextSkill.GetIndex();
                returnList.Add(nextSkill);
            }

            return returnList;
        }

        List<ActiveSkill> _nextSkillList = new List<ActiveSkill>();

        public int GetNextSkillIndex(ActiveSkill activeSkill)
        {
            return activeSkill._Data._ASkill_Next_Idx;
        }


        public int CalcMaxComboNormalAttack()
        {
            List<ActiveSkill> activeSkillList = GetActiveSkillList(eAtkType.normal);
            // The first hit counts as one, and every normal skill with a next index adds a step;
            // three normal skills chained 1 to 2 to 3 give 1 + 2 = 3.
            int count = activeSkillList.Count <= 0 ? 0 : 1;

            foreach (ActiveSkill skill in activeSkillList)
            {
                int nextIndex = GetNextSkillIndex(skill);
                if (nextIndex > 0)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 영웅들이 보유한 스킬들에 쿨타임 증감 효과 셋업
        /// </summary>
        public void SetupActiveSkillAddtiveCoolTimeByBuff(eMathType calcType, float totalValue)
        {
            List<ActiveSkill> activeSkillList = _activeSkillManager.GetActiveSkillList();
            activeSkillList.ForEach(delegate (ActiveSkill obj)
            {
                // Skills without a cooldown are skipped.
                if (!obj.IsHaveCoolTime())
                {
                    return;
                }

                // The buff value is applied to the skill's total cooldown, and the result becomes
                // its additive cooldown, replacing any earlier one.
                float addtiveCoolTime = StatMath.CalcMathTypeValue(calcType, obj.GetTotalCoolTime(), totalValue);
                obj.SetupAddtiveCoolTime(addtiveCoolTime);
            });
        }

        /// <summary>
        /// 영웅들이 보유한 스킬들에 추가된 쿨타임 리셋
        /// </summary>
        public void ClearActiveSkillAddtiveCoolTimeByBuff()
        {
            List<ActiveSkill> activeSkillList = _activeSkillManager.GetActiveSkillList();
            activeSkillList.ForEach(delegate (ActiveSkill obj)
            {
                if (!obj.IsHaveCoolTime())
                {
                    return;
                }

                // Sets the additive part back to zero for each skill that has a cooldown.
                obj.SetupAddtiveCoolTime(0);
            });
        }

        /// <summary>
        /// 버프에 의해 액티브 스킬의 남은 시간을 조정
        /// </summary>
        public void AddRemainSkillCooltimeByBuff(eSkillSlot skillSlot, eMathType calcType, float totalValue)
        {
            // Only the skill-type attack in the slot is affected, and the buff is based on its
            // remaining time, not its total.
            Skill skill = _activeSkillManager.GetSkill(eAtkType.skill, skillSlot);

            if (skill != null && skill is ActiveSkill)
            {
                ActiveSkill activerSkill = skill as ActiveSkill;

                float remainReduceTime = StatMath.CalcMathTypeValue(calcType, activerSkill.GetRemainCoolTime(), totalValue);
                activerSkill.AddRemainCooltime(remainReduceTime);
            }
        }

        /// <summary>
        /// 어택 타입에 따른 ActiveSkill 리스트 제공
        /// </summary>
        public List<ActiveSkill> GetActiveSkillList(eAtkType atkType)
        {
            return _activeSkillManager.GetActiveSkillList(atkType);
        }

        private List<PassiveEffective> GetPassiveEffectiveList(eActionType ActionType)
        {
            // Builds a new list from the current passives on each call, unlike the cached
            // _passiveEffectiveList.
            List<PassiveEffective> returnList = new List<PassiveEffective>();

            _PassiveSkills.ForEach(delegate (PassiveSkill obj)
            {
                var searchList = obj._EffectiveList.FindAll(delegate (PassiveEffective x)
                {
                    return x._Data.P_Skill_Type_Idx == ActionType;
                });

                returnList.AddRange(searchList);
            });

            return returnList;
        }

        public float CalcAtkUpVsBoss(float baseValue)
        {
            float returnValue = 0;
            foreach (PassiveSkill passiveSkill in _PassiveSkills)
            {
                // Sums the boss attack bonus per passive skill; any target_lowhp effective zeroes
                // that skill's share and stops its scan, dropping bonuses already found in it.
                float tempValue = 0;
                foreach (PassiveEffective passiveEffective in passiveSkill._EffectiveList)
                {
                    eActionType actionType = passiveEffective._Data.P_Skill_Type_Idx;
                    // 타겟 체력 낮은 공격력증가 효과를 가짐
                    if (actionType == eActionType.target_lowhp)
                    {
                        // For a skill with a boss bonus then target_lowhp, the bonus is discarded;
                        // with target_lowhp first, later boss bonuses are never read.
                        tempValue = 0;
                        break;
                    }
                    else if (actionType == eActionType.bossbattle_atk_up)
                    {
                        tempValue += StatMath.CalcMathTypeValue(passiveEffective._Data.P_Skill_Val_Type_Idx, baseValue, passiveEffective._TotalValue);
                    }
                }
                returnValue += tempValue;
            }

            return returnValue;
        }

        public float CalcPropertyByPassive(eProperty stat, float baseValue)
        {
            float returnValue = 0;
            foreach (PassiveSkill passiveSkill in _PassiveSkills)
            {
                // Each passive's share is added; the result is the change only, baseValue itself
                // is not included.
                returnValue += CalcPropertyByPassive(passiveSkill, stat, baseValue);
            }

            return returnValue;
        }

        public float CalcPropertyByPassive(PassiveSkill passiveSkill, eProperty stat, float baseValue)
        {
            float returnValue = 0;

            foreach (PassiveEffective effective in passiveSkill._EffectiveList)
            {
                returnValue += CalcPropertyByPassive(effective._Data.P_Skill_Type_Idx, effective._Data.P_Skill_Val_Type_Idx, effective._TotalValue, stat, baseValue);
            }

            return returnValue;
        }


        public float CalcPropertyByLeaderPassive(eProperty stat, float baseValue)
        {
            // Uses the same leader lookup as GetLeaderSkill; with no leader passive the change is
            // zero.
            PassiveSkill passiveSkill = _PassiveSkills.Find(delegate (PassiveSkill x)
            {
                return x._Data.Hero_Idx == eUnitName.LeaderPasive_Index;
            });

            if (passiveSkill != null)
            {
                return CalcPropertyByPassive(passiveSkill, stat, baseValue);
            }

            return 0;
        }

        public float CalcPropertyByPassive(eActionType actionType, eMathType mathType, float totalValue, eProperty stat, float baseValue)
        {
            float result = 0;

            DataTable.ActionType table = GameData.GetTable<DataTable.ActionType>();
            // An action type can touch several properties; each entry equal to stat adds once
            // more, so a repeated entry counts twice.
            List<eProperty> propertyList = table.GetEffectiveProperty(actionType);

            propertyList.ForEach(delegate (eProperty obj)
            {
                if (obj == stat)
                {
                    // Cooldown slot properties always use plus, whatever math type the effect
                    // declares.
                    if (stat == eProperty.SkillCoolTime_Slot1 || stat == eProperty.SkillCoolTime_Slot2 || stat == eProperty.SkillCoolTime_Slot3)
                    {
                        result += StatMath.CalcMathTypeValue(eMathType.plus, baseValue, totalValue);
                    }
                    else
                    {
                        result += StatMath.CalcMathTypeValue(mathType, baseValue, totalValue);
                    }
                }
            });

            return result;
        }

        #endregion

        public void AddActiveEffective(ActiveEffective effective)
        {
            if (effective == null)
            {
                return;
            }

            _activeEffectiveList.Add(effective);
        }

        public void RemoveActiveEffective(ActiveEffective effective)
        {
            if (effective == null)
            {
                return;
            }

            _activeEffectiveList.Remove(effective);
        }


        /// <summary>
        /// Removes every non-null entry.
        /// </summary>
        public void RemoveActiveEffectiveAll()
        {
            _activeEffectiveList.RemoveAll(delegate (ActiveEffective x)
            {
                return x != null;
            });
        }

        public List<ActiveEffective> GetActiveEffectives(eSkillEffectiveType actionType)
        {
            return _activeEffectiveList.FindAll(delegate (ActiveEffective x)
            {
                // Null entries are skipped rather than matched.
                return x != null && x._Data.A_Skill_Type_Idx == actionType;
            });
        }

        public float GetActiveEffectiveValue(float currentVal, eSkillEffectiveType actionType)
        {
            List<ActiveEffective> searchEffectives = GetActiveEffectives(actionType);
            if (searchEffectives == null || searchEffectives.Count == 0)
            {
                return 0;
            }

            float returnVal = 0;
            foreach (var Effective in searchEffectives)
            {
                // Each effective uses its own math type on the same currentVal; only the results
                // are summed, and currentVal itself is not added in.
                returnVal += StatMath.CalcMathTypeValue
                    (Effective._Data.A_Skill_Val_Type_Idx, currentVal, Effective._TotalValue);
            }

            return returnVal;
        }

        public void AddPassiveEffective(List<PassiveEffective> effectiveList)
        {
            // Null or empty input leaves the cache unchanged.
            if (effectiveList == null || effectiveList.Count == 0)
            {
                return;
            }

            _passiveEffectiveList.AddRange(effectiveList);
        }

        List<PassiveEffective> GetPassiveEffectives(eActionType ActionType)
        {
            return _passiveEffectiveList.FindAll(delegate (PassiveEffective x)
            {
                return x != null && x._Data.P_Skill_Type_Idx == ActionType;
            });
        }

        /// <summary>
        /// ActionType 에 해당하는 유효값을 모두 더한다.
        /// </summary>
        public float GetPassiveEffectiveValue(float currentVal, eActionType actionType)
        {
            // Searches the cache filled by ApplyPassiveSkillEffective, not the live passive
            // skills.
            List<PassiveEffective> searchEffectives = GetPassiveEffectives(actionType);
            if (searchEffectives == null || searchEffectives.Count == 0)
            {
                return 0;
            }

            float returnVal = 0;
            foreach (var Effective in searchEffectives)
            {
                returnVal += StatMath.CalcMathTypeValue
                    (Effective._Data.P_Skill_Val_Type_Idx, currentVal, Effective._TotalValue);
            }

            return returnVal;
        }

        #region PassiveOption
        public void RunPassiveTerm(ePassiveSkillRunTerm term, Unit target = null)
        {
            // Non and a dead owner both skip the trigger entirely.
            if (term == ePassiveSkillRunTerm.Non)
            {
                return;
            }

            if (_Owner.IsDead())
            {
                return;
            }

            _passiveSkillManager.RunPassiveTerm(term, target);
        }

        #region 유물
        public float[] GetCrestTransStatPassiveStat(List<DataForm.PassiveSkill> skillList, ePassiveSkillRunTerm applyType, float[] totalStat)
        {
            // Returns one float per eProperty, summing the stat-conversion effects of the passives
            // whose run term equals applyType.
            float[] returnSlot = new float[(int)eProperty.max];

            foreach (var skill in skillList)
            {
                if (skill._RunTerm != applyType)
                {
                    continue;
                }
                foreach (var Effective in skill._EffectiveList)
                {
                    var effectiveDic = CalcPropertyByTransStatPassive(Effective, totalStat);
                    if (effectiveDic == null)
                    {
                        continue;
                    }

                    // CalcPropertyByTransStatPassive returns exactly one entry, so the first
                    // element is the whole result.
                    var effective = effectiveDic.ElementAt(0);
                    eProperty property = effective.Key;
                    float value = effective.Value;

                    // Effects that map to eProperty.none are dropped.
                    if (property != eProperty.none)
                    {
                        returnSlot[(int)property] += value;
                    }
                }
            }

            return returnSlot;
        }

        public List<DataForm.PassiveSkill> GetCrestPassiveList(List<int> crestIndexList, System.Func<DataForm.PassiveSkill, bool> checkFunc)
        {
            List<DataForm.PassiveSkill> returnList = new List<DataForm.PassiveSkill>();
            // Crest passive rows are loaded once; each crest's passive indices are matched against
            // them in order.
            List<DataForm.PassiveSkill> passiveList = GameData.GetTable<DataTable.PassiveSkill>().GetDataList(eUnitName.CrestPassive_Index);
            foreach (var crestIndex in crestIndexList)
            {
                var passiveIndexList = GameData.GetTable<DataTable.CrestBase>().GetPassiveList(crestIndex);
                for (int i = 0; i < passiveIndexList.Count; i++)
                {
                    // A crest listed twice, or a passive shared by two crests, is checked and
                    // added once per listing.
                    DataForm.PassiveSkill checkPassive = passiveList.Find(delegate (DataForm.PassiveSkill obj)
                    {
                        return obj.Hero_PSkill_Idx == passiveIndexList[i];
                    });

                    if (checkFunc(checkPassive))
                    {
                        returnList.Add(checkPassive);
                    }
                }
            }

            return returnList;
        }

        Dictionary<eProperty, float> CalcPropertyByTransStatPassive(DataForm.PassiveSkillEffective effective, float[] totalStat)
        {
            // Only trans_stat_idx effects whose effect kind lies in the HP to MD range convert;
            // anything else returns null.
            if (effective.P_Skill_Type_Idx != eActionType.trans_stat_idx)
            {
                return null;
            }

            ePassiveSkillEffType eff = effective.P_Skill_Eff_Idx;
            if (eff < ePassiveSkillEffType.HP || eff > ePassiveSkillEffType.MD)
            {
                return null;
            }

            // 일단 능력치만.
            eMathType mathType = effective.P_Skill_Val_Type_Idx;
            // The source stat is read from totalStat at P_Skill_Idx; the effect kind is cast to
            // eProperty by its number to name the target stat.
            float stat = totalStat[effective.P_Skill_Idx];
            float value = effective.P_Skill_Val;

            float result = StatMath.CalcMathTypeValue(mathType, stat, value);

            Dictionary<eProperty, float> returnDic = new Dictionary<eProperty, float>();
            returnDic.Add((eProperty)eff, result);

            return returnDic;
        }

        public float CalcPropertyByCrestPassive(List<DataForm.PassiveSkill> skillList, eProperty stat, float baseValue)
        {
            float returnValue = 0;
            foreach (DataForm.PassiveSkill passiveSkill in skillList)
            {
                foreach (DataForm.PassiveSkillEffective effective in passiveSkill._EffectiveList)
                {
                    // Uses the table's P_Skill_Val directly rather than a runtime total value, so
                    // skill level does not enter this sum.
                    returnValue += CalcPropertyByPassive(effective.P_Skill_Type_Idx, effective.P_Skill_Val_Type_Idx, effective.P_Skill_Val, stat, baseValue);
                }
            }

            return returnValue;
        }
        #endregion
        #endregion
        #endregion
    }
}
