/*
 * Shakes a hit unit in place. Each frame the horizontal velocity flips sign, and on exit the unit
 * is put back at the x position saved on entry, so the shake leaves no drift.
 */
using UnityEngine;

public class UnitStateKnockBackShake : UnitStateAction
{
    float _BackupPosX;
    float  _dirFlag = 1.0f;
    public UnitStateKnockBackShake(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type, ani, loop, armorLevel)
    {
    }

    public override void Enter()
    {
        base.Enter();
        _Owner.LooAtAttacker();
        _BackupPosX = _Owner._Position.x;
    }

    public override void Exit()
    {
        base.Exit();
        Vector3 position = _Owner._Position;
        position.Set(_BackupPosX, _Owner._Position.y, _Owner._Position.z);
        _Owner._Position = position;
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        _dirFlag *= -1f;
        // The sign alternates every frame, giving +v, -v, +v where v is the damage direction x
        // times the action velocity x. Vertical velocity is always zero.
        Vector2 newVelocity = new Vector2(_Owner._damageDir.x * _Owner._actionVelocity.x * _dirFlag, 0);
        SetVelocity(newVelocity, true);
    }
}
