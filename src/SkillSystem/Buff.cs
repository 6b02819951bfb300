/*
 * Runs one buff or debuff on a unit, and subclasses add their own behaviour through hooks. Setup
 * loads a table row and a level, then rebuilds the BuffEffective values and the BuffTimer;
 * SetupforStart binds the owner and caster. StartBuff applies the forced state, stat modifiers,
 * conditions, effects, text and sound, and caches _lastDamage before calling OnStartBuff. Update
 * advances the timer and calls UpdateTickEffective on each tick. EndBuff removes everything it
 * added, spawns any sub-buff and returns the owner to standing. Stat modifiers are tracked by
 * generated keys and effects by their GameObjects, so one instance can be reused through Setup.
 */
using UnityEngine;
using System.Collections.Generic;


namespace SkillSystem
{
    // 기본적으로 상태형은 시간 갱신 되면서 발동되고
    // 즉시형은 시간 개념없이 발동됨.
    public class Buff
    {
        /// <summary>
        /// Backing field that is written only through _StackCount, so every change keeps the
        /// previous count in _StackCountOld.
        /// </summary>
        int _stackCount;// 버프 스택에 따른 수치 증가

        // 파라메터 참조. (_TotalValue는 Base Table에서 넣고 계산)
        protected int _lastDamage;

        /// 프로퍼티 배포 관리객체들
        List<string> _propertyKeys = new List<string>();
        /// <summary>
        /// GameObjects spawned by PlayEffect; StopEffect stops each one through the owner's
        /// effector and then empties the list.
        /// </summary>
        List<GameObject> _effectList = new List<GameObject>();

        // 전투력에 반영되면 안됨
        Dictionary<ePassiveTypeRef, System.Func<bool, float>> _calcPassiveTypeRefes
            = new Dictionary<ePassiveTypeRef, System.Func<bool, float>>(new EnumComparer.PassiveTypeRefComparer());

        /// <summary>
        /// Every constructor ends in Init, which creates a fresh BuffEffective and BuffTimer that
        /// Setup later reconfigures for the table row and level.
        /// </summary>
        public Buff(bool isMoba = false)
        {
            Init(eUnitStateType.none, eUnitCondition.Non, isMoba);
        }

        public Buff(eUnitCondition conditionType, bool isMoba)
        {
            Init(eUnitStateType.none, conditionType, isMoba);
        }

        /// <summary>
        /// A stateType other than none or move is forced on the owner at start and released at end.
        /// </summary>
        public Buff(eUnitStateType stateType,
            eUnitCondition conditionType, bool isMoba)
        {
            Init(stateType, conditionType, isMoba);
        }

        // 해당 버프 활성 여부
        public bool _Active { get; set; }
        /// <summary>
        /// Set to true only at the end of StartBuff, and reset to false on every Setup.
        /// </summary>
        public bool _IsRuning { get; set; }
        public int _Level { get; private set; }
        /// <summary>
        /// Must be assigned by Setup before any name, type, stack or position accessor is read,
        /// because they dereference it directly.
        /// </summary>
        public DataForm.Buff _Data { get; set; }
        public string _Name
        {
            get { return _Data._TypeName; }
        }
        public string _IconName
        {
            get { return _Data._HeadUpIconName; }
        }

        protected string _ActorEffResName
        {
            get { return _Data._ActorEffectResName; }
        }
        protected EffectBase _ActorEffRes { get; set; }

        protected string _TargetEffResName
        {
            get { return _Data._TargetEffectResName; }
        }
        // 여러명일 경우 마지막 대상에만 이펙트 표시됨.
        protected EffectBase _TargetEffRes { get; set; }

        // 버프 수치
        public BuffEffective _Effective { get; set; }
        public DataForm.BuffEffective _EffectiveData
        {
            get { return _Effective._Data; }
        }

        /// <summary>
        /// Kept in _Effective; OnRefresh adds the incoming buff's value on each accepted stack, so
        /// the value grows with the stack count.
        /// </summary>
        public float _TotalValue
        {
            get { return _Effective._TotalValue; }
            set { _Effective._TotalValue = value; }
        }

        /// <summary>
        /// The setter also writes the timer's duration, so the two stay in step; writing
        /// _Effective._TotalTime directly would leave the timer unchanged.
        /// </summary>
        public float _TotalTime
        {
            get { return _Effective._TotalTime; }
            set
            {
                _Effective._TotalTime = value;
                _BuffTimer._Duration = value;
            }
        }
        public float _RemainTime
        {
            get { return _BuffTimer._Remain; }
        }

        /// <summary>
        /// Compares against the PassiveTypeRefIdx of the currently loaded effective data.
        /// </summary>
        public bool IsPassiveTypeRef(ePassiveTypeRef type)
        {
            return _EffectiveData.PassiveTypeRefIdx == type;
        }

        // 버프 업데이트 주기 Gauge
        public BuffTimer _BuffTimer { get; private set; }

        /// <summary>
        /// Assigned by SetupforStart; almost every start and end step dereferences it.
        /// </summary>
        protected Unit _Owner { get; set; }
        public Unit GetOwner()
        {
            return _Owner;
        }

        /// <summary>
        /// CalcFromCaster returns 0 when this is null, and PlayEffect skips the actor effect.
        /// </summary>
        protected Unit _Caster { get; set; }
        public Unit GetCaster()
        {
            return _Caster;
        }

        public bool _ApplyAliveOnly { get; protected set; }

        public eBuffType _BuffType
        {
            get { return _Data._Type; }
        }

        /// <summary>
        /// Reset to true on every Setup; BuffAbsorption turns it off when it starts.
        /// </summary>
        public bool _AutoRemove { get; protected set; }

        #region 스택 버프 설정
        // 버프 중첩됐을때 갱신 유무 검사
        public bool _Refresh { get; set; }

        // 버프 중첩 횟수
        public int _StackCount
        {
            get { return _stackCount; }
            // Each assignment, including the += in OnRefresh, first copies the old count; going
            // from 2 to 3 leaves _StackCountOld at 2.
            set
            {
                _StackCountOld = _stackCount;
                _stackCount = value;
            }
        }
        public int _StackCountOld { get; set; }

        // 버프 중첩 횟수 1이상 최대치 제한, -1은 갯수 무제한.
        public int GetMaxStackCount()
        {
            return _Data._BuffStack;
        }

        // 스택 버프 적용 여부, 현재 중첩갯수가 0인경우 처음 갱신에 대한 유무 
        public bool CanStack()
        {
            // -1 means unlimited, so the result is always true; a positive max allows stacking
            // while the count is below it (max 3: count 2 gives true, count 3 gives false). A max
            // of 0 or any other negative never stacks.
            return GetMaxStackCount() == -1 || (GetMaxStackCount() > 0 && _StackCount < GetMaxStackCount());
        }

        // 버프 중첩됐을때 갱신으로 Play 유무 검사.
        public bool IsPlayEffectWhenRefresh()
        {
            // Only unlimited-stack buffs (-1) replay the actor and target effects when refreshed.
            return GetMaxStackCount() == -1;
        }
        #endregion

        /// <summary>
        /// Unit state forced at start; none skips state handling at both start and end.
        /// </summary>
        eUnitStateType _StateType { get; set; }
        /// <summary>
        /// Non means no condition is added at start or removed at end.
        /// </summary>
        eUnitCondition _ConditionType { get; set; }

        #region 버프, 디버프 체크.

        bool IsBuffType(eBuffType buffType)
        {
            return _BuffType == buffType;
        }

        public bool IsDebuff()
        {
            return IsBuffType(eBuffType.debuff);
        }

        public bool IsBuff()
        {
            return IsBuffType(eBuffType.buff);
        }

        public virtual bool IsPassiveBuff()
        {
            return false;
        }

        /// <summary>
        /// Set from the table by SetupPositionType; PlayEffect uses it when attaching effects to
        /// the owner.
        /// </summary>
        public eBuffPositionType _PositionType { get; set; }

        bool ComparePosition(eBuffPositionType type)
        {
            return _PositionType == type;
        }

        public bool IsPositionHead()
        {
            return ComparePosition(eBuffPositionType.head);
        }
        public bool IsPositionBody()
        {
            return ComparePosition(eBuffPositionType.body);
        }
        public bool IsPositionBottom()
        {
            return ComparePosition(eBuffPositionType.bottom);
        }

        /// <summary>
        /// Reset to true on every Setup; when it is false, EndBuff skips spawning the sub-buff.
        /// </summary>
        public bool _ApplySubbuffFlag { get; set; }
        #endregion

        /// <summary>
        /// Fixed at construction and passed into each BuffEffective setup.
        /// </summary>
        public bool _IsMoba { get; private set; }

        public bool _IsSubBuff { get; set; }

        /// <summary>
        /// 효과의 일시정지에만 사용함.
        /// </summary>
        /// <param name="pause"></param>
        public virtual void SetPause(bool pause) {}

        /// <summary>
        /// Hook for subclasses that need the attacker and the attack context; the base does
        /// nothing.
        /// </summary>
        public virtual void Setup(Unit attacker, AttackOperation attackOP) {}

        /// <summary>
        /// Called last in StartBuff, after the modifiers, conditions, effects and _lastDamage are
        /// in place.
        /// </summary>
        protected virtual void OnStartBuff() {}

        /// <summary>
        /// Called by EndBuff after the modifiers, conditions and effects are removed and the
        /// sub-buff is added, but before the standing state is restored.
        /// </summary>
        protected virtual void OnEndBuff() {}

        /// <summary>
        /// Called by Update each time the timer reports a tick.
        /// </summary>
        protected virtual void UpdateTickEffective() {}

        #region click: Init

        void Init(eUnitStateType stateType,
            eUnitCondition conditionType, bool isMoba)
        {
            _IsMoba = isMoba;

            // At construction _Owner is still null, so ClearProperty and StopEffect only empty
            // their lists here.
            InitDefaultValueForReuse();

            _StateType = stateType;                 // 캐릭터의 변경 상태;;
            _ConditionType = conditionType;         // 캐릭터 상태에 넣을 값

            _Effective = new BuffEffective();
            _BuffTimer = new BuffTimer();

            InitPassiveTypeRef();
        }

        /// <summary>
        /// Clears the previous use of a reused instance while _Owner still points at the old owner:
        /// its stat modifiers and effects are removed, then the flags and stack counts are reset.
        /// </summary>
        void InitDefaultValueForReuse()
        {
            ClearProperty();

            StopEffect();

            _Refresh = true;

            _StackCount = 0;
            _StackCountOld = 0;

            _ApplyAliveOnly = true;
            _AutoRemove = true;

            _ApplySubbuffFlag = true;

            _Active = false;
            _IsSubBuff = false;
            _IsRuning = false;
        }

        /// <summary>
        /// Must run before StartBuff, because every start step uses _Owner.
        /// </summary>
        public void SetupforStart(Unit owner, Unit caster)
        {
            _Owner = owner;
            _Caster = caster;

            _Active = true;
        }

        /// <summary>
        /// Looks up the Buff table row by id and delegates to the row-based Setup.
        /// </summary>
        public void Setup(int id, int level, bool isSubBuff = false)
        {
            DataForm.Buff tableData = GameData.GetTable<DataTable.Buff>().GetData(id);
            
            Setup(tableData, level, isSubBuff);
        }

        // 상태 버프 상태 및 갱신 상태 플래그 초기화
        public void Setup(DataForm.Buff tableData, 
            int level, bool isSubBuff = false)
        {
            // Runs before _Data is replaced, so anything left from the previous use is cleared
            // first.
            InitDefaultValueForReuse();

            _Level = level;

            _Data = tableData;
            _IsSubBuff = isSubBuff;

            // 버프 효과 설정하기
            if (_Effective != null)
            {
                _Effective.Setup(tableData._Effective, level, _IsMoba);
            }
            else
            {
                _Effective = new BuffEffective(tableData._Effective, level, _IsMoba);
            }

            // 버프 Timer 설정
            if (_BuffTimer != null)
            {
                // _TotalTime is read after _Effective.Setup, so the timer gets the duration of the
                // new level together with the effective data's Tick.
                _BuffTimer.Setup(_TotalTime, _EffectiveData.Tick);
            }
            else
            {
                _BuffTimer = new BuffTimer(_TotalTime, _EffectiveData.Tick);
            }

            SetupPositionType(tableData);
        }

        /// <summary>
        /// Merges a newly applied buff into this running one; a null newBuff does nothing.
        /// </summary>
        public void OnRefresh(Buff newBuff)
        {
            bool TRUE = true;   // 편집용
            if (newBuff == null)
            {
                return;
            }

            // Defaults to _Refresh, which every Setup resets to true.
            bool refresh = _Refresh;
            
            // 스턴 버프만 현재 상태로 판단
            if (newBuff._Data._ActionType == eActionType.stun)
            {
                // For a stun buff, only whether the owner is currently stunned decides the
                // refresh, overriding _Refresh.
                refresh = _Owner._StateManager.IsCurrentStateType(
                    eUnitStateType.stun) == TRUE;
            }
            
            // true일 경우 또는
            // 상태를 받는 버프인 경우(부드러운 상태 연출 방식)
            if (refresh)
            {
                // The text effect replays on every refresh; the actor and target effects replay
                // only for unlimited stacks.
                PlayBuffTextEffect();
                
                PlayActorAndTargetEffect_Refresh();

                // The timer restarts from the new buff's total time even when stacking is not
                // allowed.
                _BuffTimer.Reset(newBuff._TotalTime);

                // For example, with max 3 and count 1, the values are summed, one more modifier
                // per property is added from newBuff's effective, and the count becomes 2. Earlier
                // modifiers stay, so the bonuses build up per stack.
                if (CanStack())
                {
                    _TotalValue += newBuff._TotalValue;
                    GetPropertyList(newBuff._Data._ActionType).ForEach((obj) =>
                    {
                        if (obj != eProperty.none)
                            AddProperty(_Owner, newBuff._Effective, obj);
                    });
                    _StackCount += 1;
                }
            }
        }

        // 버프 아이콘 표시될 위치
        void SetupPositionType(DataForm.Buff tableData)
        {
            // A missing row or an empty position string yields the non position.
            if (tableData == null || string.IsNullOrEmpty(tableData._Position))
            {
                _PositionType = eBuffPositionType.non;
            }
            else
            {
                _PositionType = BLUtils.ParseEnum<eBuffPositionType>(tableData._Position);
            }
        }
        
        #endregion

        // 버프 최종 갱신 시간인지
        public bool IsEnd()
        {
            return _BuffTimer.IsEnd();
        }
        /// <summary>
        /// The forced state is applied first and _lastDamage is computed before OnStartBuff, so
        /// hooks such as BuffDamage's can use it.
        /// </summary>
        public void StartBuff()
        {
            CheckChangeStateByBuff();
            AddProperty(_Data._ActionType);    // 있어야 되는 녀석!

            AddCondition();
            PlayActorAndTargetEffect();
            PlayBuffTextEffect();
            PlaySound();

            SetupLastDamage();

            _IsRuning = true;

            // The first start of a stackable buff counts as one stack; a non-stackable buff stays
            // at 0.
            if (CanStack() && _StackCount == 0)
                _StackCount = 1;

            OnStartBuff();
        }

        void PlaySound()
        {
            _Owner.PlaySound(_Data._SoundIdx);
        }

        void CheckChangeStateByBuff()
        {
            // none and move never force a state. _CanChangeState is opened to allow the change and
            // left false if the change succeeded, until SetStateStanding sets it back to true.
            bool changeStateValid = _StateType != eUnitStateType.none && _StateType != eUnitStateType.move;

            if (changeStateValid)
            {
                _Owner._StateManager._CanChangeState = true;

                if (_Owner.ChangeState(_StateType, false, false))
                {
                    _Owner._StateManager._CanChangeState = false;
                }
            }
        }
        

        // UI - BuffText..
        void PlayBuffTextEffect()
        {
            // Queues this buff's text effect on the owner's buff manager.
            _Owner._BuffManager.AddBuffTextEff(this);
        }

        void SetupLastDamage()
        {
            // An immediate type uses the immediate calculation; anything else uses the dot
            // calculation, which returns 0 when the type is not a dot type either.
            _lastDamage = IsImmediatelyType() ? 
                CalcImmediatelyBaseLastDamage() : CalcDotBaseLastDamage();
        }

        void PlayActorAndTargetEffect_Refresh()
        {
            if (IsPlayEffectWhenRefresh())
                PlayActorAndTargetEffect();
        }

        void PlayActorAndTargetEffect()
        {
            // Each effect plays only when its optimization flag is on. The actor effect plays on
            // the caster and the target effect on the owner, and PlayEffect attaches both to the
            // owner.
            if (SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Buff_ActorEffect))
            {
                _ActorEffRes = PlayEffect(_Caster, _ActorEffResName);
            }

            if (SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Buff_TargetEffect))
            {
                _TargetEffRes = PlayEffect(_Owner, _TargetEffResName);
            }
        }

        /// <summary>
        /// ClearProperty removes every modifier, including the ones added by stacks; the sub-buff
        /// is added before OnEndBuff, and _Active is cleared last.
        /// </summary>
        public void EndBuff()
        {
            ClearProperty();
            RemoveConditon();
            StopEffect();
            AddSubBuff();
            
            OnEndBuff();

            SetStateStanding();

            _Active = false;
        }

        void SetStateStanding()
        {
            // With no forced state, _CanChangeState is left untouched.
            if (_StateType == eUnitStateType.none)
            {
                return;
            }

            _Owner._StateManager._CanChangeState = true;

            // The state lock is always released, but the owner returns to standing only if it is
            // alive and no other buff holds the same state type.
            if (_Owner.IsAlive() &&
                _Owner._BuffManager.IsHaveBuffState(_StateType) == false)
            {
                _Owner.ChangeState_Standing(true, false);
            }
        }

        void AddSubBuff()
        {
            if (_ApplySubbuffFlag == false)
            {
                return;
            }

            // The sub-buff is looked up by this buff's table index and is given this buff's level.
            DataForm.BuffInfo subBuffInfo = BuffManager.GetSubBuffInfo(_Data._Idx);

            if (subBuffInfo != null)
            {
                subBuffInfo._level = _Level;
                _Owner.AddBuffMySelf(subBuffInfo, false, true, true);
            }
        }

        public virtual void Update(float dt)
        {
            // The timer's Update returns true on a tick, which triggers the subclass tick effect.
            if (_BuffTimer.Update(dt))
            {
                UpdateTickEffective();
            }
        }

        public bool IsValidResName(string name)
        {
            return StaticFunction.GameUtils.IsValidResName(name);
        }

        // 여러 객체에게 뿌리는 경우  / 2018.03.15
        EffectBase PlayEffect(Unit unit, string name)
        {
            // A null unit or an invalid resource name returns null without adding anything to
            // _effectList.
            if (null == unit)
            {
                return null;
            }

            if (IsValidResName(name) == false)
            {
                return null;
            }

            EffectBase res = unit._Effector.PlayEffect(
                //name, buff effecticve - TotalTime, unit adaptor - Scale
                name, 0.0f, 1.0f
                );

            if (res != null)
            {
                // The effect is attached to _Owner at _PositionType whichever unit played it, and
                // is recorded so StopEffect can stop it.
                _Owner.AttachTo(res.gameObject, _PositionType);
                _effectList.Add(res.gameObject);
            }

            return res;
        }

        void StopEffect()
        {
            // Effects are stopped only when an owner exists, but the list and both references are
            // cleared in every case.
            if (null != _Owner)
            {
                _effectList.ForEach((obj) => { _Owner._Effector.StopEffect(obj); });
            }
            _effectList.Clear();

            _ActorEffRes = null;
            _TargetEffRes = null;
        }

        void RemoveConditon()
        {
            // Mirrors AddCondition, so the same conditions are removed at end that were added at
            // start.
            if (_ConditionType != eUnitCondition.Non)
            {
                _Owner.RemoveCondition(_ConditionType, true);
            }

            // 이 플래그는 오직 무적 버프만 사용해서
            // 1순위 무적플래그를 제외하고 모두 Remove
            if (IsDisableInteraction())
            {
                _Owner.RemoveCondition(eCondtionComplex.ImmuneDamagedAction);
            }
        }

        bool IsDisableInteraction()
        {
            // Only a table value of exactly 1 counts as set.
            return _Data._DisableInteraction == 1;
        }

        void AddCondition()
        {
            if (_ConditionType != eUnitCondition.Non)
            {
                _Owner.AddCondition(_ConditionType);
            }

            // 이 플래그는 오직 무적 버프만 사용해서
            // 1순위 무적플래그를 제외하고 모두 Add
            if (IsDisableInteraction())
            {
                _Owner.AddCondition(eCondtionComplex.ImmuneDamagedAction);
            }
        }

        // 능력치표에 기본 있는 거
        protected void AddProperty(float add)
        {
            // Adds the same flat value to every property of this buff's action type, with no
            // math-type conversion; BuffAbsorption uses it for absorbed amounts.
            List<eProperty> targets = GetPropertyList(_Data._ActionType);

            targets.ForEach((obj) => { AddProperty(add, obj); }); 
        }

        // 캐릭터 능력치에 버프능력치 배포.
        // GetActionType은 DB에 컬럼값
        void AddProperty(eActionType actionType)
        {
            // Each property's amount is computed from _Effective through CalcPropertyValue.
            List<eProperty> targets = GetPropertyList(actionType);

            targets.ForEach((obj) => { AddProperty(obj); });
        }

        List<eProperty> GetPropertyList(eActionType actionType)
        {
            // Properties affected by an action type come from the ActionType table.
            return GameData.GetTable<DataTable.ActionType>().GetEffectiveProperty(actionType);
        }

        //eProperty property 
        string AddProperty(eProperty property)
        {
            if (property == eProperty.none)
            {
                return string.Empty;
            }

            return AddProperty(_Owner, _Effective, property);
        }

        protected string AddProperty(Unit owner, BuffEffective effective, eProperty property)
        {
            float AddValue = CalcPropertyValue(owner, effective, property);

            return AddProperty(owner, AddValue, property);
        }

        // 캐릭터 능력치에 기본능력치 배포.
        protected string AddProperty(float AddValue, eProperty property)
        {
            return AddProperty(_Owner, AddValue, property);
        }

        protected string AddProperty(Unit owner, float AddValue, eProperty property)
        {
            // A zero value adds no modifier and returns an empty key, so nothing is tracked.
            if (AddValue == 0.0f)
            {
                return string.Empty;
            }

            // A unique key per modifier lets ClearProperty remove exactly this buff's entries from
            // the owner's stats.
            string key = MakeUniqueIndexer.GetKey();

            owner._stat.AddBuffProperty(key, property, AddValue);

            _propertyKeys.Add(key);

            return key;
        }

        float CalcPropertyValue(Unit owner, 
            BuffEffective effective, eProperty property)
        {
            // Reads the owner's basic stat, not the total, after mapping the Normal_ attack
            // properties to their plain forms.
            float baseValue = owner._stat.GetBasicStatValue(
                TransProperty(property));    // 기본 Property
            
            // The effective data's math type combines the base stat with the total value.
            return StaticFunction.StatMath.CalcMathTypeValue(
                effective._Data.CalculatingTypeIdx,
                baseValue, effective._TotalValue);
        }

        eProperty TransProperty(eProperty property)
        { 
            // 버프 배포 위해 사용할 능력치형 데이터로 변경
            Dictionary<eProperty, eProperty> dict =
                new Dictionary<eProperty, eProperty>()
            {
                {
                    eProperty.Normal_M_Atk,
                    eProperty.M_Atk
                },
                {
                    eProperty.Normal_P_Atk,
                    eProperty.P_Atk
                },
            };

            eProperty transProperty = eProperty.none;

            // Normal_M_Atk maps to M_Atk and Normal_P_Atk to P_Atk; any other property is returned
            // unchanged.
            if (dict.TryGetValue(property, out transProperty))
            {
                return transProperty;
            }

            return property;
        }

        void ClearProperty()
        {
            // Without an owner, the keys are discarded without removing anything.
            if (_Owner != null)
            {
                _propertyKeys.ForEach((obj) => { _Owner._stat.RemoveBuffProperty(obj); });
            }

            _propertyKeys.Clear();
        }

        #region click: PassiveTypeRef

        /// <summary>
        /// Immediate and dot variants share one calculator; IsImmediatelyType and IsDotType decide
        /// when each runs. An unregistered type such as weapon makes CalcPssiveTypeRef return 0.
        /// </summary>
        void InitPassiveTypeRef()
        {
            AddPassiveType(ePassiveTypeRef.immediately_health, CalcFromOwnerHealth);
            AddPassiveType(ePassiveTypeRef.dot_health, CalcFromOwnerHealth);

            AddPassiveType(ePassiveTypeRef.immediately_p_atk, CalcFromCasterPhysicAtk);
            AddPassiveType(ePassiveTypeRef.dot_p_atk, CalcFromCasterPhysicAtk);
            AddPassiveType(ePassiveTypeRef.immediately_m_atk, CalcFromCasterMagicAtk);
            AddPassiveType(ePassiveTypeRef.dot_m_atk, CalcFromCasterMagicAtk);
            AddPassiveType(ePassiveTypeRef.immediately_all_atk, CalcFromCasterAllAtk);
            AddPassiveType(ePassiveTypeRef.dot_all_atk, CalcFromCasterAllAtk);
        }

        void AddPassiveType(ePassiveTypeRef passiveType, System.Func<bool, float> func)
        {
            // A key already present keeps its first calculator.
            if (_calcPassiveTypeRefes.ContainsKey(passiveType) == false)
            {
                _calcPassiveTypeRefes.Add(passiveType, func);
            }
        }

        float CalcMathTypeValue(float baseValue)
        {
            return StaticFunction.StatMath.CalcMathTypeValue(
                            _EffectiveData.CalculatingTypeIdx,
                            baseValue, _Effective._TotalValue);
        }

        /// <summary>
        /// Ignores the flag and always scales the owner's total MaxHp.
        /// </summary>
        float CalcFromOwnerHealth(bool isTrueDamage = true)
        {
            float ownerHealth = _Owner._stat.GetTotalStatValue(eProperty.MaxHp);
            return CalcMathTypeValue(ownerHealth);
        }

        /// <summary>
        /// Sum of the magic-based and physical-based results, each already scaled by the math type.
        /// </summary>
        float CalcFromCasterAllAtk(bool isTrueDamage)
        {
            return 
                CalcFromCasterMagicAtk(isTrueDamage) + CalcFromCasterPhysicAtk(isTrueDamage);
        }

        float CalcFromCasterMagicAtk(bool isTrueDamage)
        {
            return CalcFromCaster(isTrueDamage, eProperty.M_Atk);
        }

        float CalcFromCasterPhysicAtk(bool isTrueDamage)
        {
            return CalcFromCaster(isTrueDamage, eProperty.P_Atk);
        }

        float CalcFromCaster(bool isTrueDamage, eProperty property)
        {
            if (_Caster == null)
            {
                return 0.0f;
            }

            // When true, the caster's total stat is used; when false, the caster's last dealt
            // damage of that kind.
            float casterValue = 
                isTrueDamage == false ? GetLastDamage(_Caster, property) : GetTrueDamage(_Caster, property);
            
            return CalcMathTypeValue(casterValue);
        }

        float GetTrueDamage(Unit owner, eProperty property)
        {
            // The int cast drops the fraction, so 152.7 becomes 152.
            return (int)owner._stat.GetTotalStatValue(property);
        }

        float GetLastDamage(Unit owner, eProperty property)
        {
            // Reads _Caster's last physical or magic damage; any other property gives 0.
            if (property == eProperty.P_Atk)
            {
                return _Caster._LastPhysicalDamage;
            }
            else if (property == eProperty.M_Atk)
            {
                return _Caster._LastMagicDamage;
            }
            else
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// Returns 0 unless the buff is an immediate type, and rounds the last-damage-based value
        /// to the nearest int.
        /// </summary>
        public int CalcImmediatelyBaseLastDamage()
        {
            return IsImmediatelyType() ? 
                Mathf.RoundToInt(CalcPssiveTypeRef(isTrueDamage: false)) : 0;
        }

        public int CalcDotBaseLastDamage()
        {
            return IsDotType() ? 
                Mathf.RoundToInt(CalcPssiveTypeRef(isTrueDamage: false)) : 0;
        }

        /// <summary>
        /// The true-damage variants use the caster's stats or the owner's MaxHp instead of last
        /// damage; the recovery buffs use these.
        /// </summary>
        public int CalcImmediatelyBaseTrueDamage()
        {
            return IsImmediatelyType() ?
                Mathf.RoundToInt(CalcPssiveTypeRef(isTrueDamage: true)) : 0;
        }

        public int CalcDotBaseTrueDamage()
        {
            return IsDotType() ?
                Mathf.RoundToInt(CalcPssiveTypeRef(isTrueDamage: true)) : 0;
        }

        /// <summary>
        /// Reads the table's effective row (_Data._Effective), the same row whose index selects the
        /// calculator.
        /// </summary>
        public bool IsDotType()
        {
            return _Data._Effective.PassiveTypeRefIdx == ePassiveTypeRef.dot_health ||
                _Data._Effective.PassiveTypeRefIdx == ePassiveTypeRef.dot_all_atk ||
                _Data._Effective.PassiveTypeRefIdx == ePassiveTypeRef.dot_m_atk ||
                _Data._Effective.PassiveTypeRefIdx == ePassiveTypeRef.dot_p_atk;
        }

        public bool IsImmediatelyType()
        {
            return _Data._Effective.PassiveTypeRefIdx == ePassiveTypeRef.immediately_health ||
                _Data._Effective.PassiveTypeRefIdx == ePassiveTypeRef.immediately_all_atk ||
                _Data._Effective.PassiveTypeRefIdx == ePassiveTypeRef.immediately_m_atk ||
                _Data._Effective.PassiveTypeRefIdx == ePassiveTypeRef.immediately_p_atk;
        }

        /// <summary>
        /// A reference type missing from the table yields 0 instead of failing.
        /// </summary>
        float CalcPssiveTypeRef(bool isTrueDamage)
        {
            System.Func<bool, float> func = null;

            if (_calcPassiveTypeRefes.TryGetValue(
                _Data._Effective.PassiveTypeRefIdx, out func))
            {
                return func(isTrueDamage);
            }

            return 0.0f;
        }
        #endregion
    }
}
