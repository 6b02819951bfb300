/*
 * Defines several unit state variants. Some skill states wait for a repeated press of their slot
 * before moving on, some remove or pause state buffs on entry, and one warps the unit to an enemy;
 * standing and win states are defined alongside them. Each class overrides Enter, Exit, Update or
 * input hooks of UnitStateSkill or UnitState and acts on the owning unit through _Owner. In
 * UnitStateSkillNextInput, _nextInput is set either by a press of the same skill slot or, for AI
 * units, by a coroutine that watches _IsAttackedFlagForAI. Once it is set, Update routes into
 * CheckNextSkillStateInput.
 */
using Common;
using DataTypes;
using PacketModel;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//-------------------------------------------------
// 스킬 사용 - 키 중첩키(다음동작으로 전환이 가능한 스킬)
//-------------------------------------------------
public class UnitStateSkillNextInput : UnitStateSkill
{
    /// <summary>
    /// Set when the next step of the skill is requested; read on each Update and by
    /// IsShowCancelSkill, and cleared on Enter and Exit.
    /// </summary>
    protected        bool       _nextInput;

    public      UnitStateSkillNextInput(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot) {}

    protected       override    bool                IsLoopState()                               { return true; }

    public          override    void                Enter()                                     { base.Enter(); SetupNextInput(); }
    /// <summary>
    /// Clears _nextInput and, for AI units, wraps UpdateNextInput in a Task together with a
    /// TaskManager.TaskKiller task built from the animation play time. Setting the attacked flag
    /// here means the first one-second check clears the flag instead of advancing. The advance
    /// therefore comes at the second check at the earliest, unless something sets the flag again in
    /// between.
    /// </summary>
    private                     void                SetupNextInput()
    {
        _nextInput = false;

        _Owner._SkillManager.CheckActiveSkillStatus_WaitNextInput(GetAtkType(), GetSkillSlotType());
        if (_Owner.IsAIRunning() == true)
        {
            var task = new Task(UpdateNextInput());
            var timeCheckTask = new Task(TaskManager.TaskKiller(_stateAniPlayTime, task));
            _Owner._IsAttackedFlagForAI = true;
        }
    }

    public          override    void                Update(float dt)
    {
        base.Update(dt);
        // While _nextInput is set, every Update calls EndAniProc, which this class overrides to
        // call CheckNextSkillStateInput for its own slot.
        if (_nextInput == true)
        {
            EndAniProc();
        }
    }
    public          override    void                Exit()
    {
        base.Exit();

        // Passing false removes the owner's state buffs unconditionally; true would remove them
        // only once a next input had been set.
        RemoveStateBuffs(false);
        ResetCoolTime();
        StartCoolTime(false);

        _nextInput = false;
    }
    protected       override    void                EndAniProc()                                 { CheckNextSkillStateInput(GetSkillSlotType()); }
    /// <summary>
    /// The cancel option is shown only when the base allows it and no next input is pending.
    /// </summary>
    protected       override    bool                IsShowCancelSkill()                          { return (base.IsShowCancelSkill() && (_nextInput == false)); }

    /// <summary>
    /// Runs for AI units on one-second ticks. If the attacked flag is still clear since the last
    /// tick, active effects are removed, _nextInput is set and the loop ends. Otherwise the loop
    /// ends at animation end or owner death, or it clears the flag and waits another second.
    /// </summary>
    private                     IEnumerator         UpdateNextInput()
    {
        WaitForSeconds delay = new WaitForSeconds(1.0f);
        while (true)
        {
            yield return delay;
            if (_Owner._IsAttackedFlagForAI == false)
            {
                RemoveActiveEffectiveAll();
                _nextInput = true;
                break;
            }
            else
            {
                if (IsEndAnimation() == true || _Owner.IsDead() == true)
                    break;
                else
                    _Owner._IsAttackedFlagForAI = false;
            }
        }
    }

    private                     void                RemoveStateBuffs(bool checkNextInput)
    {
        if ( (checkNextInput == true) && (_nextInput == false) )
            return;
        
        _Owner.RemoveStateBuffs();
    }

    protected                   void                SetNextInput()                               { _nextInput = true; }
    public          override    bool                InputAttackSkill01()                         { return InputProc(eSkillSlot.slot01); }
    public          override    bool                InputAttackSkill02()                         { return InputProc(eSkillSlot.slot02); }
    public          override    bool                InputAttackSkill03()                         { return InputProc(eSkillSlot.slot03); }
    /// <summary>
    /// Only a press of this state's own slot sets _nextInput; presses of the other slots change
    /// nothing but still return true.
    /// </summary>
    private                     bool                InputProc(eSkillSlot skillSlotType)
    {
        if (skillSlotType == GetSkillSlotType())
            SetNextInput();

        return true;
    }


}//END : public class UnitStateSkillNextInput : UnitStateSkill

//-------------------------------------------------
// 스킬 사용 - 키 중첩키 패시브 종료시 버프 지우기 
//-------------------------------------------------
public class UnitStateSkillNextInputEnd_RemoveBuff : UnitStateSkill
{
    public      UnitStateSkillNextInputEnd_RemoveBuff(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot) {}
    /// <summary>
    /// Clears the owner's state buffs right after the base Enter.
    /// </summary>
    public      override    void                Enter()                                           { base.Enter(); _Owner.RemoveStateBuffs(); }

}//END : public class UnitStateSkillNextInputEnd_RemoveBuff : UnitStateSkill

//--------------------------------------------------
// 스킬 사용 - 키 중첩키 패시브 종료시 버프 지우지 않기 
//--------------------------------------------------
public class UnitStateSkillNextInputEnd_PauseBuff : UnitStateSkill
{
    /// <summary>
    /// Pauses the owner's state buffs while this state runs and removes them on Exit, so the paused
    /// buffs do not outlive the state.
    /// </summary>
    public      UnitStateSkillNextInputEnd_PauseBuff(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot) {}
    public      override    void                Enter()                                           { base.Enter(); _Owner.PauseStateBuffs(); }
    public      override    void                Exit()                                            { base.Exit(); _Owner.RemoveStateBuffs(); }
}//END : public class UnitStateSkillNextInputEnd_PauseBuff : UnitStateSkill

//-------------------------------------------------
// 스킬 사용 - 순간이동 
//-------------------------------------------------
public class UnitStateSkillWarp : UnitStateSkill
{
    public      UnitStateSkillWarp(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot) {}
    /// <summary>
    /// Chooses the warp target. It first looks for enemies in role range and narrows them to low
    /// HP; if none are in range, it runs a fresh low_hp enemy search instead. The first result is
    /// used, and with no result at all the unit warps to the controllable player.
    /// </summary>
    public      override    void                Enter()
    {
        base.Enter();

        var targetUnit = SingletonScene<UnitManager>.Instance.GetControllablePlayer();

        var targets = _Owner.SearchTarget(eTarget.enemy, eTargetCondition.role_range, true);
        if (targets.Count == 0)
            targets = _Owner.SearchTarget(eTarget.enemy, eTargetCondition.low_hp, true);
        else
            targets = _Owner.SearchTarget(targets, eTargetCondition.low_hp);

        if (targets.Count > 0)
            targetUnit = targets[0];

        _Owner.WarpPosition(targetUnit);
    }


}//END : public class UnitStateSkillWarp : UnitStateSkill


//-------------------------------------------------
// 가만히 서있기
//-------------------------------------------------
public class UnitStateStanding : UnitState
{
    //-------------------------------------------------
    public UnitStateStanding(Unit owner, eUnitStateType type) : base(owner, type)
    {
    }
    //-------------------------------------------------
    public override void Enter()
    {
        base.Enter();

        // While the run-to-stop animation is playing, standing is added after it instead of being
        // played at once.
        if(_Owner._AniControl.IsPlaying(eUnitAnimation.runtostop))
		{
            AddAnimation(eUnitAnimation.standing, true, GetAniTimeScale());
        }
		else
		{
            PlayAnimation(eUnitAnimation.standing, true, GetAniTimeScale());
        }
 
        // A StateParam, when given, sets the facing direction and snaps the x position to destX
        // while keeping y.
        if ( _Param != null )
        {
             var state_param = (StateParam)_Param;
            _Owner.LookAt((eUnitDir)state_param.dir);
            _Owner._Position = new Vector2(state_param.destX, _Owner._Position.y);
        }

        // Entering standing also restores jump properties, repositions effects and calls
        // OnJumpExit on the owner.
        _Owner.RestoreJumpProperty();
        _Owner.SetupEffectLocalPosition();

        _Owner.OnJumpExit();
    }
    //-------------------------------------------------
    public override float GetAniTimeScale()
    {
        // When random timing is allowed, the scale is drawn between 0.9 and 1.1, that is 1.0 minus
        // and plus 0.1; otherwise the base scale is used.
        if (CanUseRandomAniTime() == false)
            return base.GetAniTimeScale();

        float defaultValue = 1.0f;
        float interval = 0.1f;
        return _Owner._Random.Next(defaultValue - interval, defaultValue + interval);
    }

    /// <summary>
    /// OnDash is called only when the owner's dash condition for that side is set, and its result
    /// is returned; otherwise the result is false. For example, inputRight true with
    /// _DashConditionRight false returns false without calling OnDash.
    /// </summary>
    private bool CheckDashCondition(bool inputRight)
    {
        bool isDashCondition = (inputRight && _Owner._DashConditionRight) || (!inputRight && _Owner._DashConditionLeft);
        if (isDashCondition == true)
            return _Owner.OnDash(inputRight);

        return isDashCondition;
    }

    //-------------------------------------------------
    public override bool CanNextNormalAttack() { return true; }
    //-------------------------------------------------
    //키입력
    //-------------------------------------------------
    // 좌 누르기
    public override bool InputLeft() 
    { 
        // Holding a direction returns true only while the reserved state is a dash.
        return _Owner.GetReservedState() != null && _Owner.GetReservedState()._StateType == eUnitStateType.dash; 
    }
    // 좌 누르기 시작
    public override bool InputLeftStart() 
    {
        return CheckDashCondition(false);
    }

    // 우 누르기
    public override bool InputRight() 
    {
        return _Owner.GetReservedState() != null && _Owner.GetReservedState()._StateType == eUnitStateType.dash;
    }
    // 우 누르기 시작
    public override bool InputRightStart()
    {
        return CheckDashCondition(true);
    }

    // 누르는 방향키가 없음
    public override bool InputNoDirection() { return false; }
    // 아무 방향키도 누르지 않고 점프 버튼 입력.
    public override bool InputJump() { return false; }
    // 점프 버튼이 떨어짐
    public override bool ReleaseJump() { return false; }
    // 일반 공격
    public override bool InputAttackNormal() { return false; }
    /// <summary>
    /// Skill, jump, normal attack, down and multi-down inputs all return false in this state.
    /// </summary>
    public override bool InputAttackSkill01() { return false; }
    public override bool InputAttackSkill02() { return false; }
    public override bool InputAttackSkill03() { return false; }

    public override bool InputDown() { return false; }
    public override bool InputJumpSkill() { return false; }
    public override bool InputMultiDown() { return false; }

}  //END : public class UnitStateStanding : UnitState

//-------------------------------------------------
// 승리
//-------------------------------------------------
public class UnitStateWin : UnitState
{

    /// <summary>
    /// Animation task created on Enter and stopped on Exit.
    /// </summary>
    private Task _task;

    public UnitStateWin(Unit owner, eUnitStateType type) : base(owner, type) { }
    //-------------------------------------------------
	internal static readonly eUnitAnimation[] _aniArray = new eUnitAnimation[]{
			eUnitAnimation.finish_start
			};
    //-------------------------------------------------
    public override int GetArmorLevel()
    {
        return 999;
    }
    //-------------------------------------------------
    public override void Enter()
    {
        base.Enter();

        _task = new Task(PlayAni());
        _Owner.StopBattle();
    }
    //-------------------------------------------------
    public override void Exit()
    {
        // Stopping the task here cuts off the pending delay, animation and win sound if the state
        // ends early.
        _task.Stop();
    }
    //-------------------------------------------------
    private IEnumerator PlayAni()
    {
        // First waits a random 0 to 0.5 seconds, then picks a random entry of _aniArray. With its
        // single entry the pick is always finish_start, which is followed by finish_ing.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0, 0.5f));

        var aniIdx = BLUtils._Random.Next((uint)_aniArray.Length);
        var ani = _aniArray[aniIdx];

        PlayAnimation(ani, false);
        if (ani == eUnitAnimation.finish_start)
            AddAnimation(eUnitAnimation.finish_ing);

        PlayWinSound();
    }

    private void    PlayWinSound()
    {
        _Owner.PlaySoundWin();
    }


}  //END : public class UnitStateWin : UnitState
