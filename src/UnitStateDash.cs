/*
 * Dashes the unit horizontally for the hero's table-defined time and range. Entry loads the row,
 * sets push mass, queues dash_start then looping dash_ing, and starts moving. Each frame keeps the
 * speed and swaps to dash_end near the end. After the duration it hands off to standing, move or
 * jump.
 */
using UnityEngine;

public class UnitStateDash : UnitState
{
	/// <summary>
	/// Loaded once per state instance by SetupTable, then reused on later entries.
	/// </summary>
	Model.Hero_Dash _data;
    
    bool _IsAniDashing;
    float _dashEndCutTime;

    public UnitStateDash(Unit owner, eUnitStateType type) : base(owner, type)
    {
    }

    public override void Enter()
	{
		base.Enter();
        SetupTable();
        _Owner.SetMassWhenPush();
        SetupDashAnimation();
		SetVelocity();
        _Owner.PlayDashSound();
	}

	public override void Exit()
	{
		base.Exit();
		SetVelocity(Vector2.zero);
        _Owner.SetMassDefault();
    }

    public override void Update(float dt)
	{
		base.Update(dt);
		// Speed is reapplied every frame, keeping the current vertical velocity, so gravity still
		// acts during the dash.
		SetVelocity();
        UpdateAnimation();

		if (GetDuration() > _stateElapsedTime)
		{
			return;
		}

		// Past the duration, horizontal motion stops only when no direction is held; otherwise the
		// dash speed carries until the reserved state takes over.
		if(CurrentPressingDirection() == Vector3.zero)
		{
			SetVelocity(Vector2.zero);
		}

		CheckGround();
		CheckAir();
	}

    void UpdateAnimation()
    {
        if(_IsAniDashing == false)
        {
            return;
        }

        // Example: Dash_Time 0.5 and a 0.2 dash_end clip switch at 0.3, so the end clip finishes
        // with the dash.
        if(_stateElapsedTime < _dashEndCutTime)
        {
            return;
        }

        PlayAnimation(eUnitAnimation.dash_end);
        _IsAniDashing = false;
    }

	void CheckGround()
	{
		if (_Owner.IsGround() == false)
		{
			return;
		}

		eUnitStateType stateType = (CurrentPressingDirection() == Vector3.zero) ? eUnitStateType.standing : eUnitStateType.move;
		_Owner.SetReserveState(stateType);
	}

	void CheckAir()
	{
		if (_Owner.IsGround() == true)
		{
			return;
		}

		_Owner.SetReserveState(eUnitStateType.jump);
	}

	float GetSpeed()
	{
		float direction = (_Owner._IsTowardRight) ? Vector2.right.x : -Vector2.right.x;

		float distance = GetDistance();
		float duration = GetDuration();
		// Example: range 3 over 0.5 gives 6 units per second, negated to -6 when facing left.
		float speed = distance / duration * direction;
		return speed;
	}

    float GetDuration()
    {
        return _data.Dash_Time;
    }

	float GetDistance()
	{
		return _data.Dash_Range;
	}

    void SetupTable()
    {
        if(_data != null)
        {
            return;
        }

        _data = GameData.GetTable<DataTable.HeroDash>().GetData(_Owner._UnitName);
    }

    void SetupDashAnimation()
    {
        PlayAnimation(eUnitAnimation.dash_start);
        AddAnimation(eUnitAnimation.dash_ing, true);
        _IsAniDashing = true;
        SetupDashTime();
    }

    void SetupDashTime()
    {
        float cutTime = _Owner._AniControl.GetAnimationPlayTime(eUnitAnimation.dash_end);

        if(_Owner._UnitName == eUnitName.yuina)
        {
            cutTime = 0;
        }

        _dashEndCutTime = GetDuration() - cutTime;
    }

    void SetVelocity()
	{
		float y = GetVelocityY();
		SetVelocity(new Vector2(GetSpeed(), y));
	}

	public override bool InputAttackNormal()
	{
		return false;
	}

	public override bool InputLeftStart()
	{
		return true;
	}
	
	public override bool InputLeft()
	{
		return true;
	}

	public override bool InputRightStart()
	{
		return true;
	}

	public override bool InputRight()
	{
		return true;
	}
}
