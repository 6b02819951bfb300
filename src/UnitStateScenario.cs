/*
 * Scenario versions of down and knock-down states. The downing states turn off hit boxes on entry
 * and do nothing when their animation ends. The knock-down states reserve sc_downing or
 * sc_kncok_down_roll_last through the scenario reservation when their animation ends.
 */
using UnityEngine;

/// <summary>
/// 다운 상태.
/// </summary>
public class UnitStateDowning_Scenario : UnitStateAction
{
    public UnitStateDowning_Scenario(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel)    : base(owner, type, ani, loop, armorLevel)
    {
    }

    /// <summary>
    /// Empty, so reaching the animation end triggers nothing in this state.
    /// </summary>
    protected override void EndAniProc()
    {
    }

    public override void Enter()
    {
        base.Enter();
        _Owner.SetActiveHitBoxs(false);
    }
}

public class UnitStateKnockDown_Scenario : UnitStateKnockBack
{
	public UnitStateKnockDown_Scenario(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel)
		: base(owner, type, ani, loop, armorLevel)
	{
	}

    /// <summary>
    /// Reserves the scenario downing state instead of the regular downing transition used by
    /// UnitStateKnockDown.
    /// </summary>
    protected override void EndAniProc()
    {
        _Owner.SetReserveState_Scenario(eUnitStateType.sc_downing, true);
    }
}

public class UnitStateKnockDownRoll_Scenario : UnitStateKnockBack
{
	public UnitStateKnockDownRoll_Scenario(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel)
		: base(owner, type, ani, loop, armorLevel)
	{
	}

    protected override void EndAniProc()
    {
        _Owner.SetReserveState_Scenario(eUnitStateType.sc_kncok_down_roll_last, true);
    }
}

public class UnitStateDowned_Scenario : UnitStateDowning_Scenario
{
    /// <summary>
    /// Behaves exactly like the scenario downing state, under its own state type.
    /// </summary>
    public UnitStateDowned_Scenario(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : 	base(owner, type, ani, loop, armorLevel)
    {
    }
}
