/*
 * Plays the run animation for a duration set from outside through SetExitTime, without moving the
 * unit, since OnMove is empty. Once the elapsed state time reaches that duration, Update exits the
 * state and returns the owner to standing.
 */
using UnityEngine;

public class UnitStateNetWorkMove : UnitStateMove
{
	private float _exitTime = 0f;
	public UnitStateNetWorkMove(Unit owner, eUnitStateType type) : base(owner, type)
	{
		//Do Nothing
	}
	//상태 진입
	public override void Enter()
	{
		base.Enter();
		_exitTime = 0f;
		PlayAnimation(eUnitAnimation.run, true, GetMoveAniScale());
	}



	public override void SetExitTime(float exitTime)
	{
		this._exitTime = exitTime;
	}


	//상태 머무는중
	public override void Update(float dt)
	{
		base.Update(dt);
		if (this._stateElapsedTime >= this._exitTime)
		{
			Exit();
			_Owner.ChangeState_Standing(true);
		}
	}
	protected override void OnMove()
	{
	}
	//상태 탈출
	public override void Exit()
	{
		base.Exit();
	}
}
