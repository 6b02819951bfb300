/*
 * Handles an attack made in the air. Entering calls the owner's jump-enter hook and spends one
 * jump attack count, and Update reserves standing after landing. Exit sets the normal attack delay
 * and then either ends the jump, if the unit has landed, or reserves the jump state again while it
 * is still airborne. Virtual hooks let subclasses chain a skill on landing, wait for the animation
 * to end, or block steering.
 */
using UnityEngine;

//==================================================================================
// 점프공격 상태
//==================================================================================
public class UnitStateJumpAttack : UnitStateAttack
{
	//생성자
	public UnitStateJumpAttack(Unit owner, eUnitStateType type, eSkillSlot skillSlot) : base(owner, type, skillSlot)
	{
		//Do Nothing
	}

	public override eAtkType GetAtkType()
	{
		return eAtkType.jump;
	}
	//상태 진입
	public override void Enter()
	{
		base.Enter();
		_Owner.OnJumpEnter();
		_Owner.UseJumpAttackCount();
	}
	//상태 머무는 중
	public override void Update(float dt)
	{
		base.Update(dt);
		if (IsOnLanding())
		{
			// With the base hooks returning false, landing reserves standing at once; a subclass
			// can instead make it wait until the animation ends.
			bool isNextSkill = CheckNextSkillOnLanding();
			if (isNextSkill == false)
			{
				bool checkEndAni = IsWaitEndAniForStading(isNextSkill);
				CheckChangeStateStanding(checkEndAni);
			}
		}
	}
	virtual protected bool CheckNextSkillOnLanding()
	{
		return false;
	}
	virtual protected bool IsWaitEndAniForStading(bool nextSkill)
	{
		return false;
	}
	void CheckChangeStateStanding(bool checkEndAni)
	{
		bool flagChangeState = checkEndAni ? IsEndAnimation() : IsOnLanding();
		if (flagChangeState)
		{
			_Owner.SetReserveState_Standing();
		}
	}
	virtual protected bool CanMove()
	{
		return true;
	}
	//상태 진출
	public override void Exit()
	{
		base.Exit();
		_Owner.SetNormalAtkDelay();
		if (IsOnLanding())
		{
			_Owner.OnJumpExit();
		}
		else
		{
			_Owner.SetReserveState(eUnitStateType.jump);
		}
	}
	//상태에 따른 입력 (왼쪽)
	public override bool InputLeft()
	{
		if (CanMove())
		{
			float dirX = Vector2.left.x;
			// Only horizontal velocity changes; the current vertical velocity is kept so the jump
			// arc continues.
			SetVelocity(new Vector3(dirX * _Owner.GetMoveSpeed(), GetVelocityY()));
		}
		return true;
	}
	//상태에 따른 입력 (우측)
	public override bool InputRight()
	{
		if (CanMove())
		{
			float dirX = Vector2.right.x;
			SetVelocity(new Vector3(dirX * _Owner.GetMoveSpeed(), GetVelocityY()));
		}
		return true;
	}
}
