/*
 * Base for Zarethan skill states. It keeps the owner cast to UnitPlayerZarethan, which is null for
 * other owner types, holds a shadow given through SetZarethanShadow, and forwards position-lerp
 * flags to a PVP NetworkPlayer component when one is present.
 */
using FieldObject;
using PVP;
using UnityEngine;

/// <summary>
/// 자레탄 스킬 01 상태.
/// </summary>
public class UnitZarethanStateSkill : UnitStateSkill
{
    protected ZarethanShadow _zarethanShadow;
    protected UnitPlayerZarethan _ZarethanPlayer;

    public UnitZarethanStateSkill(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
        _ZarethanPlayer = owner as UnitPlayerZarethan;
    }

    public void SetZarethanShadow (ZarethanShadow zarethanShadow )
    {
        _zarethanShadow = zarethanShadow;
    }

    protected void SetPositionLerpFlag(bool value)
    {
        PVP.NetworkPlayer netPlayer = _Owner.GetComponent<PVP.NetworkPlayer>();
        if (null != netPlayer)
            netPlayer.SetPositionLerpFlag(value);
    }
}
