/*
 * Runs one hit reaction of a unit. Setup records the attacker, reaction type, angle and force.
 * Play gives the owner a launch velocity and switches it into the matching reaction state, and
 * Stop ends the reaction and starts the buffs queued for it. A negative force is treated as a pull
 * toward the attacker: UpdateMoveControl, called repeatedly, halts the owner once it is close
 * enough or has crossed the attacker. The per-tick work is a delegate that stays a no-op whenever
 * no pull is active.
 */
using System;
using System.Collections.Generic;
using SkillSystem;
using UnityEngine;

public class InteractionControl : MonoBehaviour
{
	public Unit _Attacker { get; private set; }

	public Unit _Owner { get; private set; }

	public EnumInteractionType _Type { get; private set; }

	public float _Time { get; private set; }

	public float _Angle { get; private set; }

	public float _Force { get; private set; }

	public List<Buff> _BuffList { get; set; }

	public bool _IsPlaying { get; private set; }

	private Action _UpdateFunc { get; set; }

	private Vector3 _DestPosition { get; set; }

	private float _StopDistance { get; set; }

	private bool _IsAttackerTowardRight { get; set; }

	private void Awake()
	{
		_BuffList = new List<Buff>();
		ClearUpdateFunc();
	}

	/// <summary>
	/// A negative force snapshots the attacker's position and facing as the pull target. The stop
	/// distance is the sum of both collider radii; for example, 0.5 and 0.7 give 1.2.
	/// </summary>
	public void Setup(Unit owner, Unit attacker, EnumInteractionType type, float time, float angle, float force)
	{
		_Owner = owner;
		_Attacker = attacker;
		_Type = type;
		_Time = time;
		_Angle = angle;
		_Force = force;
		if (force < 0f)
		{
			_DestPosition = new Vector3(attacker._Position.x, attacker._Position.y, attacker._Position.z);
			_IsAttackerTowardRight = attacker._IsTowardRight;
			_UpdateFunc = UpdateMoveControlFunc;
		}
		else
		{
			_DestPosition = Vector3.zero;
			ClearUpdateFunc();
		}
		float colliderRadius = _Attacker._BoxController.GetColliderRadius();
		float colliderRadius2 = _Owner._BoxController.GetColliderRadius();
		_StopDistance = colliderRadius + colliderRadius2;
	}

	private void UpdateMoveControlFunc()
	{
		if (!(_Owner == null) && !(_Attacker == null))
		{
			bool reachedDest = Vector3.Distance(_Owner._Position, _DestPosition) <= _StopDistance;
			// The crossing test uses the attacker's current x. For an attacker facing right, the
			// owner has crossed once its x is at or left of the attacker's x.
			bool passedAttacker = (!_IsAttackerTowardRight) ? (_Owner._Position.x >= _Attacker._Position.x) : (_Owner._Position.x <= _Attacker._Position.x);
			if (reachedDest || passedAttacker)
			{
				_Owner.OnStop();
				ClearUpdateFunc();
			}
		}
	}

	public void UpdateMoveControl()
	{
		_UpdateFunc();
	}

	public bool Play()
	{
		_IsPlaying = true;
		PlayVelocity();
		return ChangeState(_Type);
	}

	/// <summary>
	/// Zero force leaves the velocity at zero. KnockBackShake uses the force as a pure horizontal
	/// speed; other types convert force and angle through the owner's weight.
	/// </summary>
	private void PlayVelocity()
	{
		Vector2 actionVelocity = Vector2.zero;
		float force = _Force;
		if (force != 0f)
		{
			if (_Type == EnumInteractionType.KnockBackShake)
			{
				actionVelocity = new Vector2(force, 0f);
			}
			else
			{
				actionVelocity = UnitPhysics.CalcVelocity(force, _Angle, _Owner.GetWeight());
			}
		}
		_Owner._actionVelocity = actionVelocity;
	}

	private Vector2 CheckDirectionOverflow(Vector3 vecForce, Vector3 vecReduced)
	{
		float x = (Mathf.Sign(vecForce.x) != Mathf.Sign(vecReduced.x)) ? 0f : vecReduced.x;
		float y = (Mathf.Sign(vecForce.y) != Mathf.Sign(vecReduced.y)) ? 0f : vecReduced.y;
		return new Vector2(x, y);
	}

	/// <summary>
	/// Relies on interaction types from value 1 onward lining up with unit states starting at
	/// knock_back: value 1 gives knock_back, and value 3 gives knock_back + 2.
	/// </summary>
	private eUnitStateType Convert2StateType(EnumInteractionType type)
	{
		int offset = (int)(type - 1);
		return (eUnitStateType)((int)eUnitStateType.knock_back + offset);
	}

	private bool ChangeState(EnumInteractionType type)
	{
		eUnitStateType toState = Convert2StateType(type);
		return _Owner.ChangeState(toState, true, false);
	}

	/// <summary>
	/// Does nothing unless Play ran. Otherwise it resets the motion values, turns off the pull
	/// check, has the owner check for death against the attacker and starts the buffs collected in
	/// _BuffList.
	/// </summary>
	public void Stop()
	{
		if (_IsPlaying)
		{
			_IsPlaying = false;
			_Time = 0f;
			_Angle = 0f;
			_Force = 0f;
			ClearUpdateFunc();
			_Owner.CheckDead(_Attacker);
			_Owner._BuffManager.StartReserveBuffs(_BuffList);
		}
	}

	/// <summary>
	/// A no-op delegate rather than null lets UpdateMoveControl call it unconditionally, even
	/// before Setup, because Awake sets it.
	/// </summary>
	private void ClearUpdateFunc()
	{
		_UpdateFunc = delegate
		{
		};
	}
}
