/*
 * When the appear skill state exits, sets the unit's collider layer to Through, shows its body
 * effect and enables its hit boxes.
 */
using UnityEngine;

/// <summary>
/// 등장 상태.
/// </summary>
public class UnitStateAppear : UnitStateSkill
{
    public UnitStateAppear(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void Exit()
    {
        base.Exit();
        _Owner.SetupColliderLayer(eUnitCollideThroughState.Through);
        _Owner.ShowBodyEffect(true);
        _Owner.SetActiveHitBoxs(true);
    }
}
