/*
 * After the base skill state enters, resets the Zarethan player's shadow.
 */
using FieldObject;

/// <summary>
/// 자레탄 스킬 00 상태.
/// </summary>
public class PlayerStateZarethan_Skill01 : UnitZarethanStateSkill
{
    public PlayerStateZarethan_Skill01(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void Enter()
    {
        base.Enter();
        _ZarethanPlayer.ResetShadow(_Owner);
    }
}
