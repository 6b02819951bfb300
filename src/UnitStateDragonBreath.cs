/*
 * A skill state that picks one of two animation names on each entry; the event and effect resource
 * names are built from that choice.
 */
using UnityEngine;

/// <summary>
/// 대왕리치왕 멀티 스킬 2번
/// </summary>
public class UnitStateDragonBreath : UnitStateSkill
{
    string _aniName;

    public UnitStateDragonBreath(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void Enter()
    {
        // Set before base.Enter, so anything Enter reads through GetEventResName or GetEffResName
        // sees this cast's choice.
        _aniName = _rand.IsInNext100(50) ? "richking_skill05_ing1" : "richking_skill05_ing2";

        base.Enter();
    }

    protected override string GetEventResName()
    {
        return _aniName + "_evt";
    }

    protected override string GetEffResName()
    {
        return _aniName;
    }

    /// <summary>
    /// Static, so one generator is shared by all instances.
    /// </summary>
    static Random512 _rand = new Random512();
}
