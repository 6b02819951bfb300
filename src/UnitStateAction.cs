using UnityEngine;

/// <summary>
/// 단순 액션 상태
/// </summary>
public class UnitStateAction : UnitState
{
    /// <summary>
    /// 사용할 애니메이션
    /// </summary>
    eUnitAnimation _UnitAni { get; set; }

    /// <summary>
    /// 이전에 사용한 애니메이션
    /// </summary>
    eUnitAnimation _UnitAniOld { get; set; }

    /// <summary>
    /// 루프 실행 여부
    /// </summary>
    bool _LoopAni { get; set; }

    /// <summary>
    /// 방어구 레벨 - GetArmorLevel()에서 처리
    /// </summary>
    int _ArmorLevel { get; set; }

    /// <summary>
    /// 생성자 - 애니메이션을 받지 않는 버전
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="type"></param>
    public UnitStateAction(Unit owner, eUnitStateType type) : this(owner, type, eUnitAnimation.none, false, 999) { }

    /// <summary>
    /// 생성자 - 애니메이션 구분자 버전
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="type"></param>
    /// <param name="ani"></param>
    public UnitStateAction(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop = false) : this(owner, type, ani, loop, 999) { }

    /// <summary>
    /// 생성자
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="type"></param>
    /// <param name="ani"></param>
    /// <param name="armorLevel"></param>
    public UnitStateAction(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type)
    {
        Init(ani, loop, armorLevel);
    }

    /// <summary>
    /// The shorter constructors pass animation none, loop false and armor level 999.
    /// </summary>
    void Init(eUnitAnimation ani, bool loop, int armorLevel)
    {
        _UnitAni = ani;
        _LoopAni = loop;
        _ArmorLevel = armorLevel;
    }

    public void SetLoop(bool loop)
    {
        _LoopAni = loop;
    }

    public void ChangeAni(eUnitAnimation ani)
    {
        // Only the last previous clip is kept: changing A to B and then to C leaves B to restore
        // on exit.
        _UnitAniOld = _UnitAni;

        _UnitAni = ani;
        // Replays at once with the current loop setting and replaces the play time.
        Setup(_UnitAni, _LoopAni);
    }

    void RestoreAni()
    {
        // none means ChangeAni was never called, so _UnitAni is kept.
        if (_UnitAniOld == eUnitAnimation.none)
        {
            return;
        }

        _UnitAni = _UnitAniOld;
    }

    public override void Enter()
    {
        base.Enter();
        // Setup follows base.Enter, which zeroes the timers that Setup then fills.
        Setup(_UnitAni, _LoopAni);
    }

    public override void Exit()
    {
        base.Exit();
        // Restored after exit so the next Enter plays the earlier clip again.
        RestoreAni();
    }

    /// <summary>
    /// 애니메이션 리소스명 반환
    /// </summary>
    /// <returns></returns>
    protected override string GetAniResName()
    {
        return _UnitAni.ToString();
    }


    /// <summary>
    /// 아머 레벨 반환
    /// </summary>
    /// <returns></returns>
    public override int GetArmorLevel()
    {
        return _ArmorLevel;
    }

    /// <summary>
    /// 아머레벨 설정
    /// </summary>
    /// <param name="armorLevel"></param>
    public void SetArmorLevel(int armorLevel)
    {
        _ArmorLevel = armorLevel;
    }
}
