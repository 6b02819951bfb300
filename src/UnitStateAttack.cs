using System.Collections.Generic;
using UnityEngine;
using ExtensionMethods;
/// <summary>
/// 공격 상태 기초 클래스
/// </summary>
public abstract class UnitStateAttack : UnitState
{
    /// <summary>
    /// none means no layer state is saved. A second setup before a restore keeps the first saved
    /// value.
    /// </summary>
    eUnitCollideThroughState _backupColliderThroughState;

    /// <summary>
    /// 슬롯 타입
    /// </summary>
    eSkillSlot _skillSlot;

    /// <summary>
    /// 데미지 이펙트 위치
    /// </summary>
    Transform _damageEffectTrans;

    /// <summary>
    /// 내가 가지고 있는 액티브 스킬 정보
    /// </summary>
    private SkillSystem.ActiveSkill _Skill { get; set; }

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="type"></param>
    /// <param name="skillSlot"></param>
    public UnitStateAttack(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type)
    {
        // Set before SetupDamageEffectTrans, which reads the slot through GetSkillSlotType.
        _skillSlot = skillSlot;

        // 데미지 이팩트 위치 설정
        SetupDamageEffectTrans();
    }

    /// <summary>
    /// 이동 공격 가능한 스킬
    /// </summary>
    public virtual bool IsMoveableSkill()
    {
        return false;
    }

    public override bool IsAttackState()
    {
        return true;
    }

    public override bool IsDirectionFixState()
    {
        return true;
    }

    /// <summary>
    /// 공격 스킬일 경우 스킬 슬롯 반환
    /// </summary>
    /// <returns></returns>
    public override eSkillSlot GetSkillSlotType()
    {
        return _skillSlot;
    }

    /// <summary>
    /// 공격 레벨 반환
    /// </summary>
    /// <returns></returns>
    public override int GetAttackLevel()
    {
        // Attack and armor levels both need skill data for this type and slot.
        return GetActiveSkillData()._Skill_Atk_Level;
    }

    /// <summary>
    /// 아머 레벨 반환
    /// </summary>
    /// <returns></returns>
    public override int GetArmorLevel()
    {
        return GetActiveSkillData()._Skill_Def_Level;
    }

    /// <summary>
    /// 상태 설정 후 스킬 사운드 플레이
    /// </summary>
    /// <param name="aniResName"></param>
    /// <param name="endCallBack"></param>
    /// <param name="effectResName"></param>
    /// <param name="skillSlot"></param>
    protected override void Setup(string aniResName, Callback endCallBack, string effectResName, eSkillSlot skillSlot)
    {
        // 상위 호출
        base.Setup(aniResName, endCallBack, effectResName, skillSlot);

        // 스킬 사운드 플레이
        PlaySoundAttack(GetActiveSkillData()._Skill_Sound_Index);
    }

    /// <summary>
    /// 애니메이션 플레이
    /// </summary>
    /// <param name="aniResName"></param>
    /// <param name="endAniCallBack"></param>
    protected override float SetupAnimation(string aniResName, Callback endAniCallBack)
    {
        // The scale is looked up by clip name and returned, so effects and events match the skill
        // animation speed.
        float aniTimeScale = _Owner._AniControl.GetAnimationTimeScale(aniResName);
        _stateAniPlayTime = PlayAnimation(_AnimController, aniResName, IsLoopState(), aniTimeScale);

        // 애니 종료 콜백 처리
        SetEndAniProc(endAniCallBack);

        return aniTimeScale;
    }

    protected override void SetupEffect(string effectResName, eSkillSlot skillSlot, AttackOperation attackOP, float timeScale)
    {
        // An empty name resets the info so a previous entry's effect is not replayed by
        // PlayStateEffects.
        if (string.IsNullOrEmpty(effectResName))
        {
            // 공격 이펙트 정보 설정
            _effectInfo.Init(string.Empty, null, 0, 1);
            return;
        }

        // 공격 이펙트 정보 설정
        _effectInfo.Init(effectResName, attackOP, 0, timeScale);
    }

    /// <summary>
    /// 런처, 스킬 이펙티브 등을 실행 - 스킬 해당 이펙티브 처리 및 스팩 수정.
    /// </summary>
    private void SetupSkillEffective()
    {
        SkillSystem.ActiveSkill skill = GetActiveSkill();

        if (skill == null)
        {
            return;
        }

        foreach (var item in skill._EffectiveList)
        {
            _Owner.AddActiveEffective(item);

            if (item._Data.A_Skill_Type_Idx == eSkillEffectiveType.time)
            {
                // Time-type effectives lengthen the state by their total value: a 1.0 clip with
                // 0.5 added ends after 1.5.
                _stateAniPlayTime += item._TotalValue;

                if (SingletonMono<TutorialManager>.Instance.IsWaitClickStartSkill() )
                {
                    // The tutorial wait holds the state open until Tutorial_WaitClickEndSkill sets
                    // play time to the elapsed time.
                    _stateAniPlayTime = float.MaxValue;
                }
            }
        }
    }

    public override void Enter()
    {
        // Resumed before the skill clip plays, so the clip does not start under a paused scale.
        _Owner._AniControl.ResumeAnimationScale();
        
        // Order matters: Setup fills _effectInfo before it is played. The play time Setup sets
        // must also exist before SetupSkillEffective adds to it.
        base.Enter();

        // 상태 설정
        Setup(GetAniResName(), EndAniProc, GetEffResName(), GetSkillSlotType());

        // 이팩트 플레이
        _Owner.PlayStateEffects(_effectInfo);

        // 해리건 슈팅 버프 비은폐 처리
        _Owner.RemoveHideBuff();

        // 리지 즉발 버프 정리
        _Owner.RemoveInstantAtkBuff();

        // 스킬에 의해 변경되는 질량 적용
        _Owner.SetupMassRateOnSkill();

        _Owner._PlayHitSuccessFlag = true;

        // 스킬 캔슬 초기화 처리
        EnterMotionCancel();

        // 충돌 처리
        SetupCollideThrough();

        // 쿨타임 시작
        StartCoolTime(true);

        // 스킬 이펙티브 시작
        SetupSkillEffective();

        // 스킬 버블
        SetupBubblePop(GetAtkType(), GetSkillSlotType());
    }

    public override void Exit()
    {
        // 상위 호출
        base.Exit();

        // 상태 초기화
        _Owner._IsLastAttack = false;

        // 스킬에 의해 발생한 모든 부가 능력 제거
        RemoveActiveEffectiveAll();

        // 재생된 상태 이펙트 정보 정리
        RemovePlayedStateEffect();

        // 롤이 도발중이라면, 강제 사망(다른 액션 캔슬 되지않음).
        if (_Owner.IsRoleSuicide() || _Owner.IsRoleCharge())
        {
            // Units in role suicide or charge die at skill end without a death action; the flag
            // passed says whether it was charge.
            _Owner.OnDeadWithNoAction( _Owner.IsRoleCharge() );
        }

        // 스킬에 의해 변경 된 질량 원복
        _Owner.SetMassDefault();

        // 종료시 업데이트 처리
        _Owner.OnStop();

        // 모션 캔슬 종료 처리
        ExitMotionCancel();

        // 충돌 타입 원래데로 되돌림
        RestoreCollideThrough();
    }

    /// <summary>
    /// 스킬 애니메이션 종료 시점에 호출되는 핸들러
    /// </summary>
    protected override void EndAniProc()
    {
        base.EndAniProc();
        // Standing is reserved first, then an auto-condition next skill is checked.
        CheckReserveNextSkill(eNextCondition.auto);
    }

    /// <summary>
    /// 스킬 사운드 명령 요청
    /// </summary>
    /// <param name="index"></param>
    void PlaySoundAttack(int index)
    {
        _Owner.PlaySoundAttack(index);
    }

    /// <summary>
    /// 장착했던 패널 이펙티브 클리어
    /// </summary>
    public void RemoveActiveEffectiveAll()
    {
        _Owner.RemoveActiveEffectiveAll();
    }

    /// <summary>
    /// 재생된 상태 이펙트 정보 정리
    /// </summary>
    void RemovePlayedStateEffect()
    {
        foreach (EffectBase effect in _stateEffectList)
        {
            _Owner._Effector.StopEffect(effect);
        }

        // 남아있는 이펙트 정보 제거
        _stateEffectList.RemoveAll(x => x != null);
    }

    void SetupCollideThrough()
    {
        if (IsCollideSkill())
        {
            // Only the first save is kept until RestoreCollideThrough clears it.
            if (_backupColliderThroughState == eUnitCollideThroughState.none)
            {
                _backupColliderThroughState = _Owner._UnitCollideThrough;
            }

            _Owner.SetupColliderLayer(eUnitCollideThroughState.Collide);
            // The layer is locked after switching to Collide and unlocked before restoring, in
            // reverse order.
            _Owner.SetLockLayer(true);
        }
    }

    void RestoreCollideThrough()
    {
        if (IsCollideSkill())
        {
            _Owner.SetLockLayer(false);
            _Owner.SetupColliderLayer(_backupColliderThroughState);
            _backupColliderThroughState = eUnitCollideThroughState.none;
        }
    }

    bool IsCollideSkill()
    {
        // Collision state 1 marks a skill that forces collision. It is checked again on exit, so
        // it needs the same skill data both times.
        return GetActiveSkillData()._Collision_State == 1;
    }

    void EnterMotionCancel()
    {
        if (IsCanAttackCancelFlag() == false)
        {
            return;
        }

        if (_Owner.AmIControllablePlayer() == false)
        {
            return;
        }

        if (CheckPressMove() == false)
        {
            return;
        }

        // Faces right only when the pressed x is exactly 1; any other nonzero pressed direction
        // faces left.
        _Owner._IsTowardRight = CurrentPressingDirection().x == Vector3.right.x;
    }

    void ExitMotionCancel()
    {

    }

    bool CheckPressMove()
    {
        return CurrentPressingDirection() != Vector3.zero;
    }

    /// <summary>
    /// Move inputs return true exactly when the cancel rate is 0 or less.
    /// </summary>
    protected virtual bool CanNotMove()
    {
        bool ret = IsCanAttackCancel();
        return !ret;
    }

    public override bool InputLeft()
    {
        return CanNotMove();
    }

    public override bool InputRight()
    {
        return CanNotMove();
    }

    public override bool InputLeftStart()
    {
        return CanNotMove();
    }

    public override bool InputRightStart()
    {
        return CanNotMove();
    }

    public override bool InputJump()
    {
        return CanNotMove();
    }

    public override bool InputDown()
    {
        return CanNotMove();
    }

    public override bool InputJumpSkill()
    {
        return CanNotMove();
    }

    public override bool InputMultiDown()
    {
        return CanNotMove();
    }

    /// <summary>
    /// 일반 공격 캔슬이 가능한지 여부 반환 
    /// </summary>
    protected virtual bool IsCanAttackCancel()
    {
        return IsCanAttackCancelFlag();
    }

    /// <summary>
    /// 모션 캔슬 처리
    /// </summary>
    /// <returns></returns>
    bool IsCanAttackCancelFlag()
    {
        return GetCancelAttackTimeRate() > 0f;
    }

    /// <summary>
    /// 다음 공격 가능 시간 반환
    /// </summary>
    /// <returns></returns>
    protected float GetNextAttackTimeRate()
    {
        // Always queries the normal attack type, whatever GetAtkType returns.
        return _Owner.GetNextAttackTimeRate(eAtkType.normal, GetSkillSlotType());
    }

    /// <summary>
    /// 애니메이션 종료 시간을 비율화 해서 DataTable 값과 비교
    /// </summary>
    /// <returns></returns>
    protected float GetAniCutTimeRate()
    {
        return _Owner.GetAniCutTimeRate(GetAtkType(), GetSkillSlotType());
    }

    /// <summary>
    /// 캔슬 가능 시간 반환
    /// </summary>
    /// <returns></returns>
    protected float GetCancelAttackTimeRate()
    {
        return _Owner.GetCancelAttackTimeRate(GetAtkType(), GetSkillSlotType());
    }

    /// <summary>
    /// 쿨타임 시작
    /// </summary>
    protected void StartCoolTime(bool enterSkill)
    {
        bool startCool = true;
        // Both ranges rely on the declared order of eNextCondition; reordering the enum changes
        // which skills start cooldown.
        eNextCondition conType = GetActiveSkillData()._ASkill_Next_Type;

        if (enterSkill)
        {
            // case 기획: 플레이어 발동중에 쿨tu 도는 스킬.
            startCool = !(conType >= eNextCondition.skill_active && conType <= eNextCondition.timeinput_skill_active);
        }
        else
        {
            // Outside entry, the excluded range starts at skill_use instead of skill_active.
            startCool = !(conType >= eNextCondition.skill_use && conType <= eNextCondition.timeinput_skill_active);
        }

        // 패시브 아닌다면,
        if (startCool)
        {
            _Owner._SkillManager.StartCoolTime(GetAtkType(), GetSkillSlotType());
        }
    }

    /// <summary>
    /// Same range test as StartCoolTime on entry.
    /// </summary>
    bool CheckStartCooltime(DataForm.ActiveSkill data)
    {
        eNextCondition conType = data._ASkill_Next_Type;
        return !(conType >= eNextCondition.skill_active && conType <= eNextCondition.timeinput_skill_active);
    }

    /// <summary>
    /// 쿨타임 리셋
    /// </summary>
    protected void ResetCoolTime()
    {
        // Always uses the skill-type entry for this slot, regardless of GetAtkType.
        _Owner._SkillManager.GetActiveSkill(eAtkType.skill, GetSkillSlotType()).ResetCoolTime();
    }

    /// <summary>
    /// 데미지 이팩트 위치 설정
    /// </summary>
    void SetupDamageEffectTrans()
    {
        // Only jordy's slot02 uses a named child transform; every other state returns null.
        if (_Owner._UnitName == eUnitName.jordy && GetSkillSlotType() == eSkillSlot.slot02)
        {
            string trans_name = "damage_eff_pos01";
            _damageEffectTrans =  _Owner._UnitGraphic.gameObject.FindChildRecursively(trans_name);
        }
        else
        {
            _damageEffectTrans = null;
        }
    }

    /// <summary>
    /// 데미지 이펙트 위치 정보 반환
    /// </summary>
    /// <returns></returns>
    public override Transform GetDamageEffectTrans()
    {
        return _damageEffectTrans;
    }

    /// <summary>
    /// 다음 스킬 검색
    /// </summary>
    /// <returns></returns>
    protected SkillSystem.ActiveSkill GetNextSkill()
    {
        return _Owner._SkillManager.GetNextActiveSkill(GetActiveSkillData()._ASkill_Idx);
    }

    /// <summary>
    /// 다음 스킬 리스트 검색
    /// </summary>
    /// <returns></returns>
    protected List<SkillSystem.ActiveSkill> GetNextSkillList()
    {
        return _Owner._SkillManager.GetNextActiveSkillList(GetActiveSkillData()._ASkill_Idx);
    }

    /// <summary>
    /// 통상 스킬 상태 처리 - 입력으로 다음 스킬 체크 요청
    /// </summary>
    /// <param name="slotNum">예약할 스킬의 슬롯</param>
    protected void CheckNextSkillStateInput(eSkillSlot slotNum)
    {
        // Input reserves the next skill only when this skill's slot matches.
        if (GetActiveSkillData()._Skill_Slot_Num != slotNum)
        {
            return;
        }

        CheckReserveNextSkill(eNextCondition.input);
    }

    /// <summary>
    /// 타입에 따른 스킬 예약 시도
    /// </summary>
    /// <param name="condition"></param>
    /// <returns>스킬이 예약되었다면 true</returns>
    bool CheckReserveNextSkill(eNextCondition condition)
    {
        return _Owner.CheckReserveNextSkill(condition);
    }

    /// <summary>
    /// 스킬 캔슬 버튼 표시 확인
    /// </summary>
    /// <returns></returns>
    protected virtual bool IsShowCancelSkill()
    {
        // 게스트이거나, 마이 조종 가능자가 아니라면 표시하지 않음
        if (_Owner.AmIControllablePlayer() == false || _Owner.IsDead() || _Owner._isMine == false)
        {
            return false;
        }

        // Hidden once the animation has ended or a next skill is reserved.
        return !IsEndAnimation() && !_Owner._IsReservedNextSkill;
    }

    /// <summary>
    /// 스킬 말풍선 명령
    /// </summary>
    private void SetupBubblePop(eAtkType atkType, eSkillSlot skillSlot)
    {
        string text = _Owner._SkillManager.GetActiveSkillName(atkType, skillSlot);
        if( string.IsNullOrEmpty(text) == true )
        {
            return;
        }

        UIBattleInfo ui = BattleManager.GetUIBattleInfo();
        // The bubble needs a skill name, a battle UI and the skill speak optimization flag turned
        // on.
        if (ui != null && SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.UI_Hero_Skill_Speak))
        {
            ui._hud.MakeHudDisplayPoint( eHudType.skill_bubble, _Owner.GetSocketTransHead(), text, true );
        }
    }
}
