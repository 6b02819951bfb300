/*
 * Holds a unit's states keyed by type and switches between them in two steps. SetReserveState
 * validates and stores the next state; ChangeState(bool) checks again, exits the current state,
 * enters the reserved one and reports the change through _onChangedCallback. The checks cover the
 * lock, a current dead state, priority rules when _CheckPriorityFlag is set, waiting for an end
 * animation, and repeats of the same state. Before switching, CheckDead replaces the reservation
 * with the dead state when the owner's HP says it is dead. A current state must be set through
 * SetCurrentState first, since the change paths call methods on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 유닛이 가질수 있는 상태.
/// </summary>
public class StateManager
{
    public Unit _Owner { get; private set; }
    public UnitState _PrevState { get; private set; }
    public UnitState _CurrentState { get; private set; }
    public UnitState _ReserveState { get; private set; }
    public bool _CanChangeState { get; set; }
    public bool _CheckPriorityFlag { get; set; }

    public StateManager(Unit owner)
    {
        _Owner = owner;
        Init();
    }

    private void Init()
    {
        _PrevState = null;
        _CurrentState = null;
        _ReserveState = null;

        _changeStateWhenEndAni = false;

        _CanChangeState = true;

        _CheckPriorityFlag = false;
        _Lock = false;
    }

    private bool _changeStateWhenEndAni;//ReserveState 는 변경중에도 변경될 수 있기에 changeState 상태를 변경한다.
    private bool _lock;//상태 변경을 차단하는 락.( 다른 액션 진행시 reserve 체크시 해당 상태 변경에 대한 액션(달리기 등)을 차단하도록 호출된다.

    public void RemoveState(eUnitStateType type)
    {
        if (_stateReposiotry.ContainsKey(type) )
        {
            _stateReposiotry.Remove(type);
        }
    }
    /// <summary>
    /// Relies on enum order: every type from attack_skill01 through skill17 inclusive is removed,
    /// and unregistered types are skipped.
    /// </summary>
    public void RemoveSkillStates()
    {
        for (var eUnitState = eUnitStateType.attack_skill01; eUnitState <= eUnitStateType.skill17; ++eUnitState)
        {
            RemoveState(eUnitState);
        }
    }

    public void AddState(UnitState state)
    {
        AddState(state._StateType, state);
    }
    /// <summary>
    /// Registering a type that is already present replaces the earlier state instead of throwing.
    /// </summary>
    private void AddState(eUnitStateType type, UnitState state)
    {
        if (HasState(type))
        {
            RemoveState(type);
        }
        _stateReposiotry.Add(type, state);
    }
    private System.Collections.Generic.Dictionary<eUnitStateType, UnitState> _stateReposiotry = new System.Collections.Generic.Dictionary<eUnitStateType, UnitState>();
    private bool HasState(eUnitStateType type)
    {
        return _stateReposiotry.ContainsKey(type);
    }
    /// <summary>
    /// Returns null for unregistered types, so SetCurrentState with such a type leaves no current
    /// state.
    /// </summary>
    public UnitState FindState(eUnitStateType type)
    {
        if (HasState(type) == false)
            return null;

        return _stateReposiotry[type];
    }
    public void SetCurrentState(eUnitStateType type)
    {
        _CurrentState = FindState(type);
    }

    // 상태 액션에 대한 락을 원하는 경우 아래 메서드 사용
    // FindState에 따라 강제로 상태 변환시 락을 걸려있을 경우 무조건 변경 차단됨. ( 삭제 원할 경우 미리 삭제 )
    public bool _Lock { get { return _lock; } set { _lock = value; } }
    /// <summary>
    /// Dead passes the lock, and force skips CanChangeState. The type must be registered, since the
    /// found state's _Param is set directly.
    /// </summary>
    public bool SetReserveState(eUnitStateType type, bool force = false, bool endAni = false, object param = null)
    {
        if (type == eUnitStateType.NONE)
            return false;

        if (_Lock == true && type != eUnitStateType.dead)
            return false;

        if (force == false)
        {
            if (CanChangeState(type, force, true) == false)
                return false;
        }

        var newState = FindState(type);

        _ReserveState = newState;
        newState._Param = param;
        // With endAni, a later non-forced ChangeState waits until the current state reports its
        // end animation.
        _changeStateWhenEndAni = endAni;
        if (endAni == true)
        {
            //현재 상태를 교체 상태 처리후 자신을 참조하는 애니메이션 이벤트는 교체 상태로 변경한다.
            _CurrentState.ClearEndAniProc();
        }
        // A successful reservation releases the lock.
        _Lock = false;
        return true;
    }

    // 상태 액션에 대한 락을 원하는 경우 아래메서드 사용. SetReserveState 에서 상태변경만 확인 위해 락이 걸림...
    public bool ChangeState(eUnitStateType type, bool force = false, bool endAni = false)
    {

        // Both steps share force. If the reservation succeeds but the change is refused, the
        // reservation stays for a later ChangeState().
        return (SetReserveState(type, force, endAni) && ChangeState(force));
    }

    public bool ChangeState(bool force = false)
    {
        if (_ReserveState == null)
            return false;

        if (_Lock == true && _ReserveState.IsStateType(eUnitStateType.dead) == false)
            return false;

        if (force == false)
        {
            // Rechecks the reserved type, including priority, because state may have moved on
            // since it was reserved.
            if (CanChangeState() == false)
                return false;

            //바꾸려는 상태가 있을 경우 상태를 종료하는 애니메이션 프레임을 재생해야 한다.
            if (_changeStateWhenEndAni == true && _CurrentState.IsEndAnimation() == false)
                return false;

            //같은 상태일 경우 변경 하지 않는다.
            if (_ReserveState._StateType == _CurrentState._StateType)
            {
                //'움직이는 상태'일경우에는 같은상태여도 진행되도록
                if (_CurrentState.IsMoveStateForMoba() == true)
                    return true;

                //평타 1,2,3의 경우는 맥시멈 공격수 카운팅을 통한 체인 어택을 적용하기 위해
                //마지막 애니메이션이 끝난 기본 공격의 경우만 예외로 변경을 허용한다.
                bool sameAndLastAttackTypeNormal = _ReserveState.IsAttackNormal() == true && _CurrentState.IsEndAnimation() == true;
                if (sameAndLastAttackTypeNormal == false)
                    return false;
            }
        }
        // CheckDead may replace the reservation with a forced dead state, so death wins even after
        // the checks above passed.
        CheckDead();

        _PrevState = _CurrentState;
        _CurrentState.Exit();

        if (_ReserveState == null)
            return false;

        _CurrentState = _ReserveState;
        // The direction byte is 1 when the owner faces left and 2 when it faces right.
        _onChangedCallback(_CurrentState._StateType, (sbyte)(_Owner._IsTowardRight == false ? 1 : 2));
        _CurrentState.Enter();

        // Clearing the reservation and lock after a switch means the next change needs a fresh
        // SetReserveState.
        _ReserveState = null;
        _Lock = false;
        return true;
    }

    private bool CanChangeState(bool checkReserveStateDead= false)
    {
        if (_ReserveState == null)
            return false;

        // Checks the reserved type without the reserve-dead test, since here the reserve itself is
        // the candidate.
        return CanChangeState(_ReserveState._StateType);
    }

    private bool CanChangeState(eUnitStateType type, bool force = false, bool checkReserveStateDead= false)
    {
        if (IsCurrentStateType(eUnitStateType.dead) == true)
            return false;

        // Used on the SetReserveState path so an already reserved dead state cannot be
        // overwritten.
        if (checkReserveStateDead == true && IsReserveStateType(eUnitStateType.dead) == true)
            return false;

        if (CanChangeByPriority(type, force) == false)
            return false;

        return _CanChangeState;
    }

    public bool IsCurrentStateType(eUnitStateType type)
    {
        return _CurrentState == null ? false : _CurrentState.IsStateType(type);
    }

    private bool IsReserveStateType(eUnitStateType type)
    {
        return _ReserveState == null ? false : _ReserveState.IsStateType(type);
    }
    public bool IsMoveStateType()
    {
        // Relies on enum order: every type from squat through move_short counts as a move state.
        return _CurrentState._StateType >= eUnitStateType.squat && _CurrentState._StateType <= eUnitStateType.move_short;

    }

    // 변경 유무의 우선순위를 판정한다.
    // 공격 상태 > 이동 상태(쪼그림 포함) > 멈춤
    private bool CanChangeByPriority(eUnitStateType type, bool force = false)
    {
        if (_CheckPriorityFlag == false)
            return true;

        // Compares against the pending reservation if there is one, else the current state;
        // priority only applies when that state is an attack.
        var prevType = _ReserveState == null ? _CurrentState._StateType : _ReserveState._StateType;
        if (IsAttackState(prevType) == false)
            return true;

        // Once the attack's last animation is reached, a move request passes regardless of
        // priority.
        if (type == eUnitStateType.move
            && _CurrentState.IsEndAnimation() == true)// 마지막 애니메이션이 도달시는 move 푠태 UI조작을 허용
            return true;

        var prevPriority = GetStatePriority(prevType, force);
        var priority = GetStatePriority(type, force);
        // Example: during an attack (2), a move while the animation runs is low_attack (1) and
        // refused, dead (3) and stun (10) are accepted.
        return priority >= prevPriority;
    }

    /// <summary>
    /// dead and win take 3 and 4 implicitly, and high_attack takes 11.
    /// </summary>
    private enum EnumPriority
    {
        none = 0,
        low_attack = 1,
        attack = 2,
        dead,
        win,
        stun = 10,
        high_attack
    }

    // 연출의 경우 연출의 재생을 우선으로 한다. 
    private EnumPriority GetStatePriority(eUnitStateType type, bool forceStanding = false)
    {
        EnumPriority result;
        if (IsAttackState(type) == true)
        {
            result = EnumPriority.attack;
        }
        else
        {
            switch (type)
            {
                case eUnitStateType.move:
                    result = EnumPriority.low_attack;
                    break;

                case eUnitStateType.standing:
                    if (forceStanding == false)
                    {
                        //공격 상태에서의 standing은 무시한다
                        bool attackEnded = _CurrentState.IsAttackState() == true && _CurrentState.IsEndAnimation() == true;
                        if (attackEnded == false)
                        {
                            result = EnumPriority.low_attack;
                            break;
                        }
                    }
                    // A forced standing, or standing after an ended attack, gets high_attack (11),
                    // so it can replace an attack; otherwise it ranks low_attack and is refused.
                    result = EnumPriority.high_attack;
                    break;

                case eUnitStateType.stun:
                    result = EnumPriority.stun;
                    break;
                case eUnitStateType.dead:
                    result = EnumPriority.dead;
                    break;

                default:                    
                    result = EnumPriority.high_attack; // 보스 몬스터들의 패턴이 높을 수 있으므로..
                    break;
            }
        }
        return result;
    }

    private bool IsAttackState(eUnitStateType type)
    {
        return (Unit.IsAttackState(type));
    }

    private void CheckDead()
    {
        // Skips the HP check when death is already reserved.
        if (_ReserveState._StateType == eUnitStateType.dead)
            return;

        if (_Owner.CheckDeadHP() == false)
            return;

        // Forced so the priority checks cannot refuse the dead state.
        SetReserveState(eUnitStateType.dead, true);
    }

    /// <summary>
    /// Defaults to an empty action so ChangeState can invoke it without a null check.
    /// </summary>
    public System.Action<eUnitStateType, sbyte> _onChangedCallback = (state, dir) => { };
}
