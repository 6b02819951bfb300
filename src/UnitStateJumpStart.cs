using UnityEngine;

//==================================================================================
// 점프 준비 상태 (어느 지점에서 모션을 끊고 점프상태 하기에 따로 타이머가 필요함)
//==================================================================================
public class UnitStateJumpStart : UnitStateJump
{
	public UnitStateJumpStart(Unit owner, eUnitStateType type) : base(owner, type)
	{
		//Do Nothing
	}

	//상태 진입후 작업
	protected override void DoEnterJump()
	{
		_Owner.OnJumpEnter();
		// Without a jump_start animation the unit switches straight to jump. The velocity and jump
		// count below still apply in both cases.
		if (CanPlayAbleJumpStart())
		{
			//도약점기 재생 조건 있을 시
            Setup(eUnitAnimation.jump_start, false);
            PlayJumpEffect();
			PlaySoundJump();
		}
		else
		{
			//조건이 안될시 즉시 점프 상태로
			_Owner.ChangeState(eUnitStateType.jump, false, false);
		}
		SetVelocity(new Vector2(_Owner.GetVelocityX(), _Owner.CalcVelocityY()));
		_Owner.UseJumpCount();
	}
	bool CanPlayAbleJumpStart()
	{
		return IsExistAnimation(eUnitAnimation.jump_start);
	}
	protected override void EndAniProc()
	{
		_Owner.SetReserveState(eUnitStateType.jump);
	}
	//상태 벗어날때
	public override void Exit()
	{
		//Do Nothing
	}
	//점프 이펙트 재생
	void PlayJumpEffect()
	{
		// The effect plays only for the player, and only if the optimization flag allows it.
		if ((_Owner._Effector == null) || (_Owner.AmIPlayer() == false))
		{
			return;
		}
		if (SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Comm_JumpEffect) == false)
		{
			return;
		}
		_Owner._Effector.PlayEffect(ConstValues.EffectCommon._effJumpStart, 0f, 1f);
	}
	//점프 사운드 재생
	void PlaySoundJump()
	{
		if (SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Sound_Jump) == false)
		{
			return;
		}
		_Owner.PlaySoundJump();
	}
}
