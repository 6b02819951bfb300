/*
 * On entering, sets the collider layer to Through and disables hit boxes. On exit, it only hides
 * the body effect, so the hit boxes stay off until something else, such as the appear state,
 * enables them.
 */
using UnityEngine;

/// <summary>
/// 미등장 상태.
/// </summary>
public class UnitStateDisappear : UnitStateSkill
{
    public UnitStateDisappear(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void Enter()
    {
        base.Enter();
        _Owner.SetupColliderLayer(eUnitCollideThroughState.Through);
        _Owner.SetActiveHitBoxs(false);
    }

    public override void Exit()
    {
        base.Exit();
        _Owner.ShowBodyEffect(false);
    }
}
