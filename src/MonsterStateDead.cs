/*
 * Drives a monster's death after the base dead handling. A unit that can play the cemetery effect
 * ends at once, and a unit with destroy or destroyed animations ends when its animation ends. Any
 * other unit fades toward translucent white, then blinks toward grey, then ends. These phases are
 * timed against _stateElapsedTime through the _onUpdate delegate, which subclasses may replace.
 * EndProc schedules the owner's delayed reuse and stops further updates.
 */
using DataForm;
using UnityEngine;

/// <summary>
/// 사망 상태.
/// </summary>
public class MonsterStateDead : UnitStateDead
{
    float _deadFadeOutDelay;
    float _deadFadeOutDuration;
    float _deadBlinkDuration;
    private static readonly Color _fadeOutColor = new Color(1f, 1f, 1f, 0.7f);
    private static readonly Color _blinkEndColor = new Color(0.5f, 0.5f, 0.5f, 0.7f);
    bool _fadeRunning;
    bool _blinkRunning;
    protected delegateOnUpdate _onUpdate;
    protected delegate void delegateOnUpdate();

    public MonsterStateDead(Unit owner, eUnitStateType type) : base(owner, type)
    {
        _deadFadeOutDuration = 0.3f;
        _deadBlinkDuration = 0.5f;
        _onUpdate = delegate { };
    }

    public override void Enter()
    {
        base.Enter();
        InitFadeOut();
        PlayFrameAdjuster();
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        _onUpdate();
    }

    protected void EndProc()
    {
        _Owner.OnReuseStandbyAfterDelay(); // 30초 후에 사라짐.
        _onUpdate = delegate { };
    }

    void InitFadeOut()
    {
        _fadeRunning = false;
        _blinkRunning = false;
        if (CanFadeOut())
        {
            _onUpdate = UpdateFadeOut;
            // The fade waits for the death animation: with a 1.0 s animation, the fade runs from
            // 1.0 to 1.3 s, the blink from 1.3 to 1.8 s, and EndProc fires after 1.8 s.
            _deadFadeOutDelay = _stateAniPlayTime;
        }
        else
        {
            _onUpdate = delegate { };
            SetEndAniProc(EndProc);
        }
    }

    void UpdateFadeOut()
    {
        if (_stateElapsedTime > _deadFadeOutDelay + _deadFadeOutDuration + _deadBlinkDuration)
            EndProc();

        // The running flags make the colour change and the blink each start only once, though
        // these checks repeat every frame.
        if (!_fadeRunning && _stateElapsedTime > _deadFadeOutDelay)
            StartFadeOut();

        if (!_blinkRunning && _stateElapsedTime > _deadFadeOutDelay + _deadFadeOutDuration)
            StartBlink();
    }

    void StartFadeOut()
    {
        _fadeRunning = true;
        _AnimController.ChangeColor(_fadeOutColor, _deadFadeOutDuration);
    }

    void StartBlink()
    {
        _blinkRunning = true;
        _AnimController.Blink(_deadBlinkDuration, _blinkEndColor);
    }

    /// <summary>
    /// This has a side effect: in the cemetery case it calls EndProc itself before returning false.
    /// </summary>
    bool CanFadeOut()
    {
        if (_Owner.CanPlayCemetery()) // 파괴 연출 처리
        {
            EndProc();
            return false;
        }
        else
            return (_AnimController.IsExistAnimation(eUnitAnimation.destroy) == false) && (_AnimController.IsExistAnimation(eUnitAnimation.destroyed) == false);
    }

    /// <summary>
    /// 타임 스케일로 인한 유닛 사망 연출 끊김 방지
    /// 유닛이 죽을 때 3번 애니메이션을 연속으로 재생시킨다.
    /// </summary>
    protected virtual void PlayFrameAdjuster()
    {
        if (_Owner.IsHomeTeam())
            return;
        SingletonScene<BattleManager>.Instance.PlayFrameAdjuster(_Owner.gameObject);
    }
}
