/// <summary>
/// 자레탄 스킬 01 상태.
/// </summary>
public class PlayerStateZarethan_Skill02Start : UnitZarethanStateSkill
{
    public PlayerStateZarethan_Skill02Start(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
    {
    }

    public override void Enter()
    {
        base.Enter();
        // The owner swaps places with the shadow given through SetZarethanShadow. Lerping then
        // stays off until Skill02End turns it on.
        _Owner.SwapPosition(_zarethanShadow);
        SetPositionLerpFlag(false);
    }
}
