using UnityEngine;

//==================================================================================
// 이동 상태 (이 상태는 이동 가능성을 판단)
// 속도는 Unit의 고정값으로 이동에 대한 판단결과를 줌 (수치조절)
//==================================================================================
public class UnitStateMove : UnitState
{
	public UnitStateMove(Unit owner, eUnitStateType type) : base(owner, type)
	{
		//Do Nothing
	}
	//상태 진입
	public override void Enter()
	{
		base.Enter();
		PlayAnimation(eUnitAnimation.run, true, GetMoveAniScale());
		// Mass is raised while moving so pushes behave differently. Exit restores the default.
		_Owner.SetMassWhenPush();
	}
    protected virtual float GetMoveAniScale()
    {
        return AnimationControl.GetAnimationTimeScale(eUnitAnimation.run, _Owner);
    }
    //상태 탈출
    public override void Exit()
	{
		base.Exit();
		_Owner.SetMassDefault();
		// CheckRunStop always returns 0, so leaving move always zeroes the velocity.
		SetupVelocity(CheckRunStop());
		// Elapsed time is reset on exit, so the next entry starts timing from zero.
		_stateElapsedTime = 0;
	}
	float CheckRunStop()
	{
		float runToStopAmount = 0f;
        return runToStopAmount;
	}
	//이동
	protected void SetupVelocity(float runToStopAmount = 0f)
	{
		//stop
		if (runToStopAmount == 0f)
		{
			SetVelocity(Vector3.zero);
			return;
		}
		//running
		SetVelocity(new Vector3(GetDirectionX() * runToStopAmount, GetVelocityY()));
	}
	//상태 머무는중
	public override void Update(float dt)
	{
		base.Update(dt);
		OnMove();
	}
	protected virtual void OnMove()
	{
		_Owner.OnMove(_Owner.GetMoveSpeed());
	}
	//상태에 따른 입력 (왼쪽)
	public override bool InputLeft()
	{
		// A suicide-role unit swallows left and right input. Other units pass it on, since false
		// means not handled.
		if (_Owner.IsRoleSuicide())
		{
			return true;
		}
		return false;
	}
	//상태에 따른 입력 (우측)
	public override bool InputRight()
	{
		if (_Owner.IsRoleSuicide())
		{
			return true;
		}
		return false;
	}
	//상태에 따른 입력 (방향키중지)
	public override bool InputNoDirection()
	{
		return false;
	}

	//상태에 따른 입력 (점프)
	public override bool InputJump()
	{
		return false;
	}
	//상태에 따른 입력 (점프키 뗌)
	public override bool ReleaseJump()
	{
		return false;
	}

	//상태에 따른 입력 (일반공격)
	public override bool InputAttackNormal()
	{
		return false;
	}
	//상태에 따른 입력 (스킬공격 01)
	public override bool InputAttackSkill01()
	{
		return false;
	}
	//상태에 따른 입력 (스킬공격 02)
	public override bool InputAttackSkill02()
	{
		return false;
	}
	//상태에 따른 입력 (스킬공격 03)
	public override bool InputAttackSkill03()
	{
		return false;
	}
	//상태에 따른 입력 (다운)
	public override bool InputDown()
	{
		return false;
	}
	//상태에 따른 입력 (점프스킬)
	public override bool InputJumpSkill()
	{
		return false;
	}

	//상태에 따른 입력 (다중 아래방향 입력)
	public override bool InputMultiDown()
	{
		return false;
	}

	public override bool CanNextNormalAttack()
	{
		return true;
	}
}
