public class UnitStateFollowMove : UnitStateMove
{
	public UnitStateFollowMove(Unit owner, eUnitStateType type) : base(owner, type)
	{
		//Do Nothing
	}

	protected override void OnMove()
	{
		//조작을 위한 기본 객체가 없는 경우 스킵
		if (Unit._UnitManager == null || Unit._UnitManager.GetControllablePlayer() == this._Owner)
		{
			return;
		}
		this._Owner.OnMove(Unit._UnitManager.GetControllablePlayer().GetMoveSpeed());       
	}
}
