/// <summary>
/// 자레탄 스킬 02 상태.
/// </summary>
public class PlayerStateZarethan_Skill02End : UnitZarethanStateSkill
{
    public PlayerStateZarethan_Skill02End(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void Enter()
    {
        base.Enter();
        // Turns position lerping back on for the network player, undoing the false set when
        // Skill02Start entered.
        SetPositionLerpFlag(true);
    }
}
