/*
 * Runs wave-based single dungeon stages and is the base for the other PVE modes. Init loads the
 * stage row, and OnInit builds wave triggers and blocks before the spawner. DoSetup then hands the
 * trigger control to the spawner and hooks its wave-clear callback to OnClearWave. A trigger runs
 * WaveTrigger, which may wait for a boss cut scene or a scenario before NextWave places monsters
 * and raises wave_start. The _waveStart flag gates both the monster-count and the timer paths to
 * the next wave.
 */
using DataTable;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ExtensionMethods;

/// <summary>
/// 바벨탑, 마계의 틈 등 특별 모드들을 제외한 싱글 스테이지(던전)
/// </summary>
public class PVEMode : BattleMode
{
	/// <summary>
	/// Set by wave_start and cleared by wave_clear or by a successful monster-count check. Monster
	/// deaths advance waves only while it is true.
	/// </summary>
	protected bool _waveStart;
	protected float _waveElapsed;
	protected float _waveTimeLimit;

	protected DataForm.StageInfo _stageInfo;	

	protected WaveTriggerControl _waveTriggerControl = new WaveTriggerControl();
    protected BlockControl _blockControl = new BlockControl();
	/// <summary>
	/// Holds the monsters alive when NextWave starts, so they receive OnDeadNextWave after the new
	/// wave is placed.
	/// </summary>
	private List<Unit> _listOnDeadNextWave = new List<Unit>();

	public PVEMode(eStage_Type type) : base(type)
	{
	}

	/// <summary>
	/// 마지막 웨이브가 시작되면 true를 리턴한다. 이 함수는 첫 몬스터 생성이 완료된 이후 부터 사용할 수 있다.
	/// </summary>
	public override bool IsLastWave()
	{
		return _waveTriggerControl.IsLastWave();
	}

	public override void Init(int stageIndex, BattleEventManager eventManager, Action onStageClear)
	{
		base.Init(stageIndex, eventManager, onStageClear);
		_stageInfo = GameData.GetTable<StageInfo>().GetData(stageIndex);
	}

	public override eBattleModeType GetBattleModeType()
	{
		// Without a stage row the enum's zero value is used.
		eBattleModeType mode = (_stageInfo != null) ? _stageInfo.Battle_Mode_Type_Idx : 0;
		// When the table gives none, two stage types fall back to fixed modes; other types keep
		// none.
		if (mode == eBattleModeType.none)
		{
			switch(_StageType)
			{
				case eStage_Type.UnderDungeon:
					mode = eBattleModeType.Undermaze_Main;
					break;

				case eStage_Type.NSPVP_BestHero:
					mode = eBattleModeType.Arena_Expert;
					break;

				default:
					break;
			}
		}
		
		return mode;
	}

	protected override List<int> GetPlayHeroList()
	{
		List<int> playHeroIdx = new List<int>();

		for (int i = 0; i < GameData._heroInfoList.Count; i++)
		{
			// Only stages with a story hero exclude the hero whose sequence equals
			// Not_Entry_Hero_Idx; otherwise every hero is listed. This needs Init to have loaded
			// _stageInfo.
			if (_stageInfo.Story_Hero_Idx != 0)
			{
				if (GameData._heroInfoList[i]._heroInfo.hero_seq == _stageInfo.Not_Entry_Hero_Idx)
				{
					continue;
				}
			}
			playHeroIdx.Add(GameData._heroInfoList[i]._heroInfo.hero_seq);
		}
		return playHeroIdx;
	}

	protected override void OnInit(int stageIndex)
	{
		// Triggers and blocks come first because the spawner created next is initialized with this
		// trigger control in DoSetup.
		DoCreateWaveTriggerAndBlocks(stageIndex);
        CreateMonsterSpawner(stageIndex);
		_CameraDirecter.SetPVECamera();
		PlayBGM();
	}

	protected override void DoSetup(int stageIndex, Unit mainPlayer)
	{
		base.DoSetup(stageIndex, mainPlayer);
		SetupMonsterSpawner(stageIndex);
	}

	protected virtual void DoCreateWaveTriggerAndBlocks(int stageIndex)
	{
		// The test stage skips trigger and block creation, which leaves the trigger control empty.
		if (stageIndex == ConstValues.Normal._testStageIndex)
		{
			return;
		}

		CreateWaveTriggerAndBlocks(stageIndex);
	}

	protected virtual void CreateMonsterSpawner(int stageIndex)
	{
		_MonsterSpawner = MonsterSpawnerNoramlDungeon.Create(SingletonScene<BattleManager>.Instance.transform);
	}

	protected virtual void SetupMonsterSpawner(int stageIndex)
	{
		_MonsterSpawner.Init(stageIndex, _waveTriggerControl);
		_MonsterSpawner.SetupClearWaveCallback(() => { OnClearWave(); });
	}

	/// <summary>
	/// 마지막 웨이브면 스테이지 클리어 도달, 아니면 다음 웨이브 클리어 도달
	/// </summary>
	protected virtual void OnClearWave()
	{
		// On the last wave the UI receives _LastWave + 1, for example 5 when the last wave is 4.
		if (_waveTriggerControl.IsLastWave() == true)
		{
			BattleModeEvent(eBattleEvent.stage_clear);
			_onStageClear();
			_UIInfo.UpdateWaveInfo((_waveTriggerControl._LastWave + 1));
		}
		else
		{
			BattleModeEvent(eBattleEvent.wave_clear);
			_UIInfo.ShowGoIndicator(IsWaveTriggerRight());
			_UIInfo.OnClearWave();
		}
		// The camera reset, block disabling and HP bonus run after either branch.
		_CameraDirecter.SetCameraDefaultPoint();
		DisableBlocks();
		SetBonusClearWave();
	}

	protected void SetBonusClearWave()
	{
		// Only Story_Normal and Story_Elite stages get a bonus, keyed by stage type; other modes
		// return before any recovery.
		eBattleModeType mode = GetBattleModeType();
		eStage_Type stageType = _StageType;
		string bonusKey = string.Empty;
		switch (mode)
		{
			case eBattleModeType.Story_Normal:
			{
				switch (stageType)
				{
					case eStage_Type.Single_Destruction:
						bonusKey = DataForm.Balance.WaveClear_Recovery_Normal_Destruction;
						break;
					case eStage_Type.Single_Survive:
						bonusKey = DataForm.Balance.WaveClear_Recovery_Normal_Survive;
						break;
					case eStage_Type.Single_Escort:
						bonusKey = DataForm.Balance.WaveClear_Recovery_Normal_Escort;
						break;
					case eStage_Type.Single_BossRoom:
						bonusKey = DataForm.Balance.WaveClear_Recovery_Normal_BossRoom;
						break;
				}
			}
			break;

			case eBattleModeType.Story_Elite:
			{
				switch (stageType)
				{
					case eStage_Type.Single_Destruction:
						bonusKey = DataForm.Balance.WaveClear_Recovery_Elite_Destruction;
						break;
					case eStage_Type.Single_Survive:
						bonusKey = DataForm.Balance.WaveClear_Recovery_Elite_Survive;
						break;
					case eStage_Type.Single_Escort:
						bonusKey = DataForm.Balance.WaveClear_Recovery_Elite_Escort;
						break;
					case eStage_Type.Single_BossRoom:
						bonusKey = DataForm.Balance.WaveClear_Recovery_Elite_BossRoom;
						break;
				}
			}
			break;

			default:
				return;
		}

		float bonusRate = GameData.GetBalanceTableValueByFloat(bonusKey);
		RecoveryHpPlayerAll(bonusRate);
	}

	private void RecoveryHpPlayerAll(float percent)
	{
		// The bonus is skipped after the last wave, so it only heals between waves.
		if (_waveTriggerControl.IsLastWave() == true)
		{
			return;
		}

		if (percent == 0)
		{
			return;
		}

		List<Unit> players = _UnitManager._Players;
		foreach (Unit player in players)
		{
			if (player.IsDead())
			{
				continue;
			}

			bool effect = player.AmIControllablePlayer();
			player.RecoveryHP(percent, true, effect);
		}
	}

	private void CreateWaveTriggerAndBlocks(int stageIndex)
	{
		_waveTriggerControl.CreateWaveTrigger(GetStageEnemyInfo(stageIndex), _StageType, WaveTrigger);
        CreateBlocks();
	}

	protected virtual void CreateBlocks()
	{
        _blockControl.CreateBlocks();
	}

	protected virtual void DisableBlocks()
	{
		_blockControl.DisableBlocks();
	}

	public override void SetupUI(int stageIndex, Unit player, List<Unit> aiPlayers, Action onTimeOver = null)
	{
		base.SetupUI(stageIndex, player, aiPlayers, onTimeOver);
		// The wave count UI is set only when triggers exist, which the test stage lacks.
		if (_waveTriggerControl != null && _waveTriggerControl._Count > 0)
		{
			_UIInfo.SetWaveInfo(_waveTriggerControl._Count, _StageType);
		}
		if (null != _MonsterSpawner)
		{
            SetClearStageCallback();
        }
    }

    protected virtual void SetClearStageCallback()
    {
        _MonsterSpawner.SetLastMonsterDeadCallback(_UIInfo.OnClearStage);
    }

	public override void Enter()
	{
		base.Enter();
		_waveStart = false;

		_waveElapsed = 0;
		_waveTimeLimit = 0;
		// Resources load and the death callback is registered each time the mode is entered.
		// OnMonsterDead is virtual, so subclasses decide whether deaths advance waves.
		_MonsterSpawner.LoadResources();
		_MonsterSpawner.SetMonsterDeadCallback(OnMonsterDead);
	}

	protected override void DoStartBattle()
	{
		SetGoIndicator();
		PlayTutorial();
	}

	/// <summary>
	/// 중요! GameData._currentUnitType 값이 Play되기전에 재설정 되어 있어야 됨.
	/// </summary>
	/// <seealso cref="BattleHeroSelectsV2.SetKeyControlData1"/>
	private void PlayTutorial()
	{
		// The tutorial is always checked as Story_Normal with the current stage index. If one
		// starts, the key control type is set up again.
		SingletonMono<TutorialManager>.Instance.CheckAndPlay_Tutorial(eBattleModeType.Story_Normal, GameData._currentStageIdx);
		if (SingletonMono<TutorialManager>.Instance.IsPlaying())
		{
			SingletonScene<BattleManager>.Instance._UIBattleControl.SetupKeyControllorType();
		}
	}

	//MainLoop
	public override void Update(float dt)
	{
		//SurvivalMode에서만 사용하는 코드
	}

	/// <summary>
	/// Subclasses call this from their Update override, as GuildBossMode does, to get time-limited
	/// waves.
	/// </summary>
	public void SurvivalUpdate(float dt)
	{
		if (_waveStart)
		{
			_waveElapsed += dt;
		}
		// Elapsed time is reset before the next wave is scheduled, so the timeout does not fire
		// again on the following frame.
		if (IsWaveTimeOver(_waveElapsed, _waveTimeLimit))
		{
			_waveElapsed = 0;
			StartNextWave();
		}
	}

	private bool IsWaveTimeOver(float elapsed, float limit)
	{
		// A timeout needs a nonzero limit and an elapsed time strictly above it: with a limit of
		// 30, 30.0 is not over but 30.1 is.
		return (limit == 0 || elapsed <= limit) ? false : true;
	}

	public override void WaveTrigger(int wave)
	{
		// The work runs as a coroutine on the ResourceManager object so it can wait for the boss
		// cut scene.
		SingletonMono<ResourceManager>.Instance.StartCoroutine(IEnum_WaveTrigger(wave));
	}

	public bool IsBossWave(int wave)
	{
		// With _LastWave 4 in a boss room stage, wave 4 is the boss wave and wave 3 is the
		// mid-boss wave.
		return (wave == _waveTriggerControl._LastWave && _StageType == eStage_Type.Single_BossRoom);
	}

	public bool IsMiddleBossWave(int wave)
	{
		return (wave == _waveTriggerControl._LastWave-1 && _StageType == eStage_Type.Single_BossRoom);
	}

	private IEnumerator IEnum_WaveTrigger(int wave)
	{
		if (SingletonMono<TutorialManager>.Instance.IsIntroTutorial() && IsMiddleBossWave(wave))
		{
			BLUtils.PlayAnimationControl(99);
			BLUtils.PlayAnimationControl(5);
			BLUtils.PlayAnimationControl(8);
		}

		if (IsBossWave(wave))
		{
			SingletonMono<ResourceManager>.Instance.StartCoroutine(SingletonScene<StageBossCutSceneControl>.Instance.StartJoinBossCutScene(GetBossDirectingName(), IsWaveTriggerRight()));
			// Monsters are not placed until the cut scene stops playing.
			yield return new WaitWhile(() => { return SingletonScene<StageBossCutSceneControl>.Instance._isPlaying; });
		}

		// Scenario
		if (SingletonScene<ScenarioController>.Instance.IsUseScenario())
		{
			SingletonScene<ScenarioController>.Instance.PlayScenario_Game(NextWave, wave);
		}
		else
		{
			NextWave(wave);
		}
		yield return null;
	}

	public void NextWave(int wave)
	{
        List<Unit> monsters = _UnitManager._Monsters;
		// Current monsters are collected before new ones are placed, so only the old ones get
		// OnDeadNextWave.
		for (int i = monsters.Count - 1; i >= 0; i--)
		{
			_listOnDeadNextWave.Add(monsters[i]);			
		}
		int waveIdx = wave;
		Transform player;
		WaveData waveGroupData;
		do
		{
            _waveTriggerControl._CurrentWave = waveIdx;
		    player = _UnitManager._ControllablePlayer._Transform;
            _MonsterSpawner.PlaceMonsterWave(waveIdx, _blockControl, _waveTriggerControl.GetCurrentWaveGroupData(), player);
            AdjustCameraMinMax(_blockControl.GetBlocks(), _CameraDirecter);
			// Waves are placed together while the following wave has the Same condition. If wave 3
			// is Same and wave 4 is not, calling with 2 places waves 2 and 3 and updates the UI
			// for each.
			UpdateBattleWaveUI(waveIdx++);
			waveGroupData = _waveTriggerControl.GetNextWaveGroupData();
		}
		while (waveGroupData._condition == WaveCondition.Same);
		BattleModeEvent(eBattleEvent.wave_start);

		List<Unit> units = _listOnDeadNextWave;
		for (int i = units.Count - 1; i >= 0; i--)
		{
			units[i].OnDeadNextWave();
		}
		_listOnDeadNextWave.Clear();
	}

	/// <summary>
	///  blocks[0] and blocks[1] -> default blocks
	///  blocks[2...] and - Resigned block
	/// </summary>
	public virtual void AdjustCameraMinMax(GameObject[] blocks, CameraDirecter camera)
	{
		for (int i = 0; i < blocks.Length; i++)
		{
			// Each block is paired alternately with block 1 or block 0, and the camera bounds are
			// set whenever the block lies left of its partner; later pairs overwrite earlier ones.
			// With blocks at x 0 and 10, block 0 sets min 0 and max 10, while block 1 sets
			// nothing.
			int nextIdx = (i + 1) % 2;
			GameObject previousGo = blocks[i];
			GameObject nextGo = blocks[nextIdx];

			if (previousGo.transform.position.x < nextGo.transform.position.x)
			{
				camera.SetCameraMinPoint(previousGo.transform.position);
				camera.SetCameraMaxPoint(nextGo.transform.position);
			}
		}
	}

	protected WaveData GetNextWaveData()
	{
		return _waveTriggerControl.GetNextWaveGroupData();
	}

	protected virtual void StartNextWave(float delay = 0.0f)
	{
		// The next trigger runs through the spawner's DelayMethod after the given delay.
		_MonsterSpawner.DelayMethod(NextWaveTrigger, delay);
	}

	private DataForm.StageEnemy GetStageEnemyInfo(int stageIdx)
	{
		return GameData.GetTable<DataTable.StageEnemy>().GetData(stageIdx);
	}

	private bool IsWaveTriggerRight()
	{
		BLMobWaveTrigger trigger = _waveTriggerControl.GetNextWaveTrigger();
		if (null == trigger)
		{
			return false;
		}
		// True when the next trigger lies right of the controllable player; false when there is no
		// next trigger.
		return (_UnitManager._ControllablePlayer._Position.x < trigger.transform.position.x);
	}

	private void UpdateBattleWaveUI(int wave)
	{
		_UIInfo.UpdateWaveInfo(wave);
		_UIInfo.HideGoIndicator();
		// On the last wave the UI receives the stat rows of its non-wall monsters; monsters
		// without a stat row are left out.
		if (_waveTriggerControl.IsLastWave() == true)
		{
			var monList = new List<DataForm.BaseStats>();
			List<BLMobPlacer> placerList = _MonsterSpawner.GetWaveMonsterNotWall(wave);
			placerList.ForEach(obj =>
			{
				var stat = GameData.GetTable<DataTable.Stats>().GetData(obj._nameIdx);
				if (stat != null)
				{
					monList.Add(stat);
				}
			});
			_UIInfo.ShowLastWaveDirect(monList);
		}
	}

	private void NextWaveTrigger()
	{
		WaveTrigger(_waveTriggerControl._CurrentWave + 1);
	}

	public void SetGoIndicator()
	{
		_UIInfo.ShowGoIndicator(IsWaveTriggerRight());
	}

	public void HideGoIndicator()
	{
		_UIInfo.HideGoIndicator();
	}

	protected virtual eUnitDir GetWaveDir()
	{
		return eUnitDir.right;
	}

	protected virtual void OnMonsterDead()
	{
		if (CanStartNextWaveByMonLeft(GetNextWaveData()) == true)
		{
			StartNextWave();
		}
	}

	private bool CanStartNextWaveByMonLeft(WaveData waveData)
	{
		if (_waveStart == false)
		{
			return false;
		}

		if (waveData._condition != WaveCondition.Monleft)
		{
			return false;
		}

		int monLeft = _MonsterSpawner.GetLiveMonsterCountInWave();
		// The next wave starts once live monsters in the wave drop to the parameter. With a
		// parameter of 2, three left waits and two left starts.
		if (waveData._conditionParam < monLeft)
		{
			return false;
		}

		// Clearing the flag stops later deaths from starting the next wave again before
		// wave_start.
		_waveStart = false;
		return true;
	}

	public override void BattleModeEvent(eBattleEvent msg)
	{
		base.BattleModeEvent(msg);

		switch (msg)
		{
			case eBattleEvent.wave_start:
			{
				_waveStart = true;
			} 
			break;

			case eBattleEvent.wave_clear:
			{
				_waveStart = false;
			} 
			break;
		}
		// Every event is forwarded to the event manager and resets the AI wave direction of all
		// players. The direction is right unless a subclass overrides GetWaveDir.
		_eventManager.BattleModeEvent(msg);
		SetAIWaveDirPlayerAll(GetWaveDir());
	}

	public string GetBossDirectingName()
	{
		string resource = string.Empty;
		var unitInfoList = _MonsterSpawner._UnitCreator._UnitInfos;		
		// The last boss entry wins. The two gold knight names use the dark_knight1 resource
		// instead, and the result stays empty when there is no boss.
		foreach( UnitFactory.UnitCreator.UnitInfo info in unitInfoList )
		{
			if( info.unitType == eUnitType.boss )
			{
				if( info.unitStatus._unitName.Equals(eUnitName.gold_knight1) || info.unitStatus._unitName.Equals(eUnitName.golden_knight2) )
				{
					resource = GameData.GetTable<Stats>().GetData(eUnitName.dark_knight1)._MonsterState.resource;
				}
				else
				{
					resource = info.sprite;
				}
			}
		}
		return resource;
	}

	public override void InitClientAIPlayer(List<Unit> players)
	{
		foreach (Unit unit in players)
		{
			unit.SetupClientAI(UnitFactory.FSMCreator.Instance._NormalMode);
			// All players run the normal FSM. The controllable player gets the "Player" hit box
			// tag and the others get "AIPlayer".
			unit._HitBoxTag = _UnitManager.IsControllablePlayer(unit) ? "Player" : "AIPlayer";
		}
	}

	protected void SetAIWaveDirPlayerAll(eUnitDir dir)
	{
		List<Unit> players = _UnitManager._Players;
		foreach (Unit unit in players)
		{
			unit.SetAIWaveDir(dir);
		}
	}
}
