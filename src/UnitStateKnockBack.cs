/*
 * A knock-back state that adds nothing to the interaction state's velocity, ground and time-scale
 * handling.
 */
using DataForm;

/// <summary>
/// 넉백한다.
/// </summary>
public class UnitStateKnockBack : UnitStateInteraction
{
    public UnitStateKnockBack(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type, ani, loop, armorLevel)
    {
    }
}
