/*
 * Keeps the scene's registry of battle units: a master list of live units, a list of removed
 * units, and one list each for heroes, monsters and NPCs. AddUnit and RemoveUnit keep these lists
 * and the battle event manager's observers in step. The Find and Get methods filter the lists by
 * kind, team, entity ID, buff or viewport. Clear resets everything, including the static
 * Unit._UnitManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnitManager : SingletonScene<UnitManager>, IUnitManager
{
	public enum eUnitDicKind
	{
		hero,
		monster,
		npc,
		max
	}

	private BattleEventManager _eventManager;

	private List<Unit> _units = new List<Unit>();

	private List<Unit> _deadUnits = new List<Unit>();

	/// <summary>
	/// Scratch list shared by both FindEnemysWithBuff overloads; each call clears it, so a result
	/// held from an earlier call is overwritten.
	/// </summary>
	private List<Unit> _findUnits = new List<Unit>();

	private Dictionary<eUnitDicKind, List<Unit>> _unitsDic = new Dictionary<eUnitDicKind, List<Unit>>();

	// 보스 전투 시 사용하는 보스 체력바 관련.
	private BossKnightLifeControl _groupLife = new BossKnightLifeControl();

	private Transform _Repository
	{
		get;
		set;
	}

	public Unit _ControllablePlayer
	{
		get;
		set;
	}

	private void Awake()
	{
		_Repository = transform;
		// Creates one list for each of the first three kinds; max only marks the count and gets no
		// entry.
		for (int i = 0; i < 3; i++)
		{
			_unitsDic[(eUnitDicKind)i] = new List<Unit>();
		}
	}

	public List<Unit> _Units
	{
		get
		{
			return _units;
		}
	}

	public List<Unit> _Players
	{
		get
		{
			return GetList(eUnitDicKind.hero);
		}
	}

	public List<Unit> _Monsters
	{
		get
		{
			return GetList(eUnitDicKind.monster);
		}
	}

	public List<Unit> _Npcs
	{
		get
		{
			return GetList(eUnitDicKind.npc);
		}
	}

	public BossKnightLifeControl _GroupLife
	{
		get
		{
			return _groupLife;
		}
	}

	private eUnitDicKind Convert2Kind(Unit unit)
	{
		return Convert2Kind(unit._UnitType, unit._UnitTeamType);
	}

	/// <summary>
	/// Only players on the home team count as hero. A player type on another team falls through to
	/// the NPC check and otherwise lands in monster.
	/// </summary>
	private eUnitDicKind Convert2Kind(eUnitType unitType, eTeamType teamType = eTeamType.home)
	{
		if (Unit.AmIPlayer(unitType) && teamType == eTeamType.home)
		{
			return eUnitDicKind.hero;
		}
		if (Unit.AmINPC(unitType))
		{
			return eUnitDicKind.npc;
		}
		return eUnitDicKind.monster;
	}

	private List<Unit> GetList(eUnitDicKind unitDicKind)
	{
		return _unitsDic[unitDicKind];
	}

	public List<Unit> GetList(eUnitType unitType, eTeamType teamType = eTeamType.home)
	{
		return _unitsDic[Convert2Kind(unitType, teamType)];
	}

	/// <summary>
	/// The duplicate guards on the kind list and the master list work separately. Reparenting and
	/// event observation happen only on first entry to the master list, so adding a unit twice does
	/// not register it twice.
	/// </summary>
	public void AddUnit(Unit unit)
	{
		List<Unit> list = GetList(Convert2Kind(unit));
		if (!list.Contains(unit))
		{
			list.Add(unit);
		}
		if (!_units.Contains(unit))
		{
			_units.Add(unit);
			unit.SetTransformParent(_Repository, false);
			AddEventObserve(unit);
		}
	}

	/// <summary>
	/// By default the unit moves to the dead list, which GetHomePlayerAndNPC, FindDeadUnitsByTeam,
	/// Exit and SetActiveAllUnits still read.
	/// </summary>
	public void RemoveUnit(Unit unit, bool addDeadUnit = true)
	{
		List<Unit> list = GetList(Convert2Kind(unit));
		list.Remove(unit);
		if (addDeadUnit && !_deadUnits.Contains(unit))
		{
			_deadUnits.Add(unit);
		}
		_units.Remove(unit);
		RemoveEventObserve(unit);
	}

	public void ClearWhatOneHasInBattle()
	{
		SingletonScene<ProjectileManager>.Instance.ClearProjectile();
		SingletonScene<FieldObjectManager>.Instance.ClearFieldObject();
		SingletonScene<EffectManager>.Instance.StopAllActiveParticleEffect();
	}
	/*
	 * Projecttile, FieldObject, Effect 3가지를 주체별로 초기화 한다.
	 */
	public void ClearWhatOneHasInBattle(Unit unit)
	{
		SingletonScene<ProjectileManager>.Instance.ClearProjectile(unit);
		SingletonScene<FieldObjectManager>.Instance.ClearFieldObject(unit);
		// Projectiles and field objects are cleared only for this unit, but particle effects are
		// stopped for every unit.
		SingletonScene<EffectManager>.Instance.StopAllActiveParticleEffect();
	}

	public void UnloadWhatOneHasInBattle(eUnitName unitName)
	{
		SingletonScene<AniEventManager>.Instance.UnLoad(unitName);
		SingletonScene<ProjectileManager>.Instance.UnLoad(unitName);
		SingletonScene<FieldObjectManager>.Instance.UnLoad(unitName);
		SingletonScene<EffectManager>.Instance.UnLoad(unitName);
	}

	public Unit FindUnit(eUnitDicKind kind, int entityID)
	{
		List<Unit> list = GetList(kind);
		return list.Find((Unit unit) => unit._EntityID == entityID);
	}

	public List<Unit> FindUnits(eTeamType team)
	{
		return _units.FindAll((Unit unit) => unit._UnitTeamType == team);
	}

	public List<Unit> FindUnits(eUnitDicKind kind, eTeamType team)
	{
		return FindUnits(GetList(kind), team);
	}

	public List<Unit> FindUnits(List<Unit> list, eTeamType team)
	{
		return list.FindAll((Unit unit) => unit._UnitTeamType == team);
	}

	/*
     * UnitID로 player 찾기.
     */
	public Unit FindPlayer(int entityID)
	{
		return FindUnit(eUnitDicKind.hero, entityID);
	}

	public Unit FindMonster(int entityID)
	{
		return FindUnit(eUnitDicKind.monster, entityID);
	}

	public Unit FindNPC(int entityID)
	{
		return FindUnit(eUnitDicKind.npc, entityID);
	}

	/// <summary>
	/// Gives an empty list when there is no controllable player. Otherwise it gives every home hero
	/// whose entity ID differs from that player's.
	/// </summary>
	public List<Unit> FindAIPlayers()
	{
		if (_ControllablePlayer == null)
		{
			return new List<Unit>();
		}
		List<Unit> list = GetList(eUnitDicKind.hero);
		return list.FindAll((Unit o) => o._EntityID != _ControllablePlayer._EntityID);
	}

	public bool IsExistNextHero()
	{
		return GetList(eUnitDicKind.hero).Count > 1;
	}

	public List<Unit> FindDeadUnitsByTeam(eTeamType team)
	{
		return FindUnits(_deadUnits, team);
	}

	/// <summary>
	/// Needs a controllable player, since its team is read directly. The new list holds, in order,
	/// live NPCs, live heroes, then dead heroes and NPCs, all on that player's team.
	/// </summary>
	public List<Unit> GetHomePlayerAndNPC()
	{
		Unit controllablePlayer = GetControllablePlayer();
		eTeamType homeTeamType = controllablePlayer._UnitTeamType;
		List<Unit> deadUnits = _deadUnits.FindAll((Unit unit) => (unit._UnitType == eUnitType.hero || unit._UnitType == eUnitType.NPC) && unit._UnitTeamType == homeTeamType);
		List<Unit> heroes = FindUnits(eUnitDicKind.hero, homeTeamType);
		List<Unit> npcs = FindUnits(eUnitDicKind.npc, homeTeamType);
		List<Unit> units = new List<Unit>();
		npcs.ForEach(delegate(Unit obj)
		{
			units.Add(obj);
		});
		heroes.ForEach(delegate(Unit obj)
		{
			units.Add(obj);
		});
		deadUnits.ForEach(delegate(Unit obj)
		{
			units.Add(obj);
		});
		return units;
	}

	/// <summary>
	/// The viewport filter runs only when it is requested and the list is not empty; both
	/// CheckPosInViewport arguments are zero.
	/// </summary>
	public List<Unit> GetUnits(eTeamType team, bool checkViewport = false)
	{
		List<Unit> list = FindUnits(team);
		if (list.Count > 0 && checkViewport)
		{
			return list.FindAll((Unit x) => x.CheckPosInViewport(0f, 0f) == true);
		}
		return list;
	}

	/*
     * 적군들을 리턴한다. checkViewport로 View화면에 보이는것만 리턴해낼지 지 결정한다.
     */
	public List<Unit> GetEnemyUnits(Unit owner, bool checkViewport = false)
	{
		eTeamType reverseTeamType = owner.GetReverseTeamType();
		return GetUnits(reverseTeamType, checkViewport);
	}

	// actionType, caster를 입력받아서 actionType의 세팅된 값정보가 일치 하는지 확인해서 돌려준다.
	// 적팀에게만 적용된다.
	public List<Unit> FindEnemysWithBuff(eActionType actionType, Unit caster)
	{
		_findUnits.Clear();
		List<Unit> enemyUnits = GetEnemyUnits(caster);
		foreach (Unit item in enemyUnits)
		{
			if (item.IsHaveBuff(actionType, caster))
			{
				_findUnits.Add(item);
			}
		}
		return _findUnits;
	}

	// buffID, caster를 입력받아서 buffID가 있는지 확인해서 돌려준다. 
	// 적팀에게만 적용된다.
	public List<Unit> FindEnemysWithBuff(int buffID, Unit caster)
	{
		_findUnits.Clear();
		List<Unit> enemyUnits = GetEnemyUnits(caster);
		foreach (Unit item in enemyUnits)
		{
			if (item.IsHaveBuff(buffID, caster))
			{
				_findUnits.Add(item);
			}
		}
		return _findUnits;
	}

	/// <summary>
	/// Exit leaves the lists filled; Clear empties them, so Exit must come first to reach every
	/// unit.
	/// </summary>
	public void Exit()
	{
		foreach (Unit unit in _units)
		{
			unit.Exit();
		}
		foreach (Unit deadUnit in _deadUnits)
		{
			deadUnit.Exit();
		}
	}

	/// <summary>
	/// After this, AddUnit registers no event observers until SetBattleEventManager is called
	/// again.
	/// </summary>
	public void Clear()
	{
		_GroupLife.Clear();
		_units.Clear();
		_deadUnits.Clear();
		foreach (KeyValuePair<eUnitDicKind, List<Unit>> item in _unitsDic)
		{
			item.Value.Clear();
		}
		_eventManager = null;
		_ControllablePlayer = null;
		Unit._UnitManager = null;
	}
	/*
     * 현재 캐릭터를 리턴해 준다.
     */
	public Unit GetControllablePlayer()
	{
		return _ControllablePlayer;
	}

	public bool IsControllablePlayer(Actor actor)
	{
		if (null != actor)
		{
			return IsControllablePlayer(actor._EntityID);
		}
		return false;
	}

	public bool IsControllablePlayer(int entityID)
	{
		if (null == _ControllablePlayer)
		{
			return false;
		}
		return _ControllablePlayer._EntityID == entityID;
	}

	public bool IsAutoPlay()
	{
		return null != _ControllablePlayer && _ControllablePlayer.GetAINonBattleModeType() == eAINonBattle.autoplay;
	}

	public void SetupAI()
	{
		List<Unit> list = GetList(eUnitDicKind.hero);
		foreach (Unit item in list)
		{
			if (item.IsAlive())
			{
				item.SetupAI();
			}
		}
	}
	/*
     * AI On/Off 시키는 부분.
     */
	public void TurnAI(bool on, bool checkButtonFlag = true)
	{
		// Applies to every live unit of any kind and team, while SetupAI covers only live heroes.
		foreach (Unit unit in _units)
		{
			if (unit.IsAlive())
			{
				unit.TurnAI(on, checkButtonFlag);
			}
		}
	}

	public void SetBattleEventManager(BattleEventManager mgr)
	{
		_eventManager = mgr;
	}

	private void AddEventObserve(Unit unit)
	{
		if (_eventManager != null)
		{
			_eventManager.AddEventObserve(unit);
		}
	}

	private void RemoveEventObserve(Unit unit)
	{
		if (_eventManager != null)
		{
			_eventManager.RemoveEventObserve(unit);
		}
	}

	/// <summary>
	/// Live entries are toggled only when they convert to true. Among dead units, only players are
	/// toggled.
	/// </summary>
	public void SetActiveAllUnits(bool active)
	{
		for (int i = 0; i < _units.Count; i++)
		{
			if ((bool)_units[i])
			{
				_units[i].SetActive(active);
			}
		}
		foreach (Unit deadUnit in _deadUnits)
		{
			if (deadUnit.AmIPlayer())
			{
				deadUnit.SetActive(active);
			}
		}
	}

	/// <summary>
	/// Needs a controllable player; the zoom type is passed on as its integer value.
	/// </summary>
	public void OnCameraZoom(eCamZoomEffectType camZoomEffectType)
	{
		_ControllablePlayer.OnCameraZoom((int)camZoomEffectType);
	}

	/// <summary>
	/// Sums CalcWarPoint over home heroes only. For example, heroes worth 1200 and 800 give 2000.
	/// </summary>
	public int GetTotalWarPoint()
	{
		int totalWarPoint = 0;
		_Players.ForEach(delegate(Unit obj)
		{
			totalWarPoint += obj._stat.CalcWarPoint();
		});
		return totalWarPoint;
	}
	/*
     * 외부에서 AI로 전투정지 시키는 용도로 사용하길래.
     */
	public void StopBattle()
	{
		// AI is turned off with the button flag check disabled, while PlayBattle keeps the default
		// check.
		TurnAI(false, false);
		SetJoinBattleFlag(false);
	}

	public void PlayBattle()
	{
		TurnAI(true);
		SetJoinBattleFlag(true);
	}

	public void SetJoinBattleFlag(bool on)
	{
		foreach (Unit unit in _units)
		{
			if (unit.IsAlive())
			{
				unit._JoinBattleFlag = on;
			}
		}
	}
}
