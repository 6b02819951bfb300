/*
 * Sets up a battle stage. On awake it picks the stage map, using the tutorial map when the
 * tutorial checks pass, and resolves stage data from the stage table or, for the PvP arena map
 * index, from PvP tables. It then sets HUD animations, loads the map, initializes BattleManager
 * and preloads hero resources. When loading finishes, a coroutine waits for any opening scenario
 * to end, starts the battle mode, HUD, BGM, camera and AI, then waits for BattleManager to report
 * readiness before finishing the start. _stageIndex and _stageType are set in Load and read during
 * start, so Load must run before DoLoadFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleScene :
	GameScene
{
	/// <summary>
	/// Set in Load and passed to SetBattleStart when the game begins.
	/// </summary>
	protected int _stageIndex;
	/// <summary>
	/// Set in Load from the stage data; PVE_ScenarioCheck uses it to decide whether the start waits
	/// for a scenario.
	/// </summary>
	protected eStage_Type _stageType;
	/// <summary>
	/// Single reused object filled by GetStageInfoPvpArena; each PvP arena load overwrites its
	/// fields instead of creating a new one.
	/// </summary>
	private DataForm.StageInfo _stageInfoPvpArena = new DataForm.StageInfo();

	protected override void OnAwake()
	{
		// The tutorial map is used only when all three tutorial checks pass; otherwise Load keeps
		// the stage table's map resource.
		if (TutorialManager.Instance.CheckTutorial(eBattleModeType.Story_Normal, GameData._currentStageIdx)
			&& TutorialManager.Instance.IsRealInGameTutorial(TutorialManager.Instance.tutorialBase)
			&& TutorialManager.Instance.IsRealInGameTutorial_Exception(TutorialManager.Instance.tutorialBase))
		{
			Load(GameData._currentStageIdx, GameData._heroInfoList, TutorialManager.Instance.GetTutorialMapName(GameData._currentStageIdx));
		}	
		else
		{
			Load(GameData._currentStageIdx, GameData._heroInfoList);
		}		

		// Resets the hero-dungeon flag on every battle scene awake.
		UnitAINC._IsHeroDungeon = false;
	}

	protected override void InitScenarioFlag()
	{
		BattleManager.Instance.OpenScenarioFlag();
	}

	private void Load(int stageIdx, List<QueryForm.HeroInfoData> heroInfoList, string assetName = "")
	{
		DataForm.StageInfo stageInfo = GetStageInfo(stageIdx);

		_stageIndex = stageIdx;
		_stageType = stageInfo.Stage_Type_Idx;
		
		// hud control
		if(TutorialManager.Instance.IsRealInGameTutorial(TutorialManager.Instance.tutorialBase))
		{
			BLUtils.PlayAnimationControl(99);
		}
		else if(TutorialManager.Instance.IsFakeInGameTutorial() && TutorialManager.Instance.IsAutoOnTutorial() == false)
		{
			BLUtils.PlayAnimationControl(99);
			BLUtils.PlayAnimationControl(6);
			BLUtils.PlayAnimationControl(9);
		}
		else if(TutorialManager.Instance.IsSurvival()
				|| TutorialManager.Instance.IsDailyDungeon()
				|| TutorialManager.Instance.IsEliteDungeon()
				|| TutorialManager.Instance.IsAutoOnTutorial()
				|| (TutorialManager.Instance.IsPlaying() && TutorialManager.Instance.IsHeroDungeon(TutorialManager.Instance.tutorialBase)))
		{
			BLUtils.PlayAnimationControl(7);	
		}
		
		// An empty or null assetName, as on the non-tutorial path, keeps the stage table's map
		// resource.
		var mapAssetName = string.IsNullOrEmpty(assetName) ? stageInfo.Stage_Map_Resource_Num : assetName;
		var map = LoadMap(stageInfo.MapBundleName, mapAssetName, stageInfo.BGBundleName, stageInfo.BGResource);

		BattleManager.Instance.Init(GameData._leaderHeroIdx, GameData._heroInfoList, _stageType, _stageIndex, map);

		LoadResources(heroInfoList);
	}

	public DataForm.StageInfo _StageInfoPvpArena
	{
		get { return _stageInfoPvpArena; }
	}

	private DataForm.StageInfo GetStageInfo(int stageIdx)
	{
		// Only the PvP arena map index reads PvP tables; every other index is looked up in the
		// stage table.
		if (stageIdx != UIPopPvpArenaLobby.pvpArenaMapIdx)
			return GameData.GetTable<DataTable.StageInfo>().GetData(stageIdx);
		else
			return GetStageInfoPvpArena(stageIdx);
	}

	private DataForm.StageInfo GetStageInfoPvpArena(int stageIdx)
	{
		DataTable.Pvp_MapInfo pvp_mapInfoTable = GameData.GetTable<DataTable.Pvp_MapInfo>();
		Model.Pvp_MapInfo mapInfoTable_pvp = pvp_mapInfoTable.GetData(stageIdx);

		DataTable.PvpBestHeroMatchRule pvp_bestHeroInfoTable = GameData.GetTable<DataTable.PvpBestHeroMatchRule>();

		// Fields are written into the shared cached object, so the returned reference and
		// _StageInfoPvpArena are the same instance.
		DataForm.StageInfo stageInfo = _stageInfoPvpArena;

		stageInfo.BGBundleName = mapInfoTable_pvp.Bg_Bundle_Name;
		stageInfo.BGResource = mapInfoTable_pvp.BG_Resource;
		stageInfo.MapBundleName = mapInfoTable_pvp.Map_Bundle_Name;
		stageInfo.Stage_Map_Resource_Num = mapInfoTable_pvp.Map_Resource;
		stageInfo.Stage_Type_Idx = eStage_Type.NSPVP_BestHero;
		stageInfo.Stage_Idx = mapInfoTable_pvp.Map_Index;

		// Battle length comes from the best-hero match rule table's Battle_Play_Time entry, not
		// from the map row.
		stageInfo.Stage_Time = pvp_bestHeroInfoTable.GetValue("Battle_Play_Time");

		return stageInfo;
	}

	protected void LoadResources(List<QueryForm.HeroInfoData> heroInfoList)
	{
		foreach (var info in heroInfoList)
		{
			ResourceManager.LoadPlayerResources((eUnitName)info._heroInfo.hero_seq);
		}
	}

	protected override void DoLoadFinish()
	{
		// The flag is raised first, then the start coroutine polls for the scenario to finish.
		BattleManager.Instance._IsReadyPlayScenario = true;
		StartCoroutine(Coroutine_StartGame());
	}

	private IEnumerator Coroutine_StartGame()
	{
		if (ScenarioController.Instance.IsUseScenario())
		{
			// IsUseScenario always returns true, so this check always runs; for stage types other
			// than the single-player ones it passes on the first frame.
			while (false == PVE_ScenarioCheck())
			{
				yield return null;
			}
		}

		// Set for every stage type, so types that skipped the wait also read as scenario-ended.
		BattleManager.Instance._IsScenarioEnd = true;

		StartGameBegin();

		// StartGameEnd runs only after BattleManager reports readiness, checked once per frame.
		while (false == BattleManager.IsReadyToBattle())
		{
			yield return null;
		}

		StartGameEnd();
		yield return null;
	}

	private bool PVE_ScenarioCheck()
	{
		// For these five single-player stage types, the start waits until BattleManager's
		// scenario-end flag turns true; any other type returns true at once.
		if (_stageType == eStage_Type.Single_Destruction
			|| _stageType == eStage_Type.Single_Survive
			|| _stageType == eStage_Type.Single_Escort
			|| _stageType == eStage_Type.Single_BossRoom
			|| _stageType == eStage_Type.Single_HeroDungeon)
		{
			return BattleManager.Instance._IsScenarioEnd;
		}

		return true;
	}	

	private void StartGameBegin()
	{
		BattleManager.GetBattleMode().StartGameBegin();		
		UIManager._Instance.SetupBattleMode();
		BattleManager.Instance.PlayBgmStage(true);
		BattleManager.Instance.SetDeadCallbackOfPlayers();
		BattleManager.Instance.SetBattleStart(_stageIndex);
		CameraLateUpdatStart();
		SetAIStartMode();		
	}

	private void StartGameEnd()
	{
		BattleManager.GetBattleMode().StartGameEnd();
	}

	/// <summary>
	/// Virtual hook; by default, players that are not controllable follow.
	/// </summary>
	protected virtual void SetAIStartMode()
	{
		SetPlayerAIMode(eAINonBattle.playerFollow);
	}

	protected void SetPlayerAIMode(eAINonBattle mode)
	{
		foreach (var player in UnitManager.Instance._Players)
		{
			// Controllable players are skipped; only the others get the mode and RunAI(false).
			if (UnitManager.Instance.IsControllablePlayer(player._EntityID) == false)
			{
				player.SetAIStartMode(mode);
				player.RunAI(false);
			}
		}
	}

	private void CameraLateUpdatStop()
	{
		SingletonScene<CameraDirecter>.Instance._IsLateUpdate = false;
	}

	private void CameraLateUpdatStart()
	{
		SingletonScene<CameraDirecter>.Instance._IsLateUpdate = true;
	}

	/// <summary>
	/// 카메라의 움직임이 구동되고 나서 첫 진입직후 주인공 주시 시간.
	/// </summary>
	private void SetCameraStartDelay()
	{
		SingletonScene<CameraDirecter>.Instance._StartGap = 0;
		SingletonScene<CameraDirecter>.Instance.SetLerpZeroPoint();
	}
}
