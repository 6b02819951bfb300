/*
 * Plays the stage's opening scenario, taken from the Begin_Scenario field of its main library
 * entry. The battle countdown is paused beforehand. Afterwards the countdown resumes, the captured
 * player gets control back and the camera returns to its start position.
 */
using UnityEngine;

public class ScenarioBegin : ScenarioBase
{
    public ScenarioBegin()
    {
    }
    
    protected override int GetScenarioIndex( int stageIndex )
    {
        DataForm.Scenario_Library_Main_List info = GetMainLibraryScenarioInfoByStage(stageIndex);
        // A stage with no main library entry yields 0, so no scenario plays.
        return (null != info) ? info.Begin_Scenario : 0;
    }

    protected override void DoStop()
    {
        if (_controllablePlayer)
        {
            SingletonScene<BattleManager>.Instance.SetControlablePlayer(_controllablePlayer, true);
        }

        UIBattleInfoPve UiBattleInfoPve = BattleManager.GetUIBattleInfo_Pve();
        UiBattleInfoPve._timeCountDown.ResumeTime();

        SingletonScene<BattleManager>.Instance._CameraDirecter.SetStartCamera();
    }

    protected override void DoPrePlay()
    {
        UIBattleInfoPve UiBattleInfoPve = BattleManager.GetUIBattleInfo_Pve();
        UiBattleInfoPve._timeCountDown.PauseTime();
    }
}
