/*
 * Spawns UI player units and steers them toward a target x position. Init clears the unit list and
 * spawns the member's delegate hero. The list overload of CreatUnit places the units, gives the
 * first one the input responder, adds a move speed buff and layer order, then sets the stop
 * distance from that unit's speed. Every frame, Update forwards to the battle control's UpdateMove
 * when there are units and a control. ApprochToTarget spreads the units along x near the target
 * and sends left, right or no-direction input, stopping at walls or blocks.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DataTable;
using QueryForm; 
using StaticFunction;
using Model;

public class UIUnitCreator : MonoBehaviour
{
	public Transform _spawnPoint;

	public float _ScaleSize = 1.5f;
	public UIBattleControl _battleControl;

	public List<eUnitName> _CreateUnitList = new List<eUnitName>();
	protected List<Unit> _listPlayers = new List<Unit>();
	private Unit _currentPlayerUnit;//현재 유저가 조작하는 캐릭터.
	private Vector3 _targetPosition;

	/// <summary>
	/// This is multiplied by 1.2 and the entity id, so unit 1 aims 1.2 from the target and unit 2
	/// aims 2.4 from it.
	/// </summary>
	private float _oneCharacterGap = 1.0f; //한 캐릭터 사이의 간격
	/// <summary>
	/// Set in CalMaxApprochToTarget to 0.5 plus move speed / 5, so a speed of 5 adds 1.
	/// </summary>
	private float _maxApprochToTarget = 0.5f; //타겟과 어느정도까지 접근할 것인가
	/// <summary>
	/// The stored target position is replaced only when the new x differs from it by more than this
	/// value.
	/// </summary>
	private float _maxCheckToTarget = 0.1f; //컨트롤러에서 타겟을 정했을때 타겟의 이동시 갱신 할 기준
	/// <summary>
	/// This buff amount is added to each spawned unit's move speed.
	/// </summary>
	private float _addMoveSpeed = 0.5f; //접근 전용 에드.

	public virtual void Init()
	{
		Init_PropertySet();
		CreatUnit(GetStartPlayer(), Vector3.zero);
	}

	private bool IsSaveFileCrash(List<eUnitName> units)
	{
		return units.Count == 0;
	}

	protected List<eUnitName> GetStartPlayer()
	{
		List<eUnitName> savedUnits = new List<eUnitName>();

		// The delegate hero index is cast to eUnitName, so the returned list always holds exactly
		// one entry.
		eUnitName usingUnit = (eUnitName)QueryData._HeroInfo._MemberInfo.delegate_hero_idx;
		savedUnits.Add(usingUnit);

		return savedUnits;
	}

	protected Unit CreatUnit(eUnitName createUnits, QueryForm.HeroInfoData infoData, Vector3 spawnPos)
	{
		Unit CreatedUnit = EntityFactory.CreateUIUnitPlayer(infoData, _ScaleSize).GetComponent<Unit>();
		BLUtils.SetChildToParent(CreatedUnit.gameObject, this.gameObject);

		CreatedUnit.transform.position = spawnPos;
		// The y value is snapped to the ground found below the collider, and z is forced to 0.
		CreatedUnit.transform.position = new Vector3(
			CreatedUnit.transform.position.x, GetGroundPosition(CreatedUnit.transform).y, 0);

		PlayWeaponAni(CreatedUnit._WeaponDic);

		return CreatedUnit;
	}

	protected void CreatUnit(List<eUnitName> createUnits, Vector3 oldPoint)
	{
		int cnt = 0;
		for(int i = 0; i < createUnits.Count; i++)
		{
			// A PC_Default entry is skipped without using an entity id, but the spawn index still
			// uses i. For example, with [PC_Default, A], A gets id 0 at defPoint[1].
			if (createUnits[i] == eUnitName.PC_Default) continue;//디폴트 수정
			
			// This looks up the hero info whose hero_seq equals the enum value.
			var c = QueryData._HeroInfo._HeroInfoDataList.Find(obj => 
				obj._heroInfo.hero_seq == (int)createUnits[i]);
			Unit unit = CreatUnit(createUnits[i], c, GetSpawnPoint(i, oldPoint));
			unit._EntityID = cnt;
			cnt++;

			// The first spawned unit gets the input responder and becomes the current player.
			if (unit._EntityID == 0)
			{
				//메인 플레이어 유닛 구분용 주인공만 배치하는 튜토리얼같은 곳이 있을것 같아 캐릭터 배치를 확장가능한 시스템으로 변경.
				SingletonMono<InputManager>.Instance.SetupResponder(unit.GetInputHandler());
				_currentPlayerUnit = unit;
			}

			_listPlayers.Add(unit);
		}
		_battleControl = FindObjectOfType(typeof(UIBattleControl)) as UIBattleControl;

		// Sorting orders start at 130 and drop by 10 per unit in list order, giving 130, 120 and
		// 110.
		cnt = 130;
		_listPlayers.ForEach(obj => {
			 // Each buff is keyed by its unit's entity id as a string.
			 obj._stat.AddBuffProperty(obj._EntityID.ToString(), eProperty.MoveSpeed, _addMoveSpeed);
			 obj.ChangeState_Standing(true);
			 obj._AniControl.SetOrderInLayer(cnt);
			 cnt -= 10;
		}); //접근 에드

		// Held direction and move input are cleared after spawning.
		SingletonMono<InputManager>.Instance.ReleaseDirection();
		SingletonMono<InputManager>.Instance.ReleaseMove();

		// Called once per spawn; the approach distance is recalculated from its base each time.
		if (_listPlayers.Count > 0)
			CalMaxApprochToTarget(_currentPlayerUnit);
	}

	private Vector3 GetSpawnPoint(int arrIdx, Vector3 useOldPoint)
	{
		Vector3[] defPoint = new[]{
			new Vector3(  1f, 0, 0),
			new Vector3(  0f, 0, 0),
			new Vector3( -1f, 0, 0)
		};

		// A zero oldPoint gives each unit the spawn point plus an offset: index 0 gets +1 x, index
		// 1 gets 0 and index 2 gets -1. Any other point places every unit at that point.
		return useOldPoint.Equals(Vector3.zero) ? _spawnPoint.position + defPoint[arrIdx] : useOldPoint;
	}

	protected void CalMaxApprochToTarget(Unit unit)
	{
		// For example, a move speed of 5 gives 0.5 + 1 = 1.5.
		_maxApprochToTarget = 0.5f + GetUnitMoveSpeed(unit) / 5f;
	}

	private void PlayWeaponAni(Dictionary<EnumWeaponType, GameObject> weapons)
	{
		// A looping standing animation on track 0 is started only for weapons whose skeleton
		// defines that animation.
		for(int i = 0; i < weapons.Count; i++ )
		{
			var value = weapons.ElementAt(i);
			var weaponSkeleton = value.Value.GetComponent<SkeletonAnimation>();

			var standingAni = weaponSkeleton.Skeleton.data.FindAnimation(eUnitAnimation.standing.ToString());
			if (standingAni != null)
			{
				weaponSkeleton.state.SetAnimation(0, eUnitAnimation.standing.ToString(), true);
			}
		}
	}

	protected void Init_PropertySet()
	{
		_listPlayers.Clear();
	}

	void Update()
	{
		Update(Time.deltaTime);
	}

	void Update(float dt)
	{
		// The Unity object bool check skips the update when no battle control was found.
		if (_listPlayers.Count > 0 && _battleControl)
		{
			_battleControl.UpdateMove(dt);
		}
	}

	public void MoveMethodLeft(Unit unit)
	{
		unit.InputLeft();
	}

	public void MoveMethodRight(Unit unit)
	{
		unit.InputRight();
	}
	public void MoveMethodJump(Unit unit)
	{
		unit.InputJump();
	}
	/// <summary>
	/// This sends the same jump input as MoveMethodJump.
	/// </summary>
	public void MoveMethodDoubleJump(Unit unit)
	{
		unit.InputJump();
	}
	public void UseSkill(Unit unit, InputManager.ACTION act)
	{
		switch (act)
		{
			case InputManager.ACTION.Attack:
				unit.InputAttackNormal();
				break;
			case InputManager.ACTION.Skill01:
				unit.InputAttackSkill01();
				break;
			case InputManager.ACTION.Skill02:
				unit.InputAttackSkill02();
				break;
			case InputManager.ACTION.Skill03:
				unit.InputAttackSkill03();
				break;
		}
	}

	private Vector2 GetGroundPosition(Transform target)
	{
		Collider2D col = target.GetComponent<Collider2D>();

		// The line starts at the collider's bottom center and runs 1000 units down; with no ground
		// hit, the start point is returned.
		Vector2 from = new Vector2(
			col.bounds.center.x,
			col.bounds.center.y - (col.bounds.size.y * 0.5f)
		);
		Vector2 toTarget = new Vector2(
			col.bounds.center.x,
			from.y - 1000
		);

		RaycastHit2D target2D = new RaycastHit2D();
		int layerMask = GameUtils.GetGroundLayerMask();
		target2D = Physics2D.Linecast(from, toTarget, layerMask);

		return target2D.collider != null ? target2D.point : from;
	}

	private bool IsWallColliderOnForward(Unit unit)
	{
		float dirValX = unit.GetDirectionValueX();
		// The probe reaches 0.4 times the move speed from the body socket in the facing direction,
		// and the line is cast from _Position.
		var targetVector = unit.GetSocketTransBody().position + new Vector3(GetUnitMoveSpeed(unit) * 0.4f * dirValX, 0);
		RaycastHit2D targetCol =Physics2D.Linecast(unit._Position, targetVector, LayerMask.GetMask(eLayerType.BGWall.ToString()));
		return targetCol.collider != null;
	}

	private float GetUnitMoveSpeed(Unit owner)
	{
		return owner.GetMoveSpeed();
	}

	private bool IsTargetOnLeft(Transform me, Vector3 other)
	{
		// This is true when the other x is smaller, meaning the target lies to the left.
		return me.position.x > other.x;
	}

	private void ApprochToTarget(Vector3 targetPos, Unit owner)
	{
		Vector3 targetPosition = Vector3.zero;
		int id = owner._EntityID;
		// Units line up on the side they approach from. For example, with the target at x 10 and
		// id 2 coming from x 15, the aim is 12.4.
		if (IsTargetOnLeft(owner.transform, targetPos))
		{
			targetPosition = new Vector3(targetPos.x + (_oneCharacterGap * 1.2f) * id, 0, 0);
		}
		else
		{
			targetPosition = new Vector3(targetPos.x - (_oneCharacterGap * 1.2f) * id, 0, 0);
		}

		Vector3 pos = new Vector3(owner.transform.position.x, 0, 0);
		float dist = Vector3.Distance(targetPosition, pos);
		// Within the stop distance, the unit gets no-direction input and stops.
		if (dist < _maxApprochToTarget)
		{
			MoveMethodNoDirectionInput(owner);
			return;
		}

		if (IsTargetOnLeft(owner.transform, targetPosition))
		{
			MoveMethodLeft(owner);
		}
		else
		{
			MoveMethodRight(owner);
		}

		if (IsWallColliderOnForward(owner))
		{
			MoveMethodNoDirectionInput(owner);
		}
		else if (owner.IsGround() && !(owner.GetCurrentState() is UnitStateJump) && owner.IsBeingBlock())
		{
			MoveMethodNoDirectionInput(owner);
		}
	}

	private void MoveMethodNoDirectionInput(Unit unit)
	{
		unit.InputNoDirection();
	}

	public void ApprochToTarget(Transform target)
	{
		ApprochToTarget(target.position);
	}
	public void ApprochToTarget(Vector3 pos)
	{
		// Only x values are compared, so height changes never replace the stored target.
		Vector3 pos1 = new Vector3(pos.x, 0, 0); //클릭한 포지션의 X값 대상
		Vector3 pos2 = new Vector3(_targetPosition.x, 0, 0); //타겟 컨트롤러에 위치하고 있는 포지션의 X값
		float distance = Vector3.Distance(pos1, pos2); //대상간의 거리
		if (distance > _maxCheckToTarget) 
		{
			_targetPosition = pos;
		}

		// Every unit aims at pos itself, not at the stored _targetPosition.
		_listPlayers.ForEach(obj => ApprochToTarget(pos, obj));
	}

	public void OnStandingToPosition()
	{
		if( _listPlayers == null || _listPlayers.Count == 0 )
			return;
		// The first unit's position becomes the target, so the other units line up beside it.
		ApprochToTarget(_listPlayers[0].transform.position);
	}

	public void ApprochToTarget_Alone(Unit owner, Transform target)
	{
		Vector3 pos1;
		Vector3 targetPos = target.position;

		pos1 = new Vector3(targetPos.x, 0, 0); //Target 이동시각 X값
		Vector3 pos2 = new Vector3(owner._Position.x, 0, 0);
		// This compares the target with the owner's x, not with the stored target.
		float dist = Vector3.Distance(pos1, pos2);
		if (dist > _maxCheckToTarget)
		{
			_targetPosition = target.position;
		}

		// There is no stop distance here; only a wall ahead stops the movement.
		if (IsTargetOnLeft(owner.transform, pos1))
		{
			MoveMethodLeft(owner);
		}
		else
		{
			MoveMethodRight(owner);
		}

		if (IsWallColliderOnForward(owner))
		{
			MoveMethodNoDirectionInput(owner);
		}
	}

	public void ChangeUnit()
	{
		Vector3 usePoint = Vector3.zero;
		// usePoint ends as the last unit's position, and all units are destroyed.
		for(int i = 0; i < _listPlayers.Count; i++)
		{
			usePoint = _listPlayers[i].transform.position;
			Destroy(_listPlayers[i].gameObject);
		}

		_listPlayers.Clear();

		// A nonzero point places every respawned unit at that point; if it is exactly zero, the
		// default offsets are used.
		CreatUnit(GetStartPlayer(), usePoint);
	}

	void onDestory()
	{
		_listPlayers.Clear();
	}
}
