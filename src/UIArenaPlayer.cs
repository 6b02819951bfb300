/*
 * Runs one team's side of the arena replay, driven step by step from UIArenaBattle. Setup stores
 * that team's per-round match records and builds one HeroInfoData per round. Once units exist,
 * SetUnits takes the team's units, indexed by round. SetRound then prepares each round: the unit's
 * parent, skill list, illustration, stars, war-point steps and type icons. RoundInPlayer shows the
 * unit, PlayBattle cycles it through its skills in a coroutine, and SetRoundResult stops that loop
 * and applies the recorded win or loss, while animation events advance the war-point counter.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using QueryForm;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;

public class UIArenaPlayer : MonoBehaviour
{
	public UILabel _score;
	public UILabel _nickName;
	public UITweenScore _warPoint;
	public Transform _heroOffset;
	public List<UnitIconArena> _icons;
	[HideInInspector]
	public List<Unit> _units;
	public E_Team.Enum _Team;
	public UISprite _illustCut;
	public List<HeroInfoData> _heroInfoData = new List<HeroInfoData>();
	List<AsyncBestPvpMatchList> _rounds;
	public List<GameObject> _heroStarList;
	/// <summary>
	/// Type icons shown for the current round, keyed by type. SetHeroType rebuilds it each round.
	/// </summary>
	Dictionary<eArenaHeroTypes, UIArenaHeroType> _upDic = new Dictionary<eArenaHeroTypes, UIArenaHeroType>();
	public List<UIArenaHeroTypeControll> _typeControll;
	/// <summary>
	/// Four war-point values shown in turn: the base value, then the values for animation events 1
	/// to 3.
	/// </summary>
	List<int> _warPointList = new List<int>();
	UIUnitCreator_UnPvp _unitCreator;
	/// <summary>
	/// Counts skills issued this round. It is reset per round, so each round starts from the first
	/// skill.
	/// </summary>
	int _stateCounter = 0;
	int _round = 0;
	int _scoreValue = 0;
	List<Model.Pvp_BestHeroMatch_SkillInfo> _skillList;
	Coroutine _heroActionRoutine;

	public void Setup(UIUnitCreator_UnPvp unitCreator, List<AsyncBestPvpPlayerInfo> info, List<AsyncBestPvpMatchList> rounds)
	{
		_stateCounter = 0;
		_scoreValue = 0;
		_rounds = rounds;
		_unitCreator = unitCreator;
		_score.text = string.Format("0");
		// The nickname comes from the first player record, so info must not be empty.
		_nickName.text = info[0].nickname;

		for (var i = 0; i < rounds.Count; i++)
		{
			// _icons needs at least as many entries as there are rounds.
			_icons[i].SetReady(rounds[i]);
		}

		CreateHeroInfoData();
	}

	public void SetRound(int round)
	{
		_stateCounter = 0;
		_round = round;

		// Requires _units from SetUnits. SetWarpointList must run before SetWarpoint(0) reads the
		// list.
		_warPoint.Init();
		SetParent(round);
		SetHeroSkill(round);
		SetillustShot(round);
		SetWarpointList(round);
		SetWarpoint(0);
		SetStar(round);
		SetHeroType(round);

		_units.ForEach(o =>
		{
			o.SetActive(false);
		});

		_icons.ForEach(obj =>
		{
			obj.SetRound(round);
		});
	}

	public void RoundRollingSlot(int round)
	{
		_icons.ForEach(obj =>
		{
			obj.SetStateRollingSlot(round);
		});
	}

	public void RoundRollingSlotFinsh(int round)
	{
		_icons[round].SetRoundRollingEnd();
	}

	public void RoundInPlayer(int round)
	{
		UnitFreezePositionWithRotation();
		SetHeroActive(round, true);
	}

	public void PlayBattle()
	{
		UnitFreezePositionWithRotation();
		_heroActionRoutine = StartCoroutine(PlayHeroAction());
	}

	void UnitFreezePositionWithRotation()
	{
		// Units may still move vertically, but cannot move horizontally or rotate.
		_unitCreator.SetFreezePosition(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation);
	}

	public void SetRoundResult(int round)
	{
		// A play_result of 1 is a win. Any other value takes the loss branch below.
		var round_result = (UIArenaBattle.eRoundResult)_rounds[round].play_result;

		// Projectiles, field objects and summons tied to this round's unit are cleared before the
		// result pose.
		SingletonScene<ProjectileManager>.Instance.ClearProjectile(_units[round]);
		SingletonScene<FieldObjectManager>.Instance.ClearFieldObject(_units[round]);

		ClearSummonMonster(round);

		if (_heroActionRoutine != null)
		{
			StopCoroutine(_heroActionRoutine);
			_heroActionRoutine = null;
		}
		UnitFreezePositionWithRotation();

		_icons[round].SetResult(round_result == UIArenaBattle.eRoundResult.win);

		if (round_result == UIArenaBattle.eRoundResult.win)
		{
			_scoreValue++;
			SetWinHero(round);
		}
		else
		{
			SetLoseHero(round);
		}

		_score.text = string.Format("{0}", _scoreValue);
	}

	void ClearSummonMonster(int round)
	{
		// Walks backwards so indices stay valid if a kill removes the entry from the list.
		for (int i = _units[round]._mySummonUnits.Count - 1; i >= 0; --i)
		{
			_units[round]._mySummonUnits[i]._SummonComponent.KillOneself();
		}
	}

	public void SetUnits()
	{
		_units = _unitCreator.GetTeamPlayer(_Team);
	}

	public bool IsMine()
	{
		return _Team == E_Team.Enum.Blue;
	}

	void CreateHeroInfoData()
	{
		_heroInfoData.Clear();

		for (var i = 0; i < _rounds.Count; i++)
		{
			var roundInfo = _rounds[i];
			var data = new HeroInfoData();
			// The weapon skin comes from the battle player record matching this round's account
			// and hero.
			var playerInfo = QueryData._BestHeroInfo._battlePlayerInfos.Find(o => o.auth_idx == roundInfo.auth_idx && o.hero_idx == roundInfo.hero_idx);

			data.SetPVPArenaHero(roundInfo.hero_idx, roundInfo.hero_grade, roundInfo.hero_star, playerInfo.weapon_skin_idx, roundInfo.hero_level);
			data._ActiveWeaponSkin = new HeroWeaponSkinList() { skin_use = 1, skin_idx = playerInfo.weapon_skin_idx };
			data._Team = _Team;

			_heroInfoData.Add(data);
		}
	}

	public void SetFlipHero()
	{
		_units.ForEach(obj =>
		{
			// The own team (Blue) faces right, and the other team faces left.
			obj._IsTowardRight = IsMine();
		});
	}

	void SetHeroType(int round)
	{
		var unit = _units[round];
		DataForm.BaseStats table = GameData.GetTable<DataTable.Stats>().GetData(unit._UnitName);

		_upDic.Clear();
		_typeControll.ForEach(o =>
		{
			o.HideAll();
		});

		// Only icons whose _type equals their controller's _kind count. Such an icon is shown when
		// the hero's attack, defence or class index matches it, or when it is one of the three up
		// types.
		_typeControll.ForEach(o =>
		{
			for (int i = 0; i < o._types.Count; i++)
			{
				if (o._kind == o._types[i]._type)
				{
					if (IsSameTableType(table, o._types[i]) || IsUpType(o._types[i]._type))
					{
						AddDic(o._types[i]);
					}
				}
			}
		});

		SetUpValue(round);
	}

	bool IsSameTableType(DataForm.BaseStats table, UIArenaHeroType type)
	{
		return table.AttType_Idx == (int)type._attType || table.DefType_Idx == (int)type._defType || table.HeroClass_Idx == (int)type._classType;
	}

	bool IsUpType(eArenaHeroTypes type)
	{
		return type == eArenaHeroTypes.upTypeAtt || type == eArenaHeroTypes.upTypedef || type == eArenaHeroTypes.upTypeClass;
	}

	void AddDic(UIArenaHeroType type)
	{
		type.gameObject.SetActive(true);
		// Dictionary.Add throws on a repeated key, so at most one shown icon per type is allowed.
		_upDic.Add(type._type, type);
	}

	//Ability stat round Result
	public void SetUpValue(int round)
	{
		// Match records number rounds from 1, hence round - 1. The opponent's records are read
		// from the other team.
		var myRound = _rounds.Find(o=>o.round-1 == round);
		var roundList = QueryData._BestHeroInfo.GetRoundInfos(_Team == E_Team.Enum.Blue ? E_Team.Enum.Red : E_Team.Enum.Blue);
		var enemyRound = roundList.Find(o => o.round - 1 == round);

		foreach (KeyValuePair<eArenaHeroTypes, UIArenaHeroType> pair in _upDic)
		{
			// Own attack buff is compared with the enemy's defence buff, defence with attack, and
			// class with class.
			if (pair.Key.Equals(eArenaHeroTypes.upTypeAtt))
			{
				SetValues(eArenaHeroTypes.attType, pair.Value, myRound.buff_atttype, enemyRound.buff_deftype);
			}
			else if (pair.Key.Equals(eArenaHeroTypes.upTypedef))
			{
				SetValues(eArenaHeroTypes.defType, pair.Value, myRound.buff_deftype, enemyRound.buff_atttype);
			}
			else if (pair.Key.Equals(eArenaHeroTypes.upTypeClass))
			{
				SetValues(eArenaHeroTypes.classType, pair.Value, myRound.buff_classtype, enemyRound.buff_classtype);
			}
		}
	}

	void SetValues(eArenaHeroTypes heroType, UIArenaHeroType uiHeroType, int myBuffValue, int enemyBuffValue)
	{
		// Ties lose: 10 against 10 leaves the icon at half alpha and hides the up icon. This also
		// needs the base icon (attType, defType or classType) present in _upDic.
		var isWin = myBuffValue > enemyBuffValue;
		_upDic[heroType].isTypeWin = isWin;
		_upDic[heroType]._effect.SetActive(isWin);
		uiHeroType.gameObject.SetActive(isWin);
		// The label shows the own buff as a percentage, so 15 becomes "15%".
		BLUtils.SetLabelText(uiHeroType._upValue, string.Format("{0}%", myBuffValue));
		SetIconColor(_upDic[heroType].GetComponent<UISprite>(), isWin);
	}

	void SetIconColor(UISprite spr, bool isWin)
	{
		spr.color = new Color(1, 1, 1, isWin ? 1 : 0.5f);
	}

	void SetParent(int round)
	{
		var unit = _units[round];
		unit.transform.parent = _heroOffset.transform;
		unit.transform.localPosition = Vector3.zero;
		unit.transform.localScale = Vector3.one;
		unit.transform.localRotation = Quaternion.identity;
	}

	/// <summary> 스테이터스 변동 사운드 </summary>
	public void SetTypeCompareEvent(int eventID)
	{
		if (IsMine())
		{
			// Own team only: plays a gain or loss sound for the type icon keyed by eventID - 1.
			eArenaHeroTypes type = (eArenaHeroTypes)(eventID - 1);
			if (_upDic[type].isTypeWin)
			{
				SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.PVP_LevelUp, 1);
			}
			else
			{
				SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.InGame_Eff_Dash_Magic, 1);
			}
		}

		// eventID also indexes _warPointList, so it must be 0 to 3.
		SetWarpoint(eventID);
	}

	void SetWarpointList(int round)
	{
		AsyncBestPvpMatchList rule = _rounds[_round];
		int basePower = rule.hero_power;
		// The own team uses the attack buff for step 1 and the defence buff for the type step; the
		// other team swaps them. Step 2 keeps the larger of the two, and step 3 applies attack
		// plus class.
		int roundPower = !IsMine() ? CalcRoundPower(basePower, rule.buff_deftype) : CalcRoundPower(basePower, rule.buff_atttype);
		int typePower = !IsMine() ? CalcRoundPower(basePower, rule.buff_atttype) : CalcRoundPower(basePower, rule.buff_deftype);
		int valPower = CalcRoundPower(basePower, rule.buff_atttype + rule.buff_classtype);

		_warPointList.Clear();
		_warPointList.Add(basePower);
		_warPointList.Add(roundPower);
		_warPointList.Add(typePower >= roundPower ? typePower : roundPower);
		_warPointList.Add(valPower);
	}

	int CalcRoundPower(int basePower, int addValue)
	{
		// Applies a percentage bonus and truncates. A base of 1000 with a buff of 10 gives about
		// 1100, with any fraction dropped.
		return (int)(basePower * (1 + (addValue * 0.01f)));
	}

	void SetWarpoint(int arrayIndex)
	{
		_warPoint.StartCounter(_warPointList[arrayIndex]);
	}

	void SetStar(int round)
	{
		var unit = _units[round];
		BLUtils.SetStarGrade(_heroStarList, unit._UnitStarIndex);
	}

	void SetillustShot(int round)
	{
		var unit = _units[round];
		BLUtils.SetHeroIllustSprite(_illustCut, unit._UnitName);
	}

	void SetHeroSkill(int round)
	{
		var unit = _units[round];
		_skillList = GameData.GetTable<PVPBestHeroMatchSkillInfo>().GetList(unit._UnitName);
	}

	IEnumerator PlayHeroAction()
	{
		// Polls every 0.05 s. Whenever the unit is standing, the next skill is reserved, cycling
		// through the list: with three skills the order is 0, 1, 2, 0. The list must be non-empty
		// for the modulo.
		var delay = new WaitForSeconds(0.05f);
		var player = _units[_round];

		// Loops until SetRoundResult stops the coroutine.
		while (true)
		{
			if (player._StateManager._CurrentState._StateType == eUnitStateType.standing)
			{
				player.SetReserveState((eUnitStateType)_skillList[(_stateCounter % _skillList.Count)].Skill_Idx, false, false);
				_stateCounter++;
			}
			yield return delay;
		}
	}

	void SetLoseHero(int round)
	{
		var unit = _units[_round];

		unit._IsReservedNextSkill = true;
		unit._HPCurrent = 0;
		unit._IsTowardRight = IsMine();
		// Knockback points opposite the facing, so the own unit, which faces right, is pushed
		// toward -x.
		unit._damageDir = new Vector2(unit._IsTowardRight ? -1 : 1, 0);
		unit.ChangeState_DeadForce();
	}

	void SetWinHero(int round)
	{
		var unit = _units[_round];
		unit._IsReservedNextSkill = true;
		unit.ChangeState(eUnitStateType.win);
	}

	public void SetHeroActive(int round, bool isActive)
	{
		var unit = _units[round];
		unit.SetActive(isActive);
	}
}
