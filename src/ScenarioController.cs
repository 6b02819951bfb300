/*
 * Scene singleton that plays battle scenarios of three kinds, begin, in-game wave and end, by
 * building or reusing one ScenarioBase player per kind and remembering the last kind played.
 * Before playing, the end kind clears battle units and hides the HUD. It also answers notification
 * queries by scanning the main and sub scenario library tables, keeping hero-dungeon scenarios
 * apart from the rest and skipping the intro tutorial entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Scenario;
using DataTable;
using DataForm;

public class ScenarioController :
	SingletonScene<ScenarioController>
{
	/// <summary>
	/// Created lazily by CreateCamera on first call and reused afterwards.
	/// </summary>
	private CameraDirecter _camdir;
	/// <summary>
	/// Last type passed to PlayScenario; IsUseScenarioCover compares it with Begin.
	/// </summary>
	private eScenarioPlayType _currentScenarioType;

	/// <summary>
	/// Holds one player per play type, filled on first use by CreateScenarioPlayer.
	/// </summary>
	private Dictionary<eScenarioPlayType, ScenarioBase> _players =
		new Dictionary<eScenarioPlayType, ScenarioBase>();

	public CameraDirecter CreateCamera()
	{
		if (null == _camdir)
		{
			_camdir = CameraDirecter.Create();
		}
		return _camdir;
	}


	#region play scenario [....]
	public void PlayScenario_Begin()
	{

		var info = new stScenarioPlayInfo();
		info.type = eScenarioPlayType.Begin;
		PlayScenario(info);
	}
	public void PlayScenario_End(System.Action<eBattleResult> actFinish, eBattleResult eResult)
	{
		var info = new stScenarioPlayInfo();
		info.type = eScenarioPlayType.End;
		info.actFinishEnd = actFinish;
		info.eResult = eResult;
		PlayScenario(info);
	}
	public void PlayScenario_Game(System.Action<int> actFinish, int wave)
	{
		var info = new stScenarioPlayInfo();
		info.type = eScenarioPlayType.Game;
		info.actFinishGame = actFinish;
		info.wave = wave;
		PlayScenario(info);
	}

	#endregion play scenario [....]

	public void PlayScenario(stScenarioPlayInfo info)
	{
		// End scenarios clear battle units and hide the weather and HUD before playing; the UI
		// step is skipped when no battle info exists.
		if (info.type == eScenarioPlayType.End)
		{
			SingletonScene<UnitManager>.Instance.ClearWhatOneHasInBattle();

			UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
			if (null != battleInfo)
			{
				battleInfo.HideWeather();
				battleInfo.SetActiveHud(false);
			}
		}

		var player = CreateScenarioPlayer(info);
		player.Play();

		_currentScenarioType = info.type;
	}
	private ScenarioBase CreateScenarioPlayer(stScenarioPlayInfo info)
	{
		var type = info.type;
		ScenarioBase player = null;

		// A cached player is reused: Game and End are reinitialized with the new callback and wave
		// or result, while Begin is replayed as it is.
		if (_players.TryGetValue(type, out player))
		{
			switch (type)
			{
				case eScenarioPlayType.Game:
					(player as ScenarioGame).Init(info.actFinishGame, info.wave);
					break;
				case eScenarioPlayType.End:
					(player as ScenarioEnd).Init(info.actFinishEnd, info.eResult);
					break;
			}
		}
		else
		{
			switch (type)
			{
				case eScenarioPlayType.Begin:
					player = new ScenarioBegin();
					break;
				case eScenarioPlayType.Game:
					player = new ScenarioGame(info.actFinishGame, info.wave);
					break;
				case eScenarioPlayType.End:
					player = new ScenarioEnd(info.actFinishEnd, info.eResult);
					break;
			}
			_players.Add(info.type, player);
		}

		return player;
	}

	public bool IsNoti(eScenarioType eType, int curTabIdx)
	{
		if (eType == eScenarioType.main)
		{
			var mainDic = GameData.GetTable<DataTable.Scenario_Library_Main_List>().GetDic();
			if (null != mainDic)
			{
				foreach (var pair in mainDic)
				{
					// An entry is skipped if it is the intro tutorial, belongs to an area other
					// than curTabIdx, or is a hero-dungeon scenario; the first remaining entry
					// flagged IsNoti returns true.
					if (pair.Value.Idx == TutorialManager.Instance._introTutorial)
					{
						continue;
					}
					if (curTabIdx != DataForm.Scenario_List.GetAreaIdx(pair.Value.Require_Stage))
					{
						continue;
					}
					if (DataForm.Scenario_List.IsHeroDungeonScenario(pair.Value.Idx))
					{
						continue;
					}
					if (pair.Value.IsNoti)
					{
						return true;
					}
				}
			}
		}
		else if (eType == eScenarioType.sub)
		{
			// In the sub category, tab 1 checks the sub list and any other tab checks hero-dungeon
			// scenarios from the main table.
			if (curTabIdx == 1)
			{
				return IsSubListNoti();
			}

			return IsHeroDungeonNoti();
		}

		return false;
	}

	public bool IsNoti(eScenarioType eType)
	{
		if (eType == eScenarioType.main)
		{
			var mainDic = GameData.GetTable<DataTable.Scenario_Library_Main_List>().GetDic();
			if (null != mainDic)
			{
				foreach (var pair in mainDic)
				{
					if (pair.Value.Idx == TutorialManager.Instance._introTutorial)
					{
						continue;
					}
					if (DataForm.Scenario_List.IsHeroDungeonScenario(pair.Value.Idx))
					{
						continue;
					}
					if (pair.Value.IsNoti)
					{
						return true;
					}
				}
			}
		}
		else if (eType == eScenarioType.sub)
		{
			// Without a tab, sub covers both the sub list and hero-dungeon scenarios.
			if (IsSubListNoti())
			{
				return true;
			}

			return IsHeroDungeonNoti();
		}

		return false;
	}

	public bool IsNoti()
	{
		// Goes through the singleton instance rather than this, combining the main and sub checks.
		return SingletonScene<ScenarioController>.Instance.IsNoti(eScenarioType.main)
			|| SingletonScene<ScenarioController>.Instance.IsNoti(eScenarioType.sub);
	}

	private bool IsSubListNoti()
	{
		var subDic = GameData.GetTable<DataTable.Scenario_Library_Sub_List>().GetDic();
		if (null != subDic)
		{
			foreach (var pair in subDic)
			{
				if (pair.Value.IsNoti)
				{
					return true;
				}
			}
		}

		return false;
	}

	private bool IsHeroDungeonNoti()
	{
		var mainDic = GameData.GetTable<DataTable.Scenario_Library_Main_List>().GetDic();
		if (null != mainDic)
		{
			foreach (var pair in mainDic)
			{
				// Only hero-dungeon entries of the main table count here.
				if (false == DataForm.Scenario_List.IsHeroDungeonScenario(pair.Value.Idx))
				{
					continue;
				}
				if (pair.Value.IsNoti)
				{
					return true;
				}
			}
		}

		return false;
	}


	public bool IsUseScenario()
	{

		// Returns true for every call, so BattleScene always runs its scenario check.
		return true;
	}

	public bool IsUseScenarioCover()
	{

		return _currentScenarioType == eScenarioPlayType.Begin;
	}
}
