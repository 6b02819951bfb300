using UnityEngine;

public class UnitStatePositionMove : UnitStateMove
{
	float _destX = 0f;   // 도착 지점
	const float _deadZone = 0.05f;
	Vector3 _previousPosition = Vector3.zero;

	public UnitStatePositionMove(Unit owner, eUnitStateType type) : base(owner, type)
	{
		//Do Nothing
	}

	public float GetDest()
	{
		return _destX;
	}
	
	//상태 진입
	public override void Enter()
	{
		base.Enter();

		StateParam param = (StateParam)_Param;
		_destX = param.destX;
		// Moves the unit forward by the network delay at its move speed, clamped so it never
		// passes the destination. For example, speed 2 and delay 0.1 gives 0.2 units.
		MoveSyncAdjust(param.elaspsedTime);

		_previousPosition = _Owner._Position;
	}
	//상태 탈출전
	public override void Exit()
	{
		base.Exit();
		_destX = 0f;
	}
	//상태 머무는중
	protected override void OnMove()
	{
		float fCurrentX = _Owner._Position.x;
		// A destination of 0 is treated as "no destination", so a real target at x = 0 is never
		// counted as reached.
		if (IsArrive(_destX, fCurrentX))
		{
			//목적지 도착 상태를 활성화 하여 후속 처리를 한다.
			DoDestination();
			return;
		}
		//이동하면서
		//정해진 방향에 따라 캐릭터 바라보는 방향을 갱신
		MoveUnit(GetDestDirection(_destX, fCurrentX));
    }
    //이동 동기화 처리
    void MoveSyncAdjust(float dt)
    {
        Vector3 Pos = _Owner._Position;
		float fCurrentX = Pos.x;
		float speed = _Owner._stat.GetTotalStatValue(eProperty.MoveSpeed);
		float dir = Unit.ConvertToVectorX(DestOn());
		float disTance = speed * dt * dir;
        float totDisTance = fCurrentX + disTance;

        if (DestOn() == eUnitDir.left)
        {
            totDisTance = Mathf.Clamp(totDisTance, _destX, fCurrentX);
        }
        else
        {
            totDisTance = Mathf.Clamp(totDisTance, fCurrentX, _destX);
        }

        _Owner._Position = new Vector2(totDisTance, _Owner._Position.y);
    }
    //받은 좌표를 기준으로 도착 판별을 함.
    // 값은 데드 존 사이 좌표면 도착으로 판별 함.
    bool IsArrive(float dest, float me)
	{
        //0 값으로 설정되면 머물러있는 상태 판별 안함.
        if (dest == 0)
            return false;

        // Arrival means within 0.05 on either side of the destination.
        if ( me < dest - _deadZone || dest + _deadZone < me )
            return false;

        return true;
	}

	eUnitDir DestOn()
	{
		return GetDestDirection(_destX, _Owner._Position.x);
	}

	eUnitDir GetDestDirection(float dest, float me)
	{
		if (dest < me)
		{
			return eUnitDir.left;
		}
		return eUnitDir.right;
	}

	void MoveUnit(eUnitDir dir)
	{
		CantMovePrevent();
		_Owner.LookAt(dir);
		_Owner.OnMove(dir, _Owner.GetMoveSpeed());
	}
	void CantMovePrevent()
	{
		/*
		 * 서버이동처리와 애니메이션 처리(벽, 오브젝트 충들) 간의 딜레이 오차때문에
		 * 처치 못하는 상황 대비 처리임 	
		 */
		if (_previousPosition.Equals(_Owner._Position))
		{
			// If the unit has not moved since the last frame, it is nudged 0.001 along its facing
			// so it does not get stuck on obstacles.
			_Owner._Position = new Vector3(_Owner._Position.x + 0.001f * _Owner.GetDirectionX(), _Owner._Position.y);
		}
		_previousPosition = _Owner._Position;
	}

	void DoDestination()
    {
        // On arrival the unit snaps exactly to the destination, stops, and releases direction
        // input.
        _Owner._Position = new Vector2(_destX, _Owner._Position.y);
		SetupVelocity();
		_Owner.InputNoDirection();
	}
}
