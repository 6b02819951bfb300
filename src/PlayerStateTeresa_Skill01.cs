/*
 * On the skill's last attack, sets up the effect's attack operation once and applies it to each
 * enemy the unit manager reports as having a burn buff on the owner's opposing side.
 */
using System.Collections.Generic;

/// <summary>
/// 티레사 스킬 01 상태.
/// </summary>
public class PlayerStateTeresa_Skill01 : UnitStateSkill
{
    public PlayerStateTeresa_Skill01(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void OnLastAttack()
    {
        OnIgnition();
    }

    void OnIgnition()
    {
        AttackOperation attackOP = _effectInfo._attackOP;
        attackOP.SetupAttackOperation();

        List<Unit> enemys = Unit._UnitManager.FindEnemysWithBuff(eActionType.burn, _Owner);
        foreach (Unit enemy in enemys)
            _Owner.OnAttack(attackOP, enemy, true, Actor.eHitboxType.none);
    }
}
