/*
 * Runs the move state with a temporary speed buff. Enter adds a MoveSpeed buff property of 2 under
 * the FastMove key and starts a task that switches the owner to the plain move state after 1.5
 * seconds. Exit removes the buff by that same key and stops the task.
 */
using System.Collections;
using UnityEngine;

public class UnitStateFastMove : UnitStateMove
{
	Common.Task _task;
	string _keyFastMove = "FastMove";

	public UnitStateFastMove(Unit owner, eUnitStateType type) : base(owner, type)
	{
		//Do Noting
	}
	//상태 진입전
	public override void Enter()
	{
		base.Enter();
		_Owner._stat.AddBuffProperty(_keyFastMove, eProperty.MoveSpeed, 2f);
		_task = new Common.Task(ChangeMoveState());
	}
	//상태 탈출전
	public override void Exit()
	{
		base.Exit();
		_Owner._stat.RemoveBuffProperty(_keyFastMove);
		if (_task != null)
		{
			_task.Stop();
		}
	}

	IEnumerator ChangeMoveState()
	{
		yield return new WaitForSeconds(1.5f);
		_Owner.ChangeState(eUnitStateType.move, true, false);
	}
}
