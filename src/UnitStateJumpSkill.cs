/*
 * Jump attack variant used for the jump skill. Exit also releases jump holding, and the hooks read
 * the active skill data to decide what follows landing and whether steering is allowed.
 */
using SkillSystem;
//==================================================================================
// 점프 스킬공격 상태
//==================================================================================
public class UnitStateJumpSkill : UnitStateJumpAttack
{
	//생성자
	public UnitStateJumpSkill(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
	{
		//Do Nothing
	}

	public override eAtkType GetAtkType()
	{
		return eAtkType.jump_skill;
	}
	//상태 진출
	public override void Exit()
	{
		base.Exit();
		_Owner.OnJumpHolding(false);
	}

	protected override bool CheckNextSkillOnLanding()
	{
		// Landing can chain into a next skill reserved under the landing condition; in that case
		// standing is not reserved.
		return IsOnLanding() && _Owner.CheckReserveNextSkill(eNextCondition.landing);
	}

	protected override bool IsWaitEndAniForStading(bool nextSkill)
	{
		if (nextSkill == true)
		{
			return false;
		}
		DataForm.ActiveSkill activeSkillData = GetActiveSkillData();
		// Standing waits for the animation to end whenever the skill data has a nonzero base
		// index.
		return (activeSkillData._ASkill_Base_Idx != 0);
	}

	protected override bool CanMove()
	{
		DataForm.ActiveSkill activeSkillData = GetActiveSkillData();
		// Steering is allowed only for a skill with no next skill that is its own base, for
		// example Next_Idx 0 with Base_Idx equal to Idx.
		return (activeSkillData._ASkill_Next_Idx == 0) && (activeSkillData._ASkill_Base_Idx == activeSkillData._ASkill_Idx);
	}
}
