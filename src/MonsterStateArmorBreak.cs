/*
 * Runs a monster's armor-break reaction. Entering pauses the AI and plays armor_break. The
 * animation end, or leaving the state, restores conditions and reserves a return to standing. For
 * a unit where AmIDestroyer is false, the owner is also ImmuneAll during the break and is cast to
 * BossMonster for the break effect.
 */
using DataForm;
using UnityEngine;

/// <summary>
/// 몬스터 슈퍼아머 파괴 상태
/// </summary>
public class MonsterStateArmorBreak : UnitState
{
    public MonsterStateArmorBreak(Unit owner, eUnitStateType type) : base(owner, type)
    {
    }

    public override void Enter()
    {
        base.Enter();
        _Owner.PauseAI();
        StartArmorBreak();
    }

    public override void Exit()
    {
        base.Exit();
        _Owner.RunAI();
        // EndArmorBreak is called here as well as from the animation-end callback, so leaving the
        // state early still removes ImmuneAll.
        EndArmorBreak();
    }

    /// <summary>
    /// 슈) 보스만 갑옷이 깨짐.
    /// </summary>
    void StartArmorBreak()
    {
        if (_Owner.AmIDestroyer() == false)
        {
            _Owner.AddCondition(eCondtionComplex.ImmuneAll);
            (_Owner as BossMonster).PlayBreakEffect();
        }

        _stateAniPlayTime = PlayAnimation(eUnitAnimation.armor_break, false, 1.0f, true);
        SetEndAniProc(EndArmorBreak);
    }

    void EndArmorBreak()
    {
        if (_Owner.AmIDestroyer() == false)
        {
            _Owner.RemoveCondition(eCondtionComplex.ImmuneAll);
            _Owner._StateManager._Lock = false;     // 스킬 쿨타임 돌게 한다
            (_Owner as BossMonster).StopBreakEffect();
        }
        _Owner.SetReserveState_Standing(false, false);
    }

    public override int GetArmorLevel()
    {
        // A fixed armor level of 999 is reported while the break plays.
        return 999;
    }
}
