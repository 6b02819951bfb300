/*
 * Monster that registers MonsterStateMobaDead for death, removes gravity while it is in a
 * position-move state, and makes only the two mage minions reserve the attack target for their
 * projectiles.
 */
using UnityEngine;
using ExtensionMethods;
using Share.Standard.NGame.NLogic.NGroup;

public class Minion : Monster
{
    protected override void AddCommonStates()
    {
        base.AddCommonStates();
        this.AddState(new MonsterStateMobaDead(this, eUnitStateType.dead));
    }
    protected override void DisplayDebugInfo_Network()
    {
    }

    public override float GetGravity()
    {
        UnitStatePositionMove stateMove = this.GetCurrentState() as UnitStatePositionMove;
        if (stateMove != null)
        {
            // Zero gravity while the current state is a UnitStatePositionMove; in every other
            // state the base gravity applies.
            return 0f;
        }

        return base.GetGravity();
    }

    public override void OnAttack_Minions(Unit target)
    {
        // Other minion names do nothing when the attack starts.
        if (_UnitName == eUnitName.minion_mage_blue || _UnitName == eUnitName.minion_mage_red)
        {
            _projectilor.ReserveTraceTarget(target);
        }
    }

    public override void OnAttackStop_Minions()
    {

    }
}
