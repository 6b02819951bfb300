/*
 * Handles a unit while it is airborne. Entering plays the jump_ing loop or the jump_step
 * animation, and Update reserves standing once the unit lands. Left and right input steer
 * horizontal velocity. Jump, attack and jump-skill input reserve a follow-up state on the owner
 * (another jump_start, jump_attack or jump_skill01) rather than switching at once. Every input
 * handler returns true whether or not anything was reserved.
 */
using SkillSystem;
using UnityEngine;
//==================================================================================
// 점프상태 (점프해있는 상태, 점프중 조작)
//==================================================================================
public class UnitStateJump : UnitState
{
	public UnitStateJump(Unit owner, eUnitStateType type) : base(owner, type)
	{
		//Do Nothing
	}

	public override bool CanNextNormalAttack()
	{
		return true;
	}
	//상태 진입전
	public override void Enter()
	{
		base.Enter();
		DoEnterJump();
	}
	protected virtual void DoEnterJump()
	{
		_Owner.OnJumpEnter();
		// Falls back to jump_step when the unit has no jump_ing animation.
		eUnitAnimation animType = IsExistAnimation(eUnitAnimation.jump_ing) ? eUnitAnimation.jump_ing : eUnitAnimation.jump_step;
		Setup(animType, true);
	}
	//상태 탈출전
	public override void Exit()
	{
		base.Exit();
		// OnJumpExit runs only if the state is left on landing; leaving mid-air, for example into
		// a jump attack, skips it.
		if (IsOnLanding())
		{
			_Owner.OnJumpExit();
		}
	}
	//상태 머무는중
	public override void Update(float dt)
	{
		base.Update(dt);
		if (IsOnLanding())
		{
			_Owner.SetReserveState_Standing();
		}
	}
	public override bool InputLeft()
	{
		MoveToward(false);
		return true;
	}
	public override bool InputRight()
	{
		MoveToward(true);
		return true;
	}
	void MoveToward(bool isTowardRight)
	{
		_Owner._IsTowardRight = isTowardRight;
		// Facing is set first so that GetDirectionValueX reflects the new direction before it
		// scales the move speed.
		float dirX = _Owner.GetDirectionValueX() * _Owner.GetMoveSpeed();
		SetVelocityX(dirX);
	}
	public override bool InputNoDirection()
	{
		float dirX = 0;
		SetVelocityX(dirX);
		return true;
	}
	//상태에 따른 입력 (점프)
	public override bool InputJump()
	{
		if (_Owner.CanJump())
		{
			_Owner.SetReserveState(eUnitStateType.jump_start);
		}
		return true;
	}
	//상태에 따른 입력 (일반공격)
	public override bool InputAttackNormal()
	{
		// A jump attack is reserved only in mid-air, only when the owner allows it, and only if
		// the animation controller has a jump attack animation.
		if (_Owner.CanJumpAttack() && !_Owner.IsGround() && IsHaveJumpAttackAni())
		{
			_Owner.SetReserveState(eUnitStateType.jump_attack);
		}
		return true;
	}
	public override bool InputJumpSkill()
	{
		if (IsJumpSkillSwitchOn() == false)
		{
			return true;
		}

		// The jump skill is accepted only early in the jump, that is, while this state or the
		// state just before it is jump_start.
		bool isInputOnJumpStart = ((_Owner.GetPrevStateType() == eUnitStateType.jump_start) || (_StateType == eUnitStateType.jump_start));
		if (isInputOnJumpStart == false)
		{
			return true;
		}

		if (_Owner.CanJumpAttack() && !_Owner.IsGround() && IsHaveJumpSkillAni())
		{
			// If the slot01 jump skill can't be used, the low-MP notice is shown instead, provided
			// the battle UI exists.
			if (_Owner._SkillManager.CheckUseSkill(eAtkType.jump_skill, eSkillSlot.slot01))
				_Owner.SetReserveState(eUnitStateType.jump_skill01);
			else
			{
				UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
				if (null != battleInfo)
				{
					battleInfo.ShowHeroLowMP();
				}
			}
		}
		return true;
	}

	private bool IsJumpSkillSwitchOn()
	{
		// The switch is read from a per-language balance key. Korean and any unlisted language
		// share the Kor key, and only a stored value of 1 turns the jump skill on.
		string balanceTable = string.Empty;
		switch (LangManager.GetSelectLanguageType())
		{
			case eLangType.Chn_gan:
			case eLangType.Chn_bun:
				balanceTable = DataForm.Balance.Switch_Jump_Skill_Chn;
				break;
			case eLangType.Jpn:
				balanceTable = DataForm.Balance.Switch_Jump_Skill_Jpn;
				break;
			case eLangType.Kor:
			default:
				balanceTable = DataForm.Balance.Switch_Jump_Skill_Kor;
				break;
		}
		return (GameData.GetBalanceTableValueByInt(balanceTable) == 1);
	}

	private bool IsHaveJumpAttackAni() 
	{ 
		// A missing animation controller counts as having no jump attack animation.
		return _AnimController == null ? false : _AnimController.IsHaveJumpAttackAni(); 
	}

	private bool IsHaveJumpSkillAni()
	{
		return _AnimController == null ? false : _AnimController.IsHaveJumpSkillAni();
	}
}
