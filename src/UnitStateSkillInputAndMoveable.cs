/// <summary>
/// Skill state that accepts next-skill input and also lets the unit walk during the skill. Left or
/// right input sets the facing and moves the unit at the owner's move speed, returning true while
/// IsMoveableSkill holds, which this class always reports.
/// </summary>
public class UnitStateSkillInputAndMoveable : UnitStateSkillNextInput
{
	public UnitStateSkillInputAndMoveable(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
	{
		//Do Nothing
	}

	public override bool IsMoveableSkill()
	{
		return true;
	}
	//상태에 따른 입력 (왼쪽)
	public override bool InputLeft()
	{
		if (IsMoveableSkill())
		{
			_Owner._IsTowardRight = false;
			_Owner.OnMove(_Owner.GetMoveSpeed());
			return true;
		}
		return false;
	}
	//상태에 따른 입력 (우측)
	public override bool InputRight()
	{
		if (IsMoveableSkill())
		{
			_Owner._IsTowardRight = true;
			_Owner.OnMove(_Owner.GetMoveSpeed());
			return true;
		}
		return false;
	}
}
