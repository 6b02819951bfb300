/*
 * A revive skill state. It turns off the owner's hit boxes while the revive animation plays, then
 * turns them back on and calls OnRevive with 0 when the animation ends.
 */
using UnityEngine;

/// <summary>
/// 부활 상태.
/// </summary>
public class MonsterStateRevive : UnitStateSkill
{
    public MonsterStateRevive(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void Enter()
    {
        base.Enter();
        _Owner.SetActiveHitBoxs(false);
    }

    protected override void EndAniProc()
    {
        _Owner.SetActiveHitBoxs(true);
        _Owner.OnRevive(0);
    }
}
