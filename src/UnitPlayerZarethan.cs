/*
 * Links a player unit to a shadow field object. Setup hands the shadow to each of the unit's skill
 * states of the Zarethan skill type, hides the sub2 weapon and registers ResetShadow on death.
 * ResetShadow, also run on wave start, wave clear and stage clear, kills the shadow, shows the
 * weapon again and removes buffs of the active-skill action type.
 */
using UnityEngine;

public class UnitPlayerZarethan : UnitPlayer
{
    private FieldObject.ZarethanShadow _zarethanShadow = null;

    public void SetupShadowFieldObject(FieldObject.ZarethanShadow zarethanShadow)
    {
        // Walks state types in enum order from attack_skill01 through end_skill_multi and stops at
        // the first unregistered type, so states after a gap are not linked.
        for (eUnitStateType eUnitState = eUnitStateType.attack_skill01; eUnitState <= eUnitStateType.end_skill_multi; ++eUnitState)
        {
            UnitState state = FindState(eUnitState);
            if (state == null)
                break;

            UnitZarethanStateSkill unitZarethanStateSkill = state as UnitZarethanStateSkill;
            if (unitZarethanStateSkill != null)
            {
                unitZarethanStateSkill.SetZarethanShadow(zarethanShadow);
            }
        }

        SetActiveWeaponShadow(false);

        _onDeadCallback += ResetShadow;
        _zarethanShadow = zarethanShadow;
    }

    public void SetActiveWeaponShadow(bool active)
    {
        SetActiveWeapon(EnumWeaponType.sub2, active);
    }

    public override void OnWaveStart()
    {
        base.OnWaveStart();

        ResetShadow(this);
    }

    public override void OnWaveClear()
    {
        base.OnWaveClear();

        ResetShadow(this);
    }

    public override void OnStageClear()
    {
        base.OnStageClear();

        ResetShadow(this);
    }

    public void ResetShadow(Unit unit)
    {
        // The same handler serves the death callback, so it acts only when the given unit is this
        // one; null or other units are ignored.
        if (null == unit || unit != this)
            return;

        if (null == _zarethanShadow)
            return;

        _zarethanShadow.Dead();
        // Clearing the reference makes later calls return early, so the cleanup runs once per
        // shadow until a new one is set up.
        _zarethanShadow = null;

        SetActiveWeaponShadow(true);
        RemoveBuffs(eActionType.skill_active);
    }
}
