/*
 * Holds the runtime state of an active skill. ActiveEffective scales one effect's value to the
 * skill level, and ActiveSkill combines table data with level-scaled effects, buffs, mana cost and
 * a cooldown timer. Setup calls SetupLevel, which rebuilds effects and buffs, recomputes cooldown
 * and mana cost, and leaves the status at Waiting_CoolTime. Each frame, UpdateCoolTime advances
 * the timer and, once it stops running, derives the status from buff conditions and the owner's
 * mana; CanUse then reads that status together with the level. A skill with no owner gets its own
 * BuffManager for creating buffs.
 */
using UnityEngine;
using System.Collections.Generic;
using DataForm;
using StaticFunction;
using Random = UnityEngine.Random;

namespace SkillSystem
{
    public class ActiveEffective
    {
        public ActiveEffective(SkillEffective effectiveData, int level, bool isMoba = false)
        {
            Setup(effectiveData, level, isMoba);
        }
        public DataForm.SkillEffective _Data { get; private set; }
        public float _TotalValue { get; set; }

        public void Setup(SkillEffective effectiveData, int level, bool isMoba = false)
        {
            _Data = effectiveData;
            Setup(level, isMoba);
        }

        public void Setup(int level, bool isMoba = false)
        {
            var minValue = _Data.GetBaseValue(isMoba);
            var maxValue = _Data.GetBaseUpValue(isMoba);

            // StatMath interpolates between the base and base-up values for this level; the moba
            // flag selects which value set is read.
            _TotalValue = StatMath.CalcValuePerLevel(minValue, maxValue, level);
        }

        public bool IsAttackType(eSkillEffectiveType type)
        {
            // Ignores instance state; only the type passed in decides the result.
            return SkillEffective.IsAttackType(type);
        }
    }

    public class ActiveSkill : Skill
    {
        public ActiveSkill()
        {
        }

        public ActiveSkill(Unit owner, DataForm.ActiveSkill data, bool isOpen, int level = 0, bool isMoba = false)
        {
            Setup(owner, data, isOpen, level, isMoba);
        }

        public DataForm.ActiveSkill _Data { get; private set; }
        public List<ActiveEffective> _EffectiveList { get; private set; }
        public List<Buff> _BuffList { get; private set; }

        // UI상에서의 상황
        public eSkillStatus _Status { get; set; }
        /// <summary>
        /// Created only when the owner is null, and then used by SetupBuff in place of the owner's
        /// BuffManager.
        /// </summary>
        public BuffManager _UIBuffManager { get; set; }

        public bool _IsMoba { get; set; }

        public override eAtkType GetAtkType()
        {
            return _Data._Atk_Type_Idx;
        }
        public override eSkillSlot GetSlotNum()
        {
            return _Data._Skill_Slot_Num;
        }
        public override int GetIndex()
        {
            return _Data._ASkill_Idx;
        }
        public override ePromotion GetOpenPromotion()
        {
            return _Data._A_Skill_OpenGrade_Idx;
        }

        public void Setup(Unit owner, DataForm.ActiveSkill data, bool isOpen, int level = 0, bool isMoba = false)
        {
            // _Data is assigned after Init and before SetupLevel, because every step of SetupLevel
            // reads it.
            Init(owner, level, eSkilClass.active, isOpen, isMoba);
            
            if( owner == null )
            {
                _UIBuffManager = new BuffManager();
                _UIBuffManager.Init(owner, isMoba);
            }

            _Data = data;
            SetupLevel(level);
        }

        void Init(Unit owner, int level, eSkilClass skillClass, bool isOpen, bool isMoba)
        {
            Init(owner, level, skillClass, isOpen);
            // Set before SetupLevel runs, which passes it to the effect, buff, cooldown and mana
            // lookups.
            _IsMoba = isMoba;
        }

        public override void SetupLevel(int level)
        {
            base.SetupLevel(level);

            var data = _Data;
            // A level change rebuilds everything, and SetupCoolTime resets the status to
            // Waiting_CoolTime.
            SetupEffective(data, level);
            SetupBuff(data, level);
            SetupCoolTime(CalcCoolTime(data, level));
            SetupSkillUseMp(data, level);
        }

        void SetupEffective(DataForm.ActiveSkill data, int level)
        {
            // The same list instance is refilled on each level change, so references to it stay
            // valid.
            if (_EffectiveList == null) _EffectiveList = new List<ActiveEffective>();
            else _EffectiveList.Clear();

            for (int i = 0; i < data._effectiveList.Count; ++i)
            {
                ActiveEffective effective = new ActiveEffective(data._effectiveList[i], level, _IsMoba );
                _EffectiveList.Add(effective);
            }
        }

        void SetupBuff(DataForm.ActiveSkill data, int level)
        {
            // Uses the owner's BuffManager when an owner exists, otherwise the one created in
            // Setup.
            BuffManager buffManager = (null != _Owner) ? _Owner._BuffManager : _UIBuffManager;
            _BuffList = buffManager.CreateBuffs( data._buffInfoList, level, _IsMoba );
        }


        void SetupSkillUseMp(DataForm.ActiveSkill data, int level)
        {
            float baseMana = data.GetBaseMana(_IsMoba);
            float baseUpMana = data.GetBaseUpMana(_IsMoba);

            _MpCost = StatMath.CalcValuePerLevel(baseMana, baseUpMana, level);
        }

        void UpdateSkillStatus(bool isCTRunning, float ownerMP)
        {
            // 쿨타임이 0보다 크면 쿨타임 카운팅 중임, 쿨타임이 0보다 크면 생각할 필요도 없음
            if (isCTRunning)
            {
                return;
            }

            // Skill_Wait_a는 catch가 되면 잠깐동안 입력 대기상태로 변경된다. 따라서 default값이 skill_wait이어도 덮어쓰지 않는 것이 좋다.
            if (eSkillStatus.Wait_Next_Input == _Status)
            {
                return;
            }

            // 기본값으로 변경 후 아래에서 조건 체크
            _Status = CheckBuffActiveType(_Data._Active_Type, _Data._Active_Type_Val);

            // A mana shortage takes priority over a missing buff. With mana 10 against a cost of
            // 20 the result is NotEnoughMP even when the buff is present. With enough mana, a
            // missing buff gives Non and everything else gives Able.
            if (!IsEnoughMana(ownerMP, _MpCost))
            {
                _Status = eSkillStatus.NotEnoughMP;
            }
            else if (eSkillStatus.NotEnoughBuff != _Status)
            {
                _Status = eSkillStatus.Able;
            }
            else
            {
                _Status = eSkillStatus.Non;
            }
        }

        eSkillStatus CheckBuffActiveType(eActiveType type, int buffID)
        {
            // unit의 buff를 체크하는 경우
            if (type == eActiveType.my_buff)
            {
                // The buff is looked up by the table's Active_Type_Val.
                if (!_Owner._BuffManager.IsHaveBuff(buffID))
                {
                    return eSkillStatus.NotEnoughBuff;
                }
            }
            else if (type == eActiveType.enemy_buff)
            {
                // Searches for the owner's enemies with eActionType.burn; without a unit manager
                // the check is skipped and the result is Able.
                if (null != Unit._UnitManager)
                {
                    List<Unit> units = Unit._UnitManager.FindEnemysWithBuff(eActionType.burn, _Owner);

                    if (units.Count == 0)
                    {
                        return eSkillStatus.NotEnoughBuff;
                    }
                }
            }

            return eSkillStatus.Able;
        }

        public bool UpdateCoolTime(float deltaTime, float ownerMP)
        {
            // The timer's result decides whether status is recomputed; while it runs, the status
            // set by StartCoolTime or SetupCoolTime stays in place.
            bool isRuning = _coolTime.Update( deltaTime );

            UpdateSkillStatus(isRuning, ownerMP);

            return isRuning;
        }

        SkillCoolTime _coolTime = new SkillCoolTime();

        public void InitSkillCoolTime(int level)
        {
            // Sets only the total; unlike SetupCoolTime, the status is left unchanged.
            _coolTime.SetTotalCooltime(
                        CalcCoolTime(_Data, level));
        }

        public float CalcCoolTime(DataForm.ActiveSkill data, int level)
        {
            float baseCooltime = data.GetBaseCoolTime(_IsMoba);
            float baseUpCooltime = data.GetBaseUpCoolTime(_IsMoba);

            return StatMath.CalcValuePerLevel(baseCooltime, baseUpCooltime, level);
        }

        public void SetupCoolTime(float totalTime)
        {
            _coolTime.Setup(totalTime);
            _Status = eSkillStatus.Waiting_CoolTime;
        }

        // UI상에서 버튼을 누른 후 쿨타임 시작할 때
        public void StartCoolTime()
        {
            _coolTime.Start();
            _Status = eSkillStatus.Waiting_CoolTime;
        }

        public void ResetCoolTime()
        {
            _coolTime.Reset();
            _Status = eSkillStatus.Waiting_CoolTime;
        }

        // UI상에서 나머지 시간
        public float GetRemainCoolTime()
        {
            return _coolTime.GetRemainCoolTime();
        }

        public void AddRemainCooltime(float add)
        {
            _coolTime.AddRemainCoolTime(add);
        }

        public float GetTotalCoolTime()
        {
            return _coolTime.GetTotalCoolTime();
        }

        public void SetTotalCoolTime(float time)
        {
            _coolTime.SetTotalCooltime(time);
        }

        public void AddTotalCoolTime(float time)
        {
            _coolTime.AddTotalCooltime(time);
        }

        public void SetupAddtiveCoolTime(float time)
        {
            _coolTime.SetupAddtiveTime(time);
        }

        public bool IsCoolTimeRuning()
        {
            return _coolTime._IsRuning;
        }

        // UI
        public bool IsEnoughMana(float ownerMP, float needMP)
        {
            // Mana is not checked during Wait_Next_Input, so a follow-up input is allowed even
            // below the cost.
            if (_Status == eSkillStatus.Wait_Next_Input)
            {
                return true;
            }

            return ownerMP >= needMP;
        }

        public bool IsHaveCoolTime()
        {
            return GetTotalCoolTime() > 0;
        }

        public bool CanUse()
        {
            // A level-0 skill is never usable, even when its status is Able.
            return ( (eSkillStatus.Able == _Status || _Status == eSkillStatus.Wait_Next_Input) && _Level > 0 );
        }

        public override bool IsAttackType()
        {
            // Returns true on the first attack-type effect; an empty effect list gives false.
            foreach (var effective in _EffectiveList)
            {
                eSkillEffectiveType type = effective._Data.A_Skill_Type_Idx;
                if (effective.IsAttackType(type)) return true;
            }

            return false;
        }
    }

}
