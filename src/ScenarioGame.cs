/*
 * Scenario player for a mid-battle wave: it plays only when the stage's main library row names the
 * current wave. While playing it pauses input, auto-play and the timer, restores them on stop, and
 * reports the wave to the finish callback.
 */
using UnityEngine;
using DataForm;
using DataTable;

public class ScenarioGame : ScenarioBase
{
	private System.Action<int> _actFinish = (int x) => { };
	public int _wave;

	public ScenarioGame(System.Action<int> actFinish, int wave)
	{
		Init(actFinish, wave);
	}

	public void Init(System.Action<int> actFinish, int wave)
	{
		_actFinish = actFinish;
		_wave = wave;
	}

	protected override int GetScenarioIndex(int stageIndex)
	{
		DataForm.Scenario_Library_Main_List info = GetMainLibraryScenarioInfoByStage(stageIndex);
		return (info != null) ? info.Game_Scenario : 0;
	}

	protected override bool CheckCanPlay()
	{
		if( false == base.CheckCanPlay() )
		{
			return false;
		}

		var curIdx = GetCurrentStage();
		var _currInfo = GetMainLibraryScenarioInfoByStage(curIdx);

		// A wave mismatch, for example table wave 2 while _wave is 1, stops the player and refuses
		// to play.
		if(_currInfo.Game_Scenario_Wave != _wave)
		{
			DoStop();
			return false;
		}

		return true;
	}

	protected override void DoPrePlay()
	{
		var uibattle = BattleManager.GetUIBattleInfo_Pve();
		uibattle.SetAutoPlay(false);
		InputManager.Instance.Lock();
		InputManager.Instance.ReleaseDirection();
		InputManager.Instance.ReleaseMove();
		uibattle._timeCountDown.PauseTime();
	}

	protected override void DoStop()
	{
		var uibattle = BattleManager.GetUIBattleInfo_Pve();
		// The auto-play state is read before the controllable player and AI are restored, then
		// applied again.
		var isAuto = uibattle._isAutoPlay;

		if( _controllablePlayer )
		{
			SingletonScene<BattleManager>.Instance.SetControlablePlayer(_controllablePlayer, true);
		}
		SingletonScene<UnitManager>.Instance.SetupAI();

		uibattle.SetAutoPlay(isAuto);
		InputManager.Instance.UnLock();
		uibattle._timeCountDown.ResumeTime();

		SingletonScene<BattleManager>.Instance.PlayBgmStage(false);
	}

	protected override void Finish()
	{
		base.Finish();
		_actFinish(_wave);
	}
}
