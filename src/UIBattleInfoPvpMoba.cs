/*
 * Drives the battle HUD for a two-team mode with towers, guardians, heroes and minions. It fills
 * the team panels and skill panel, and puts structure icons and minimap HP bars on the map. It
 * registers network callbacks for kills, deaths, level ups and skill ups, and keeps a running team
 * score that shows as percentage labels and a slider. The score state is _scoreList, with one
 * ScoreData per team and unit type: structure HP changes and unit deaths update an entry, then
 * UpdateTeamOccupy recomputes both teams' shares. At match end PlayEvent may first play a
 * time-over animation, then the result animation, whose events start the score counters and the
 * win/lose display.
 */
using System;
using System.Collections.Generic;
using PVP;
using DataTable;
using Share.Standard.NGame.NLogic.NGroup;
using DG.Tweening;
using Share.Standard.NGame.NLogic.NBattleInfo;
using UnityEngine;

public class UIBattleInfoPvpMoba : UIBattleInfoPvp
{
	public UILabel labelTimeMin;
	public UILabel labelTimeSec;
	public MobaNoticePopManager _noticePop;
	public MiniMapControllor _miniMapNoticer;
	public UIPopMapCommander _miniMapCommander;
	public PvpSkillUpPanel _skillPanel;
	public List<MobaTeamInfo> _TeamObjects;

	public GameObject _resultAni;
	public GameObject _timeOverAni;
	/// <summary>
	/// Set the first time the last-minute notice fires, so it shows once per match; SetPvpMode
	/// clears it.
	/// </summary>
	private bool _IsGameOverApproaching;

	/// <summary>
	/// Kept by PlayEvent because PlayResultAni and OnResultEvent run later as animation callbacks
	/// and need the result and exit action.
	/// </summary>
	private ResultData _result;
	private Action _onResultExit;

	protected override void SetPvpMode()
	{
		base.SetPvpMode();
		_IsGameOverApproaching = false;
		SingletonScene<CameraDirecter>.Instance.LoadPVPCamValue();
		_hud.GetPlayerIcon(_player._EntityID).SetActive(true);

		// Team objects are set up and every info slot is hidden before CreateMobaRuleTeamInfo
		// assigns units to slots.
		InitMobaRuleTeamObject();
		HideAllTeamInfo();
		CreateMobaRuleTeamInfo();

		_skillPanel.Setup();
		_skillPanel.UpdateSkillLevelUp(_skillPanel._GrowPoint);
		SetComunityPanel();
	}

	public override void SetLeaveUser(PlayerInfo playerInfo)
	{
		// Marks the leaving unit, then checks whether any enemy hero is still in the match; if
		// none is, the local side wins by default and a dialog is shown.
		PlayerInfo myInfo = SingletonMono<NetWorker>.Instance._Match.GetMyInfo();
		List<NetworkObject> allUnits = SingletonMono<NetWorker>.Instance._Match.GetUnits();
		NetworkObject targetPlayUnit = SingletonMono<NetWorker>.Instance._Match.Find(playerInfo.uID);
		targetPlayUnit._Unit._IsGameLeave = true;

		List<NetworkObject> enemyPlay = allUnits.FindAll(o => CheckEnemyPlayExist(o._Unit, myInfo.team));
		_IsLastOnePlayWin = enemyPlay == null || enemyPlay.Count == 0;

		if (_IsLastOnePlayWin)
		{
			string dialogText = DataString.GetUIString("PVP_Leave_Opponent_Team");
			BLUtils.CreateDialoguePopInstance(dialogText);
		}
	}

	private bool CheckEnemyPlayExist(Unit unit, E_Team.Enum myTeam)
	{
		// A unit counts as a remaining enemy only if it is a hero, its team colour differs from
		// myTeam and it has not left.
		return unit._UnitType == eUnitType.hero && unit._UnitTeamColor != myTeam && !unit._IsGameLeave;
	}

	/// <summary>
	/// Overrides the base with no body, so hide requests have no effect in this mode.
	/// </summary>
	public override void SetMiniMapCommanderHide(bool isHide)
	{

	}

	protected virtual void SetComunityPanel()
	{
		_communityPanel.Setup(eBattleModeType.Warrior_Hall_Main, onEmotionShow);
	}

	protected override void OnStartGame()
	{
		base.OnStartGame();
		SetOnStartGame();
	}

	protected virtual void SetOnStartGame()
	{
		// Icons and indicators are created first, then callbacks are registered, then InitScore
		// fills _scoreList. Score updates that arrive before InitScore find no entry in the empty
		// list and are dropped.
		CreateMinionInfos();
		RegistNetWorkCallBack();
		InitScore();
	}

	protected override void UpdateOther()
	{
		base.UpdateOther();
		UpdatePlayersFieldOfVision();
		SortHpBarPosition();
	}

	protected void InitMobaRuleTeamObject()
	{
		_TeamObjects.ForEach(obj =>
		{
			obj.Setup();
		});
	}

	protected void CreateMobaRuleTeamInfo()
	{
		// Blue units fill info slots from index 0 and red units from index 3.
		SetMobaRuleTeamInfo(0, E_Team.Enum.Blue);
		SetMobaRuleTeamInfo(3, E_Team.Enum.Red);
	}

	/// <summary>
	/// startCounter is the first slot for the team, and each matching unit takes the next slot.
	/// With three units per team, blue uses slots 0–2 and red uses 3–5.
	/// </summary>
	private void SetMobaRuleTeamInfo(int startCounter, E_Team.Enum checkTeam)
	{
		for (int i = 0; i < _allUnits.Count; i++)
		{
			var IterUnit = _allUnits[i];

			if (IterUnit._UnitTeamColor == checkTeam)
			{
				_unitInfos[startCounter].Setup(IterUnit, checkTeam);
				// Only the local player's slot is marked active.
				_unitInfos[startCounter].SetActivePlayer(IterUnit == _player);
				startCounter++;
			}
		}
	}

	protected override void RegistNetWorkCallBack()
	{
		base.RegistNetWorkCallBack();
		// Adds the level and skill-level subscriptions after the base registrations.
		OnChangeLevel();

		OnMineSkillLevelUp();
		OnThereSkillLevelUp();
	}

	protected override void OnKillEvent()
	{
		// Replaces the base kill-event registration so that kill events go through CreateKillInfo.
		SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnKillEvent, (o) => { CreateKillInfo((KillEvent)o); });
	}

	private void CreateMinionInfos()
	{
		// Structures get a map icon, a minimap HP bar, an entry in the player list and an
		// indicator. Neutral mobs get only an icon. Other units are skipped.
		var allUnits = SingletonMono<NetWorker>.Instance._Match.GetUnits();
		var miniMapIconCreate = new List<Unit>();

		for (int i = 0; i < allUnits.Count; i++)
		{
			var iterUnit = allUnits[i];

			if (IsStructUnit(iterUnit._Unit))
			{
				SetStructsPvpIcon(iterUnit._Unit);
				miniMapIconCreate.Add(iterUnit._Unit);
				AddAllPlayer(iterUnit._Unit);
				continue;
			}

			if (IsNeutralMob(iterUnit._Unit))
			{
				SetNeutralMobPvpIcon(iterUnit._Unit);
				continue;
			}
		}

		CreateIndicator(miniMapIconCreate, _player);
	}

	protected void SetNeutralMobPvpIcon(Unit unit)
	{
		// Turns on the icon offset child, then gives the icon child the monster sprite.
		var stubTransform = unit._Transform.Find(ConstValues.ObjectName._namePvpIconOffset);
		stubTransform.gameObject.SetActive(true);

		var targetTransform = unit._Transform.Find(ConstValues.ObjectName._namePvpIcon);
		SetPvpIconSprite(targetTransform, "icon_mon", unit);
	}

	protected override void InitStructs()
	{
		// Does nothing if the icon map does not exist. Otherwise it resets the minimap gauges and
		// clears the map so SetStructsPvpIcon can register fresh entries.
		if (_miniMapIcon is null)
		{
			return;
		}
		_hud.InitMinimapGague();
		_miniMapIcon.Clear();
	}

	private void SetStructsPvpIcon(Unit unit)
	{
		var stubTransform = unit._Transform.Find(ConstValues.ObjectName._namePvpIconOffset);
		stubTransform.gameObject.SetActive(true);
		var targetTransform = unit._Transform.Find(ConstValues.ObjectName._namePvpIcon);
		string resName = string.Empty;
		string spriteName = string.Empty;

		// Turrets get a sprite from their team colour and use the tower HP bar. Guardians get a
		// blue or red sprite and use the defender HP bar.
		if (unit._UnitType == eUnitType.topturret || unit._UnitType == eUnitType.bottomturret)
		{
			spriteName = unit._UnitTeamColor == E_Team.Enum.Blue ? "icon_turret_blue" : "icon_turret_red";
			resName = ConstValues.ResName._resHudMinimapTowerHPBar;
		}
		else if (unit._UnitType == eUnitType.guardian && unit._UnitTeamColor == E_Team.Enum.Blue)
		{
			spriteName = "icon_guardian_blue";
			resName = ConstValues.ResName._resHudMinimapDefenderHPBar;
		}
		else if (unit._UnitType == eUnitType.guardian && unit._UnitTeamColor == E_Team.Enum.Red)
		{
			spriteName = "icon_guardian_red";
			resName = ConstValues.ResName._resHudMinimapDefenderHPBar;
		}

		SetPvpIconSprite(targetTransform, spriteName, unit);
		SetupMiniMapHpBar(targetTransform, unit, resName, unit._UnitTeamColor);
		// Registered under the unit, with the icon's parent object as the value.
		_miniMapIcon.Add(unit, targetTransform.parent.gameObject);
	}

	private void SetupMiniMapHpBar(Transform target, Unit unit, string resName, E_Team.Enum team)
	{
		// Converts the icon's position from the minimap camera to the HUD sub-camera and places
		// the bar there at z 0. It then gives the bar a FollowTarget with both cameras so the bar
		// keeps tracking the icon; an existing FollowTarget is reused.
		PvpMapInfo mapInfo = FindObjectOfType<PvpMapInfo>();
		var gameCamera = mapInfo._normalMiniMapCam.GetComponent<Camera>();
		var uiCalculateCamera = _hud._hudSubCam;
		GameObject hpBar = _hud.CreateMinimapGague(unit, resName);
		hpBar.GetComponent<MiniMapHpBar>().Setup(team);

		Vector3 position = BLUtils.GetCamToCamMovePosition(gameCamera, target.position, uiCalculateCamera);

		hpBar.transform.position = new Vector3(position.x, position.y, 0);
		FollowTarget follow = hpBar.GetComponent<FollowTarget>();
		follow = (follow == null) ? hpBar.AddComponent<FollowTarget>() : follow;
		follow._target = target;
		follow._gameCamera = gameCamera;
		follow._uiCameara = uiCalculateCamera;
	}

	public override void OnDamage(eDamageType damageType, int totalDamage, Unit defender, Unit attacker)
	{
		base.OnDamage(damageType, totalDamage, defender, attacker);

		// Reacts only when both sides are heroes or structures. Ping priority: if a home structure
		// or hero is hit, ping at the defender; else if the home side hits a structure, show an
		// attack ping; else if a home hero attacks, ping at the attacker. Example: a home hero
		// hitting an enemy tower takes the second branch.
		if (IsNoticeUnit(defender, attacker))
		{
			if (AmIHomeStruct(defender) || AmIHomePlayer(defender))
			{
				_miniMapNoticer.SetMyTeamDemageNotice(defender.GetSocketTransBody().position);
			}
			else if (IsHomeAttackStruct(attacker, defender))
			{
				_miniMapNoticer.SetAttackEnemyStructNotice(defender.GetSocketTransBody().position);
			}
			else if (AmIHomePlayer(attacker))
			{
				_miniMapNoticer.SetMyTeamDemageNotice(attacker.GetSocketTransBody().position);
			}

			// A popup appears only when a home structure is the one hit. Guardians and towers get
			// different message types.
			if (AmIHomeStruct(defender))
			{
				MobaNoticePopManager.msgType type = (defender._UnitType == eUnitType.guardian)
													? MobaNoticePopManager.msgType.GurdianAttacked
													: MobaNoticePopManager.msgType.TowerAttacked;
				_noticePop.CreateNotice(type, defender._UnitTeamColor);
			}
		}
	}

	protected bool AmIHomePlayer(Unit unit)
	{
		return unit._UnitTeamType == eTeamType.home &&
			   unit._UnitType == eUnitType.hero;
	}

	protected bool IsHomeAttackStruct(Unit attacker, Unit defender)
	{
		return attacker._UnitTeamType == eTeamType.home &&
			   IsStructUnit(defender);
	}

	protected bool AmIHomeStruct(Unit unit)
	{
		return unit._UnitTeamType == eTeamType.home &&
				IsStructUnit(unit);
	}

	protected bool IsNoticeUnit(Unit defender, Unit attacker)
	{
		return (defender._UnitType == eUnitType.hero || IsStructUnit(defender))
				&& (attacker._UnitType == eUnitType.hero || IsStructUnit(attacker));
	}

	public override void UpdateHpMpBar(float sliderCurrentValue, Unit unit)
	{
		base.UpdateHpMpBar(sliderCurrentValue, unit);
		UpdateHpScore(sliderCurrentValue, unit);
	}

	private bool IsTowerDestoryed(Unit unit)
	{
		// A tower counts as destroyed when its HP is at or below zero and it is a top or bottom
		// turret. Guardians never match.
		return unit._HPCurrent <= 0 &&
			   (unit._UnitType == eUnitType.topturret
			   || unit._UnitType == eUnitType.bottomturret);
	}

	protected override void SetMineDeadCount(int deadCount, int spawnTime)
	{
		// Writes the death count into the local player's team slot.
		UIDataModel.UIUnitPvpMoba myUnit = FindUIUnit(_player);
		myUnit.SetDeathCount(deadCount);
	}

	protected override void CheckTimeNotice(TimeSpan now)
	{
		base.CheckTimeNotice(now);

		if (_IsGameOverApproaching)
		{
			return;
		}

		// Fires when the Minutes part of now is zero, e.g. 0:45. After that the flag stops any
		// repeat.
		if (now.Minutes == 0 && now.Seconds <= 60)
		{
			_IsGameOverApproaching = true;
			_noticePop.CreateNotice(MobaNoticePopManager.msgType.GameOverApproaching, E_Team.Enum.None);
		}
	}

	protected override void PlayEvent(ResultData result, Action onExit)
	{
		// If time ran out, the time-over animation plays first and its finish callback chains into
		// PlayResultAni. Otherwise the result animation starts at once.
		this._result = result;
		this._onResultExit = onExit;
		if (this._IsTimeOver)
		{
			AnimationEventFunction anieventTimeOver = _timeOverAni.GetComponent<AnimationEventFunction>();
			_timeOverAni.SetActive(true);
			anieventTimeOver._OnFinsh = PlayResultAni;
			return;
		}
		PlayResultAni();
	}

	private void PlayResultAni()
	{
		// Plays Blue_WIN only when blue won. Any other winning team plays Red_WIN. Named animation
		// events are then routed to OnResultEvent.
		_timeOverAni.SetActive(false);
		_resultAni.SetActive(true);
		AnimationEventFunction anieventResult = _resultAni.GetComponent<AnimationEventFunction>();
		Animator aniCtrl = _resultAni.GetComponent<Animator>();
		if (_result.eWinTeam == E_Team.Enum.Blue)
		{
			AnimatorWrapper.Play(aniCtrl, "Blue_WIN");
		}
		else
		{
			AnimatorWrapper.Play(aniCtrl, "Red_WIN");
		}
		anieventResult._OnEvent = OnResultEvent;
	}

	private void OnResultEvent(string eventID)
	{
		// "showScore" starts both counters from the final occupy rates. "ShowWinLose" hands the
		// stored result and exit action to PlayWinLose. Other event IDs are ignored.
		if (eventID.Equals("showScore"))
		{
			_aniTweenBlue.Init();
			_aniTweenBlue.StartCounter(GetTeamOccupyRate(E_Team.Enum.Blue));
			_aniTweenRed.Init();
			_aniTweenRed.StartCounter(GetTeamOccupyRate(E_Team.Enum.Red));

		}
		else if (eventID.Equals("ShowWinLose"))
		{
			PlayWinLose(_result, _onResultExit);
		}
	}

	protected override void LoadBattleResultScene(ResultData result)
	{
		base.LoadBattleResultScene(result);
		SceneLoader.LoadScene(eBLSceneName.PVPResult);
	}

	protected override void RegistAllCallback()
	{
		// Replaces the base registration set with these four subscriptions only.
		OnTimeSync();
		OnUnitDead();
		RegistKillCounter();
		RegistResult();
	}

	protected override void CBKillInfo(ushort owner, ushort target, int killCnt, int respawnTime)
	{
		// Kill counts go only to the per-unit info slots, not to the team score; that comes from
		// the death callback.
		UpdateMobaMatchScore(owner, target, killCnt, respawnTime);
	}

	private void UpdateMobaMatchScore(ushort owner, ushort target, int killCnt, int respawnTime)
	{
		UpdateUnitInfo(owner, target, killCnt, respawnTime);
	}

	protected void CreateKillInfo(KillEvent killevent)
	{
		Unit killer = GetUnit(killevent.killerID);
		Unit killed = GetUnit(killevent.victimID);
		// Only hero-on-hero kills get a kill box. Revenge kills are shown as Default. The box is
		// queued hidden, and RunKillInfo shows queued boxes; it is also passed as the box's
		// completion callback.
		if (killer._UnitType == eUnitType.hero && killed._UnitType == eUnitType.hero)
		{
			GameObject infobox = BLUtils.CopyGameObjectWithParent(prefabsKillInfo, anchorKillInfo);
			E_KillEvent.Enum eventType = (killevent.eventType == E_KillEvent.Enum.Revenge)
										? E_KillEvent.Enum.Default
										: killevent.eventType;
			UIDataModel.UIPvpKillInfoObj infoObj = infobox.GetComponent<UIDataModel.UIPvpKillInfoObj>();
			infoObj.Set(killer, killed, RunKillInfo, eventType, killevent.count);

			// The experience line appears only when the local player is the killer.
			if (SingletonMono<NetWorker>.Instance.GetMyPlayer()._UID == killevent.killerID)
			{
				infoObj.ShowExpInfo();
			}

			infobox.SetActive(false);
			_killQueue.Enqueue(infobox);
			RunKillInfo();
		}
	}

	protected void UpdateUnitInfo(ushort owner, ushort target, int killCnt, int respawnTime)
	{
		// The owner gets the new kill total and the target gets a death and a respawn timer.
		SetKill(owner, killCnt);
		SetDeath(target, respawnTime);
	}

	private void SetKill(ushort owner, int killCnt)
	{
		Unit unit = GetUnit(owner);
		UIDataModel.UIUnitPvpMoba myUnit = FindUIUnit(unit);
		// Units without an info slot are skipped.
		if (myUnit != null)
		{
			myUnit.SetKill(killCnt);
		}
	}

	private void SetDeath(ushort target, int respawnTime)
	{
		Unit unit = GetUnit(target);
		UIDataModel.UIUnitPvpMoba myUnit = FindUIUnit(unit);
		if (myUnit != null)
		{
			// The death count goes up before the respawn time is set.
			myUnit.AddDeathCount();
			myUnit.SetDeath(respawnTime);
		}
	}

	private void UpdatePlayerLevelUp(ChangeLevelData data)
	{
		// Applies the server's level, attack and defence levels, then refreshes the EXP bar from
		// the data's exp and maxExp.
		data.netObject._Unit._MobaLevelupControl.Levelup(data.level, data.atkLevel, data.defLevel, false);
		_hud.UpDateEXPBar(data.netObject._Unit, data.exp, data.maxExp);
	}

	private void UpdateUnitInfoLevel(ChangeLevelData data)
	{
		UIDataModel.UIUnitPvpMoba selectUnit = FindUIUnit(data.netObject._Unit);
		if (selectUnit == null)
		{
			return;
		}
		selectUnit.SetLevelUp();
	}

	protected override void InitAllUnitLevel()
	{
		// Sets each unit's health/mana gauge to the unit's current level.
		_allUnits.ForEach(obj => { _hud.GetHealthManaGague(obj).SetLevel(obj._UnitLevel); });
	}

	public override void PlayerBubbleCreateByModeType(Unit unit)
	{
		// Speech bubbles are created only for the local player.
		if (unit == _player)
		{
			_hud.CreatePlayerBubble(unit);
		}
	}

	private void UpdateHpMpBarLevel(ChangeLevelData data)
	{
		_hud.GetHealthManaGague(data.netObject._Unit).SetLevel(data.netObject._Unit._UnitLevel);
	}

	private void OnUnitDead()
	{
		// On each death: hide the unit's indicators, play a sound and notice if a tower fell, then
		// add the death to the team score.
		SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnDeadUnit, (o) =>
		{
			Unit deadUnit = (Unit)o;
			HideUIIndicators(deadUnit);

			if (IsTowerDestoryed(deadUnit))
			{
				SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.PVP_MobaDefTowerDestroy, 1f);
				_noticePop.CreateNotice(MobaNoticePopManager.msgType.TowerDestory, deadUnit._UnitTeamColor);
			}

			AddKillScore(deadUnit);
		});
	}

	private void OnChangeLevel()
	{
		SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnChangeLevel, (o) =>
		{
			ChangeLevelData data = (ChangeLevelData)o;
			// Heroes take the full level-up path. Other units only get their levelup control
			// updated, when they have one.
			if (data.netObject._Unit._UnitType == eUnitType.hero)
			{
				PlayerLevelup(data);
			}
			else
			{
				UpdateUnitLevelup(data);
			}
		});
	}

	private void PlayerLevelup(ChangeLevelData data)
	{
		UpdatePlayerLevelUp(data);
		UpdateUnitInfoLevel(data);
		UpdateHpMpBarLevel(data);
		// For the local hero, the panel also receives the new points, with a sound and the
		// level-up arrow.
		if (IsMineUnit(data.netObject._Unit._EntityID))
		{
			_skillPanel.SetPlayerLevelUp(data.point);
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.PVP_LevelUp, 1f);
			_skillPanel.SetLevelUPArrowEffect(true);
		}
	}

	private void UpdateUnitLevelup(ChangeLevelData data)
	{
		MobaLevelupControl control = data.netObject._Unit._MobaLevelupControl;
		if (null == control) { return; }
		control.Levelup(data.level, data.atkLevel, data.defLevel, false);
	}

	private void OnMineSkillLevelUp()
	{
		SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnMineSkillLevelUp, (o) => SetSlotLevelUp((MineSkillLevelUpData)o));
	}

	private void OnThereSkillLevelUp()
	{
		// Skill ups by other players: attack or defend slots reapply the unit's ability levels,
		// and any other slot sets an active skill level scaled by the match setting.
		SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnThereSkillLevelUp, (o) =>
		{
			ThereSkillLevelUpData data = (ThereSkillLevelUpData)o;
			Unit targetUnit = data.netObject._Unit;

			PvpTeamMatchSkillup.SkillSlotMoba slot = (PvpTeamMatchSkillup.SkillSlotMoba)data.slot;

			if (IsAbilitySkill(slot))
			{
				targetUnit._MobaLevelupControl.SetupLevel(targetUnit._UnitLevel, data.atkLevel, data.defLevel, false);
			}
			else
			{
				targetUnit._MobaLevelupControl.SetActiveSkillLevel(eAtkType.skill, (eSkillSlot)data.slot, data.level, GetSkillLevelScale());
			}
		});
	}

	private bool IsAbilitySkill(PvpTeamMatchSkillup.SkillSlotMoba slot)
	{
		return slot == PvpTeamMatchSkillup.SkillSlotMoba.attack || slot == PvpTeamMatchSkillup.SkillSlotMoba.defend;
	}

	private void SetSlotLevelUp(MineSkillLevelUpData data)
	{
		// For the local player, the panel keeps both ability levels, so SetupLevel always gets the
		// new value for one and the stored value for the other. The panel then shows the remaining
		// points.
		PvpTeamMatchSkillup.SkillSlotMoba slot = (PvpTeamMatchSkillup.SkillSlotMoba)data.slot;
		var targetUnit = data.netObject._Unit;

		if (slot == PvpTeamMatchSkillup.SkillSlotMoba.attack)
		{
			_skillPanel._AttackAbilityLevel = data.level;
			targetUnit._MobaLevelupControl.SetupLevel(targetUnit._UnitLevel, _skillPanel._AttackAbilityLevel, _skillPanel._DefenceAbilityLevel, false);
		}
		else if (slot == PvpTeamMatchSkillup.SkillSlotMoba.defend)
		{
			_skillPanel._DefenceAbilityLevel = data.level;
			targetUnit._MobaLevelupControl.SetupLevel(targetUnit._UnitLevel, _skillPanel._AttackAbilityLevel, _skillPanel._DefenceAbilityLevel, false);
		}
		else
		{
			targetUnit._MobaLevelupControl.SetActiveSkillLevel(eAtkType.skill, (eSkillSlot)data.slot, data.level, GetSkillLevelScale());
		}
		_skillPanel.UpdateSkillLevelUp(data.reaminPoint);
	}

	private int GetSkillLevelScale()
	{
		return SingletonMono<NetWorker>.Instance._Match.GetSkillLevelScale();
	}

	public override void HideUIIndicators(Unit unit)
	{
		base.HideUIIndicators(unit);
		// Structures also lose their minimap HP bar.
		if (IsStructUnit(unit))
		{
			HideMinimapHpBar(unit);
		}
	}

	//---------------------- Mode Rule Score ----------------------//

	private void InitScore()
	{
		// Point values come from the rule table. Guardians score only by HP and heroes and minions
		// only by kills; turrets score by both.
		PvpTeamMatchRule info = GameData.GetTable<PvpTeamMatchRule>();
		int guardianHpPoint = info.GetValue(PvpTeamMatchRule.eTeamMatchRule.Guardian_Hp_Point);
		int towerHpPoint = info.GetValue(PvpTeamMatchRule.eTeamMatchRule.Tower_HP_Point);
		int towerKillPoint = info.GetValue(PvpTeamMatchRule.eTeamMatchRule.Tower_Destroy_Point);
		int heroKillPoint = info.GetValue(PvpTeamMatchRule.eTeamMatchRule.Hero_Kill_Point);
		int minionKillPoint = info.GetValue(PvpTeamMatchRule.eTeamMatchRule.Minion_Kill_Point);

		// Cleared first because lookups use Find, which would return the first of any duplicate
		// entries.
		_scoreList.Clear();

		_scoreList.Add(new ScoreData() { _baseHpPoint = guardianHpPoint, _baseKillPoint = 0, _type = eUnitType.guardian, _team = E_Team.Enum.Blue });
		_scoreList.Add(new ScoreData() { _baseHpPoint = towerHpPoint, _baseKillPoint = towerKillPoint, _type = eUnitType.topturret, _team = E_Team.Enum.Blue });
		_scoreList.Add(new ScoreData() { _baseHpPoint = towerHpPoint, _baseKillPoint = towerKillPoint, _type = eUnitType.bottomturret, _team = E_Team.Enum.Blue });
		_scoreList.Add(new ScoreData() { _baseHpPoint = 0, _baseKillPoint = heroKillPoint, _type = eUnitType.hero, _team = E_Team.Enum.Blue });
		_scoreList.Add(new ScoreData() { _baseHpPoint = 0, _baseKillPoint = minionKillPoint, _type = eUnitType.minion, _team = E_Team.Enum.Blue });

		_scoreList.Add(new ScoreData() { _baseHpPoint = guardianHpPoint, _baseKillPoint = 0, _type = eUnitType.guardian, _team = E_Team.Enum.Red });
		_scoreList.Add(new ScoreData() { _baseHpPoint = towerHpPoint, _baseKillPoint = towerKillPoint, _type = eUnitType.topturret, _team = E_Team.Enum.Red });
		_scoreList.Add(new ScoreData() { _baseHpPoint = towerHpPoint, _baseKillPoint = towerKillPoint, _type = eUnitType.bottomturret, _team = E_Team.Enum.Red });
		_scoreList.Add(new ScoreData() { _baseHpPoint = 0, _baseKillPoint = heroKillPoint, _type = eUnitType.hero, _team = E_Team.Enum.Red });
		_scoreList.Add(new ScoreData() { _baseHpPoint = 0, _baseKillPoint = minionKillPoint, _type = eUnitType.minion, _team = E_Team.Enum.Red });

		// Both teams start level at 50%.
		_scoreSlider.value = 0.5f;
		BLUtils.SetLabelText(_redScore, "50%");
		BLUtils.SetLabelText(_blueScore, "50%");
	}

	public UISlider _scoreSlider;
	public UILabel _redScore;
	public UILabel _blueScore;
	public UITweenFloatScore _aniTweenBlue;
	public UITweenFloatScore _aniTweenRed;
	/// <summary>
	/// After InitScore it holds ten entries, one per team and unit type.
	/// </summary>
	public List<ScoreData> _scoreList = new List<ScoreData>();

	private void AddKillCount(E_Team.Enum team, eUnitType type, int killcount)
	{
		// Deaths of types with no entry, such as neutral mobs, are ignored.
		ScoreData target = _scoreList.Find(o => o._team == team && o._type == type);

		if (target == null)
		{
			return;
		}

		target.AddKill(killcount);
	}

	/// <summary>
	/// A team's score for one unit type is a kill part plus an HP part.
	/// </summary>
	public class ScoreData
	{
		public int _baseHpPoint;
		public int _baseKillPoint;
		public int _killCount;
		public float _hpPerset;

		public eUnitType _type;
		public E_Team.Enum _team;

		public ScoreData()
		{
			// HP starts at 1, so structures count full HP points until the first update.
			_hpPerset = 1f;
		}

		public void AddKill(int kill)
		{
			_killCount += kill;
		}

		private int CalcKillPoint()
		{
			// Heroes and minions earn base times kills, e.g. 10 × 3 = 30. Turrets count a loss
			// against their own team: 0 kills gives the full base and 1 kill gives 0.
			if (_type == eUnitType.hero || _type == eUnitType.minion)
			{
				return (_baseKillPoint * _killCount);
			}
			else if (_type == eUnitType.topturret || _type == eUnitType.bottomturret)
			{
				return (_baseKillPoint - (_killCount * _baseKillPoint));
			}
			return 0;
		}

		private int CalcHpPoint()
		{
			if (_type == eUnitType.hero || _type == eUnitType.minion)
			{
				return 0;
			}
			// calc is the lost HP percentage, and the division happens first. Example: base 500 at
			// hp 0.75 gives calc 25 and 500 − 5 × 25 = 375. A base under 100 divides to 0, so the
			// full base is kept.
			int calc = 100 - Mathf.RoundToInt(_hpPerset * 100);
			return _baseHpPoint - ((_baseHpPoint / 100) * calc);
		}

		public int GetTotalPoint()
		{
			return CalcKillPoint() + CalcHpPoint();
		}

		public void UpdateHP(float hpPer)
		{
			_hpPerset = hpPer;
		}
	}

	private void AddKillScore(Unit deadUnit)
	{
		// Hero and minion deaths are credited to the opposing team. Structure deaths are recorded
		// on the structure's own team, which lowers that team's turret points.
		E_Team.Enum team = deadUnit._UnitTeamColor;
		if (deadUnit._UnitType == eUnitType.hero || deadUnit._UnitType == eUnitType.minion)
		{
			team = GetTeamColorForScore(deadUnit);
		}
		AddKillCount(team, deadUnit._UnitType, 1);
		UpdateTeamOccupy();
	}

	private E_Team.Enum GetTeamColorForScore(Unit unit)
	{
		// Any colour other than Red maps to Red.
		return unit._UnitTeamColor == E_Team.Enum.Red ? E_Team.Enum.Blue : E_Team.Enum.Red;
	}

	public int GetTotalScore(E_Team.Enum team)
	{
		var teamInfos = _scoreList.FindAll(o => o._team == team);
		int total = 0;
		teamInfos.ForEach(o => total += o.GetTotalPoint());
		return total;
	}

	public float GetTeamOccupyRate(E_Team.Enum team)
	{
		// Returns the team's share of both totals as a percentage rounded to one decimal. Example:
		// 300 against 100 gives 75. If both totals are zero, the divisor becomes 1 and the result
		// is 0.
		E_Team.Enum sub = team == E_Team.Enum.Blue ? E_Team.Enum.Red : E_Team.Enum.Blue;

		int myScore = GetTotalScore(team);
		int remainScore = GetTotalScore(sub);
		float total = (myScore + remainScore) != 0 ? (myScore + remainScore) : 1;
		float temp = (((myScore / total)) * 100);

		return BLUtils.Round(temp, 1);
	}

	private void UpdateHpScore(float sliderCurrentValue, Unit unit)
	{
		// The bar value is taken as the HP fraction, but only for turrets and guardians. Each one
		// matches its own team-and-type entry.
		if (unit._UnitType == eUnitType.topturret ||
			unit._UnitType == eUnitType.bottomturret ||
			unit._UnitType == eUnitType.guardian)
		{
			E_Team.Enum team = unit._UnitTeamColor;
			ScoreData target = _scoreList.Find(o => o._team == team &&
												   unit._UnitType == o._type);
			if (target == null)
			{
				return;
			}
			target.UpdateHP(sliderCurrentValue);
			UpdateTeamOccupy();
		}
	}

	protected virtual void UpdateTeamOccupy()
	{
		float redOccupy = GetTeamOccupyRate(E_Team.Enum.Red);
		// Blue is derived as 100 − red so the labels always add up to 100. The slider shows the
		// blue share from 0 to 1. Example: red 37.5 gives blue 62.5 and a slider value of 0.625.
		float blueOccupy = 100 - redOccupy;

		BLUtils.SetLabelText(_redScore, $"{redOccupy}%");
		BLUtils.SetLabelText(_blueScore, $"{blueOccupy}%");
		_scoreSlider.value = blueOccupy * 0.01f;
	}
}
