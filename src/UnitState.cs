using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 유닛 상태 클래스
/// </summary>
public class UnitState : IInputReceiver
{
    /// <summary>
    /// 상태별 동작 시간(상태 진입시 초기화됨, 누적시간)
    /// </summary>
    protected float _stateElapsedTime = 0f;

    /// <summary>
    /// 상태별 애니메이션 지속 시간(상태 진입시 초기화됨)
    /// </summary>
    protected float _stateAniPlayTime = 0f;

    public object _Param { get; set; }

    /// <summary>
    /// 이펙트 정보
    /// </summary>
    public class EffectInfo
    {
        public string _resName = string.Empty;          // 이펙트 리소스 명
        public AttackOperation _attackOP;               // 이펙트 시전자 정보
        public float _delay = 0.0f;                     // 이펙트 실행 지연 시간
        public float _atkSpeed = 1f;                    // 이펙트 공격 속도

        public EffectInfo() { }
        public void Init(string resName, AttackOperation attackOP, float delay, float atkSpeed)
        {
            _resName = resName;
            _attackOP = attackOP;
            _delay = delay;
            _atkSpeed = atkSpeed;
        }
    }
    /// <summary>
    /// Reused across entries: Init overwrites every field, so a state that never calls Init keeps
    /// the previous entry's values.
    /// </summary>
    public EffectInfo _effectInfo = new EffectInfo();

    /// <summary>
    /// 콜백 형식
    /// </summary>
    public delegate void Callback();

    /// <summary>
    /// 애니 종료시 호출되는 콜백
    /// </summary>
    protected Callback _endAniCallback = () => { };

    /// <summary>
    /// 상태에 의해 플레이되는 이펙트
    /// </summary>
    protected List<EffectBase> _stateEffectList = new List<EffectBase>();

    /// <summary>
    /// 유닛 정보
    /// </summary>
    protected Unit _Owner { get; private set; }

    /// <summary>
    /// 애니메이션
    /// </summary>
    protected AnimationControl _AnimController { get { return (_Owner == null) ? null : _Owner._AniControl; } }

    /// <summary>
    /// 상태 정보
    /// </summary>
    public eUnitStateType _StateType { get; private set; }

    /// <summary>
    /// 상태 생성자
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="type"></param>
    public UnitState(Unit owner, eUnitStateType type)
    {
        _Owner = owner;             // 유닛정보 설정
        _StateType = type;          // 상태 타입 설정
    }

    /// <summary>
    /// 공격 상태 여부 반환
    /// </summary>
    /// <returns></returns>
    public virtual bool IsAttackState()
    {
        return false;
    }

    /// <summary>
    /// 지정된 상태 여부 반환
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool IsStateType(eUnitStateType type)
    {
        return type == _StateType;
    }

    /// <summary>
    /// MOBA 에서 이동중인지 여부 반환
    /// </summary>
    /// <returns></returns>
    public bool IsMoveStateForMoba()
    {
        return IsStateType(eUnitStateType.positionmove);
    }

    /// <summary>
    /// 평타 계열 공격 상태인지
    /// </summary>
    /// <returns></returns>
    public bool IsAttackNormal()
    {
        return Unit.IsNormalAttackState(_StateType);
    }

    /// <summary>
    /// 상태 진입시 초기화
    /// </summary>
    public virtual void Enter()
    {
        // A play time of 0 keeps IsEndAnimation false until a Setup stores a positive play time
        // for this entry.
        _stateElapsedTime = 0f;
        _stateAniPlayTime = 0f;

        // 대기, 이동 이외의 상태에서는 무제한 은폐 버프 제거
        if( _StateType != eUnitStateType.standing && _StateType != eUnitStateType.move )
        {
            // Every state other than standing and move removes the unlimited hide buff, but only
            // when the owner has a buff manager.
            if( _Owner._BuffManager != null )
            {
                _Owner.RemoveHideBuffUnlimit();
            }
        }

        // Clears without stopping anything, so effects still tracked from an entry that never ran
        // Exit are dropped here.
        _stateEffectList.Clear();

        UpdateShadowActive();
    }

    /// <summary>
    /// 전투 튜토리얼) 스킬 끝 입력 기다림을 위한 설정
    /// </summary>
    public void Tutorial_WaitClickEndSkill()
    {
        // Setting play time to the elapsed time makes IsEndAnimation true on the next Update with
        // a positive dt, because the check is strict. If elapsed is still 0, play time stays 0 and
        // the end never fires.
        _stateAniPlayTime = _stateElapsedTime;
    }

    /// <summary>
    /// 종료 시간 설정
    /// </summary>
    /// <param name="exitTime"></param>
    public virtual void SetExitTime(float exitTime)
    {

    }

    /// <summary>
    /// 동작 처리
    /// </summary>
    /// <param name="dt"></param>
    public virtual void Update(float dt)
    {
        // 상태 진입 시간 누적
        _stateElapsedTime += dt;

        // 애니메이션 종료 체크
        if (IsEndAnimation() == true)
        {
            // The callback runs before the clear, so a handler installed from inside it is
            // overwritten. The end handler fires once per setup.
            _endAniCallback();
            ClearEndAniProc();
        }
    }

    /// <summary>
    /// 상태 종료시 초기화
    /// </summary>
    public virtual void Exit()
    {
        // Enter has no such guard; only Exit tolerates a missing owner.
        if (null == _Owner)
        {
            return;
        }

        RemoveEffects();
        UpdateShadowActive();
    }

    /// <summary>
    ///  이펙트 정리
    /// </summary>
    public void RemoveEffects()
    {
        foreach (EffectBase effect in _stateEffectList)
        {
            // Effects flagged to outlive the state keep playing but are still dropped from the
            // list below.
            if (effect._liveWhenStateEnd == false)
            {
                _Owner._Effector.StopEffect(effect);
            }
        }

        _stateEffectList.Clear();
    }

    /// <summary>
    /// 스킬의 경우, 데미지 or 버프 적용 대상 타입 반환
    /// </summary>
    /// <returns></returns>
    public virtual eTeamType GetApplyTeamType()
    {
        // Needs skill data for this state's attack type and slot; the base returns non for both.
        return _Owner.GetTargetTeamType(GetActiveSkillData()._Target_Type_Idx);
    }

    /// <summary>
    /// 타입에 따른 스킬 슬롯 반환
    /// </summary>
    /// <returns></returns>
    public virtual eSkillSlot GetSkillSlotType()
    {
        return eSkillSlot.non;
    }

    /// <summary>
    /// 키아웃 처리용: 평타류, 스킬류, 대쉬류 구분
    /// 'state에서 override하고, eSkillSlot을 반환할 거면 해당 Attack state 속성이 atkType을 결정함'
    /// </summary>
    public virtual eAtkType GetAtkType()
    {
        return eAtkType.non;
    }

    /// <summary>
    /// 내가 가지고 있는 액티브 스킬 정보
    /// </summary>
    private SkillSystem.ActiveSkill _Skill { get; set; }

    /// <summary>
    /// 내가 가지고 있는 액티브 스킬 정보 반환
    /// </summary>
    /// <returns></returns>
    protected SkillSystem.ActiveSkill GetActiveSkill()
    {
        // Null without an owner; the lookup is keyed by the overridable GetAtkType and
        // GetSkillSlotType.
        return (_Owner == null) ? null : _Owner.GetActiveSkill(GetAtkType(), GetSkillSlotType());
    }

    /// <summary>
    /// 내가 가지고 있는 액티브 스킬 정보 반환
    /// </summary>
    /// <returns></returns>
    protected DataForm.ActiveSkill GetActiveSkillData()
    {
        return (_Owner == null) ? null : _Owner.GetActiveSkillData(GetAtkType(), GetSkillSlotType());
    }

    /// <summary>
    /// 이벤트 리소스명 반환
    /// </summary>
    /// <returns></returns>
    protected virtual string GetEventResName()
    {
        // Empty when there is no skill data, which makes SetupEventAni skip the event.
        return (GetActiveSkillData() != null) ? GetActiveSkillData()._AttackEvtRes :string.Empty;
    }

    /// <summary>
    /// 이펙트 리소스명 반환
    /// </summary>
    /// <returns></returns>
    protected virtual string GetEffResName()
    {
        return (GetActiveSkillData() != null) ? GetActiveSkillData()._Attack_Eff_Resource : string.Empty;
    }

    /// <summary>
    /// 애니메이션 리소스명 반환
    /// </summary>
    /// <returns></returns>
    protected virtual string GetAniResName()
    {
        return (GetActiveSkillData() != null) ? GetActiveSkillData()._Skill_Animation : string.Empty;
    }

    /// <summary>
    /// 데미지 이펙트 위치 정보 반환
    /// </summary>
    /// <returns></returns>
    public virtual Transform GetDamageEffectTrans()
    {
        return null;
    }

    /// <summary>
    /// [조이스틱 방향 이동] 버튼을 누를경우 호출
    /// return false: 상태 변경 없음, return true: 상태 변경 가능
    /// </summary>
    public virtual bool InputLeft()
    {
        // All base input handlers return true, so every state change is allowed unless a subclass
        // overrides it.
        return true;
    }

    /// <summary>
    /// [조이스틱 방향 이동] 버튼을 누를경우 호출
    /// return false: 상태 변경 없음, return true: 상태 변경 가능
    /// </summary>
    public virtual bool InputRight()
    {
        return true;
    }

    /// <summary>
    /// 노드 1회 클릭
    /// </summary>
    /// <returns></returns>
    public virtual bool InputLeftStart()
    {
        return true;
    }

    /// <summary>
    /// 노드 1회 클릭
    /// </summary>
    /// <returns></returns>
    public virtual bool InputRightStart()
    {
        return true;
    }

    /// <summary>
    /// 조이스틱 방향 없음 상태
    /// </summary>
    /// <returns></returns>
    public virtual bool InputNoDirection()
    {
        return true;
    }

    /// <summary>
    /// [점프] 버튼을 누를경우 호출
    /// return false: 상태 변경 없음, return true: 상태 변경 가능
    /// </summary>
    public virtual bool InputJump()
    {
        return true;
    }

    /// <summary>
    /// [점프] 버튼을 땠을경우 호출
    /// return false: 상태 변경 없음, return true: 상태 변경 가능
    /// </summary>
    public virtual bool ReleaseJump()
    {
        return true;
    }

    /// <summary>
    /// [공격] 버튼을 누를경우 호출
    /// return false: 상태 변경 없음, return true: 상태 변경 가능
    /// </summary>
    public virtual bool InputAttackNormal()
    {
        return true;
    }

    /// <summary>
    /// [스킬] 버튼을 누를경우 호출 - 차지 조이스틱 움직였을 때
    /// return false: 상태 변경 없음, return true: 상태 변경 가능
    /// </summary>
    public virtual bool InputAttackSkill01()
    {
        return true;
    }

    public virtual bool InputAttackSkill02()
    {
        return true;
    }

    public virtual bool InputAttackSkill03()
    {
        return true;
    }

    public virtual bool ReleaseAttackSkill01()
    {
        return true;
    }

    public virtual bool ReleaseAttackSkill02()
    {
        return true;
    }

    public virtual bool ReleaseAttackSkill03()
    {
        return true;
    }

    /// <summary>
    /// 숙이기 상태
    /// </summary>
    /// <returns></returns>
    public virtual bool InputDown()
    {
        return true;
    }

    /// <summary>
    /// 점프중 스킬 키 입력
    /// </summary>
    /// <returns></returns>
    public virtual bool InputJumpSkill()
    {
        return true;
    }

    /// <summary>
    /// 내려가기 점프
    /// </summary>
    /// <returns></returns>
    public virtual bool InputMultiDown()
    {
        return true;
    }

    public virtual bool InputBeforeHero()
    {
        return true;
    }

    public virtual bool InputNextHero()
    {
        return true;
    }

    public virtual bool InputAutoCombat()
    {
        return true;
    }

    public virtual bool InputCommand()
    {
        return true;
    }

    public virtual bool InputMenu()
    {
        return true;
    }

    /// <summary>
    /// 애니메이션 종료 여부 반환
    /// </summary>
    /// <returns></returns>
    public virtual bool IsEndAnimation()
    {
        // Strict comparison with a positive play time. With play time 1.2, the end fires on the
        // first Update where elapsed is above 1.2, e.g. 1.25. Looping plays return 0, so they
        // never end here.
        return _stateElapsedTime > _stateAniPlayTime && _stateAniPlayTime > 0f;
    }

    /// <summary>
    /// 타이밍 이벤트 플레이
    /// </summary>
    void SetupEventAni(AttackOperation attackOP, eSkillSlot skillSlot, float delay = 0f, float timeScale = 1f)
    {
        string resName = GetEventResName();

        // 이벤트가 정의되지 않았다면 아무것도하지 않음
        if (string.IsNullOrEmpty(resName))
        {
            return;
        }

        // The event gets the same time scale as the animation, so its timing stays in step with
        // the clip.
        PlayAnimationEvent(resName, attackOP, delay, timeScale);
    }

    /// <summary>
    /// 루프 상태 여부 반환
    /// </summary>
    /// <returns></returns>
    protected virtual bool IsLoopState()
    {
        return false;
    }

    /// <summary>
    /// 애니메이션 플레이
    /// </summary>
    /// <param name="aniResName"></param>
    /// <param name="endAniCallBack"></param>
    /// <returns></returns>
    protected virtual float SetupAnimation(string aniResName, Callback endAniCallBack)
    {
        // The base plays nothing and reports scale 1. Subclasses return the scale they played at,
        // and Setup hands it to the effect and event.
        return 1.0f;
    }

    /// <summary>
    /// 상태 이펙트 플레이
    /// </summary>
    /// <param name="effectResName"></param>
    /// <param name="skillSlot"></param>
    /// <param name="attackOP"></param>
    /// <param name="timeScale"></param>
    protected virtual void SetupEffect(string effectResName, eSkillSlot skillSlot, AttackOperation attackOP, float timeScale)
    {

    }

    /// <summary>
    /// 애니메이션 플레이
    /// </summary>
    /// <param name="aniResName">애니메이션 이름</param>
    /// <param name="endCallBack">애니 종료시 호출되는 핸들러</param>
    /// <param name="effectResName">이펙트 리소스 명</param>
    /// <param name="skillSlot">스킬 슬롯</param>
    protected virtual void Setup(string aniResName, Callback endCallBack, string effectResName, eSkillSlot skillSlot)
    {
        // 공격 정보 생성
        AttackOperation attackOP = new AttackOperation(_Owner, GetApplyTeamType(), GetAtkType(), skillSlot);
        
        // 애니메이션 플레이
        float timeScale = SetupAnimation(aniResName, endCallBack);

        // 이펙트
        SetupEffect(effectResName, skillSlot, attackOP, timeScale);

        // 타이밍 이벤트
        SetupEventAni(attackOP, skillSlot, 0f, timeScale);
    }

    /// <summary>
    /// 애니메이션을 플레이하고 애니 종료 처리를 자동으로 셋팅
    /// </summary>
    /// <param name="ani"></param>
    /// <param name="loop"></param>
    protected void Setup(eUnitAnimation ani, bool loop = false)
    {
        // 애니메이션 플레이
        _stateAniPlayTime = PlayAnimation(ani, loop, _AnimController.GetAnimationTimeScale(ani.ToString()));

        // Only non-looping plays get the end handler. A loop leaves play time at 0, so the state
        // must be left through some other transition.
        if(loop == false)
        {
            // 애니 종료 콜백 처리
            SetEndAniProc(EndAniProc);
        }
    }

    /// <summary>
    /// 지정 애니메이션이 존재하는지 여부 반환
    /// </summary>
    /// <param name="ani"></param>
    /// <returns></returns>
    public bool IsExistAnimation(eUnitAnimation ani)
    {
        return _AnimController.IsExistAnimation(ani.ToString());
    }

    /// <summary>
    /// 지정 애니메이션의 정보를 반환
    /// </summary>
    /// <param name="ani"></param>
    /// <returns></returns>
    public Spine.Animation FindAnimation(eUnitAnimation ani)
    {
        return _AnimController.FindAnimation(ani);
    }

    /// <summary>
    /// 애니메이션 플레이
    /// </summary>
    /// <param name="aniControl">애니메이션 컨트롤</param>
    /// <param name="ani">애니메이션</param>
    /// <param name="loop">루프 여부</param>
    /// <param name="timeScale">진행 시간 비율</param>
    /// <param name="playEvt">이벤트 재생 여부</param>
    /// <returns></returns>
    public virtual float PlayAnimation(AnimationControl aniControl, eUnitAnimation ani, bool loop = false, float timeScale = 1.0f, bool playEvt = true)
    {
        // Without a controller nothing plays and 0 is returned, which keeps IsEndAnimation false.
        if (aniControl == null)
        {
            return 0f;
        }

        // hit3 애니메이션이 없을경우 hit로 대체
        if (ani == eUnitAnimation.hit3)
        {
            // Falls back to hit when the unit has no hit3 clip; the event below is looked up with
            // the fallback.
            if (aniControl.IsExistAnimation(ani) == false)
            {
                ani = eUnitAnimation.hit;
            }
        }

        // 애니메이션 이벤트(스킬)
        if (playEvt)
        {
            // The event is triggered before the clip starts.
            PlayAnimationEvent(ani, timeScale);
        }

        // 애니메이션 플레이
        aniControl.PlayAnimation(ani.ToString(), loop, timeScale);
        // Loops report 0 play time, so no end-of-animation timing applies.
        return loop == false ? aniControl.GetCurrentAnimationPlaytime() : 0f;
    }

    /// <summary>
    /// 에니메이션 이벤트 처리
    /// </summary>
    /// <param name="ani"></param>
    /// <param name="timeScale"></param>
    void PlayAnimationEvent(eUnitAnimation ani, float timeScale)
    {
        PlayAnimationEvent(ani, null, 0f, timeScale);
    }

    public void PlayAnimationEvent(eUnitAnimation ani, AttackOperation attackOP = null, float delay = 0f, float timeScale = 1f)
    {
        // The event table is per unit name; a unit without one plays no animation events.
        Dictionary<eUnitAnimation, string> aniDic = SingletonScene<AniEventManager>.Instance.GetAniEventDic(_Owner._UnitName);
        
        if (aniDic == null)
        {
            return;
        }

        // Keys are unique, so at most one event plays per animation.
        foreach (var item in aniDic)
        {
            if (ani == item.Key)
            {
                PlayAnimationEvent(item.Value, attackOP, delay, timeScale);
                break;
            }
        }
    }

    /// <summary>
    /// 기본 스킬 이벤트 플레이
    /// </summary>
    /// <param name="evtNanme"></param>
    /// <param name="timeScale"></param>
    protected GameObject PlayAnimationEvent(string evtNanme, AttackOperation attackOP = null, float delay = 0f, float timeScale = 1f)
    {
        // Requires the owner's effector and returns the object it creates.
        return _Owner._Effector.PlayEvent(evtNanme, attackOP, delay, timeScale);
    }

    /// <summary>
    /// 애니메이션 플레이 - 이름 버전
    /// </summary>
    /// <param name="aniName"></param>
    /// <param name="loop"></param>
    /// <param name="timeScale"></param>
    /// <param name="playEvt"></param>
    /// <returns></returns>
    public float PlayAnimation(AnimationControl aniControl, string aniName, bool loop = false, float timeScale = 1.0f, bool playEvt = true)
    {
        return PlayAnimation(aniControl, BLUtils.ParseEnum<eUnitAnimation>(aniName), loop, timeScale, playEvt);
    }

    /// <summary>
    /// 애니메이션 플레이 - 열거 버전(자신)
    /// </summary>
    /// <param name="ani"></param>
    /// <param name="loop"></param>
    /// <param name="timeScale"></param>
    /// <param name="playEvt"></param>
    /// <returns></returns>
    public float PlayAnimation(eUnitAnimation ani, bool loop = false, float timeScale = 1.0f, bool playEvt = true)
    {
        return PlayAnimation(_AnimController, ani, loop, timeScale, playEvt);
    }

    /// <summary>
    /// 애니메이션 추가 플레이 - 열거 버전(자신)
    /// </summary>
    /// <param name="ani"></param>
    /// <param name="loop"></param>
    /// <param name="timeScale"></param>
    /// <param name="playEvt"></param>
    public void AddAnimation(eUnitAnimation ani, bool loop = false, float timeScale = 1.0f, bool playEvt = true)
    {
        AddAnimation(_AnimController, ani, loop, timeScale, playEvt);
    }

    /// <summary>
    /// 애니메이션 추가 플레이 - 열거 버전(지정 애니메이션 컨트롤에 요청)
    /// </summary>
    /// <param name="aniControl"></param>
    /// <param name="ani"></param>
    /// <param name="loop"></param>
    /// <param name="timeScale"></param>
    /// <param name="playEvt"></param>
    public void AddAnimation(AnimationControl aniControl, eUnitAnimation ani, bool loop, float timeScale = 1.0f, bool playEvt = true)
    {
        // Unlike PlayAnimation, there is no null check on the controller, and the queued clip does
        // not update the state's play time.
        aniControl.AddAnimation(ani.ToString(), loop, timeScale);

        // 애니메이션 이벤트(스킬)
        if (playEvt)
        {
            // The event fires now, at queue time, not when the queued clip begins.
            PlayAnimationEvent(ani, timeScale);
        }
    }

    /// <summary>
    /// 소환수 애니메이션 플레이
    /// </summary>
    /// <param name="ani"></param>
    /// <param name="loop"></param>
    /// <returns></returns>
    public float PlayAnimationPet(eUnitAnimation ani, bool loop = false)
    {
        // Pet clips use the owner's time scale and never trigger animation events.
        if (_Owner._PetController == null)
        {
            return 0f;
        }

        float timeScale = AnimationControl.GetAnimationTimeScale(ani, _Owner);        
        return PlayAnimation(_Owner._PetController._Anim, ani, loop, timeScale, false);
    }

    /// <summary>
    /// 소환수 애니메이션 추가 플레이
    /// </summary>
    /// <param name="ani"></param>
    /// <param name="loop"></param>
    public void AddAnimationPet(eUnitAnimation ani, bool loop = false)
    {
        if (_Owner._PetController == null)
        {
            return;
        }

        float timeScale = AnimationControl.GetAnimationTimeScale(ani, _Owner);
        AddAnimation(_Owner._PetController._Anim, ani, loop, timeScale, false);
    }

    /// <summary>
    /// 현재 상태에 이펙트 추가
    /// </summary>
    /// <param name="effect"></param>
    public void AddStateEffect(EffectBase effect)
    {
        // Duplicates are ignored, so each effect is stopped at most once on exit.
        if (_stateEffectList.Contains(effect))
        {
            return;
        }

        _stateEffectList.Add(effect);
    }

    /// <summary>
    /// 상태 애니메이션 종료 콜백 처리 설정
    /// </summary>
    /// <param name="endAniCallBack"></param>
    public void SetEndAniProc(Callback endAniCallBack)
    {
        // Null resets to the empty handler, so Update can invoke the callback without a null
        // check.
        if (endAniCallBack == null)
        {
            ClearEndAniProc();
            return;
        }
        _endAniCallback = endAniCallBack;
    }

    /// <summary>
    /// 상태 애니메이션 종료 콜백 처리 설정 해제
    /// </summary>
    public void ClearEndAniProc()
    {
        _endAniCallback = () => { };
    }

    /// <summary>
    /// 애니메이션 종료시 호출되는 핸들러
    /// </summary>
    protected virtual void EndAniProc()
    {
        // By default, the end of the animation returns the unit to standing through a reserved
        // state.
        _Owner.SetReserveState_Standing();
    }

    public virtual bool AnimationEventHandle(Spine.Event evt)
    {
        return true;
    }

    /// <summary>
    /// 가로 방향 반환
    /// </summary>
    /// <returns></returns>
    public float GetDirectionX()
    {
        return _Owner.GetDirectionX();
    }

    /// <summary>
    /// 세로 방향 반환
    /// </summary>
    /// <returns></returns>
    public float GetDirectionY()
    {
        // The vertical direction is the Y velocity itself, sign included.
        return GetVelocityY();
    }

    /// <summary>
    /// Y 속도 반환
    /// </summary>
    /// <returns></returns>
    public float GetVelocityY()
    {
        return _Owner.GetVelocityY();
    }

    public float GetVelocityX()
    {
        return _Owner.GetVelocityX();
    }

    /// <summary>
    /// 유닛 이동 속도 설정
    /// </summary>
    /// <param name="vel"></param>
    /// <param name="reserved"></param>
    public void SetVelocity(Vector2 vel, bool reserved = false)
    {
        _Owner.SetVelocity(vel, reserved);
    }

    public void SetVelocity(float x, float y, bool reserved = false)
    {
        _Owner.SetVelocity(x, y, reserved);
    }

    public void SetVelocityX(float value, bool reserved = false)
    {
        _Owner.SetVelocityX(value, reserved);
    }

    public void SetVelocityY(float value, bool reserved = false)
    {
        _Owner.SetVelocityY(value, reserved);
    }

    public float GetAniPlaytime()
    {
        return _stateAniPlayTime;
    }

    /// <summary>
    /// 방향 전환이 불가능한 상태 체크
    /// </summary>
    /// <returns></returns>
    public virtual bool IsDirectionFixState()
    {
        return false;
    }

    /// <summary>
    /// 다음 노말 공격 가능 여부 반환
    /// </summary>
    /// <returns></returns>
    public virtual bool CanNextNormalAttack()
    {
        return false;
    }

    /// <summary>
    /// 다음 노말 공격 상태 반환
    /// </summary>
    /// <returns></returns>
    public virtual eUnitStateType GetNextNormalAttack()
    {
        return eUnitStateType.attack_normal;
    }

    public virtual bool IsHaveNextNormalAttack()
    {
        return false;
    }

    /// <summary>
    /// 상태 이름 반환
    /// </summary>
    /// <returns></returns>
    public virtual string GetStateName()
    {
        return _StateType.ToString();
    }

    public virtual int GetAttackLevel()
    {
        return 0;
    }

    public virtual int GetArmorLevel()
    {
        return _Owner.GetTableBaseStatsData()._Def_Level;
    }

    /// <summary>
    /// 착지 판정
    /// </summary>
    /// <returns></returns>
    protected bool IsOnLanding()
    {
        // Landing needs ground contact and a Y velocity of at most half the total jump height
        // stat. With jump height 10, a velocity of 5 or less counts.
        float diff = _Owner._stat.GetTotalStatValue(eProperty.JumpHeight) * 0.5f;
        return _Owner.IsGround() && GetVelocityY() <= diff;
    }

    /// <summary>
    /// 마지막 공격 처리
    /// </summary>
    public virtual void OnLastAttack()
    {
    }

    /// <summary>
    /// 그림자 활성화 처리
    /// </summary>
    protected void SetShadowActive(bool show)
    {
        _Owner.SetShadowActive(show);
    }

    /// <summary>
    /// 그림자 활성화 처리 업데이트
    /// </summary>
    protected void UpdateShadowActive()
    {
        _Owner.UpdateShadowActive();
    }

    /// <summary>
    /// 에니메이션 속도변경 
    /// </summary>
    public virtual float GetAniTimeScale()
    {
        return 1.0f;
    }

    /// <summary>
    /// 애니메이션 랜덤 속도 사용 가능 여부
    /// </summary>
    /// <returns></returns>
    protected bool CanUseRandomAniTime()
    {
        // Random animation speed applies only to monsters and elites.
        return _Owner.AmIMonster() || _Owner.AmIElite();
    }

    /// <summary>
    /// 현재 입력을 확인해서 방향 반환
    /// </summary>
    /// <returns></returns>
    protected Vector3 CurrentPressingDirection()
    {
        UnitInputHandler inputHandler = _Owner.GetInputHandler();
        UnitInputHandler resHandler = SingletonMono<InputManager>.Instance._InputResponder;
        // A direction is reported only while this unit's handler is the one the input manager
        // routes input to; any other unit gets zero.
        if (inputHandler != resHandler)
        {
            return Vector3.zero;
        }

        return SingletonMono<InputManager>.Instance.CurrentPressingDirection();
    }
}
