/*
 * Scenario player for the end of a battle: it takes the end scenario index from the stage's main
 * library row, or 0 when there is none, and after playing passes the stored battle result to the
 * finish callback.
 */
using UnityEngine;
using DataTable;
using Scenario;
using DataForm;

public class ScenarioEnd : ScenarioBase
{
	private System.Action<eBattleResult> _actFinish = (eBattleResult x) => { };
	public eBattleResult _eResult;

	public ScenarioEnd(System.Action<eBattleResult> actFinish, eBattleResult eResult)
	{
		Init(actFinish, eResult);
	}

	public void Init(System.Action<eBattleResult> actFinish, eBattleResult eResult)
	{
		_actFinish = actFinish;
		_eResult = eResult;
	}

	protected override int GetScenarioIndex(int stageIndex)
	{
		DataForm.Scenario_Library_Main_List info = GetMainLibraryScenarioInfoByStage(stageIndex);
		return (info != null) ? info.End_Scenario : 0;
	}

	protected override void Finish()
	{
		base.Finish();
		_actFinish(_eResult);
	}
}
