using UnityEngine;

/// <summary>
/// 넉다운 상태.
/// </summary>
public class UnitStateKnockDown : UnitStateKnockBack
{
    public UnitStateKnockDown(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type, ani, loop, armorLevel)
    {
    }

    public override void Enter()
    {
        base.Enter();
        // The play time is taken from the animation actually started by base.Enter.
        _stateAniPlayTime = _AnimController.GetCurrentAnimationPlaytime();
        // After 0.2 s, landing can end the knockdown before its animation finishes.
        _checkGoundTime = 0.2f;
        SetEndAniProc(EndAniProc);
    }

    protected override void EndAniProc()
    {
        EndVelocity(); // 넉다운-다운은 베이스가 넉백이라 모션이 끝났을 때 속도 처리 해줘야함.
        // Downing follows a knockdown only through this end-of-animation callback.
        _Owner.SetReserveState(eUnitStateType.downing, false, false);
    }
}
