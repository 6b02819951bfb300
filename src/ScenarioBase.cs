/*
 * Plays a stage's scenario during a battle, then puts the battle back afterwards. Play checks
 * whether the scenario should run. If it should, it hides the HUD, battle controls, units and
 * stage map, and loads the scenario scene with Stop as the finish callback. Stop restores
 * everything in reverse, unloads the scenario scene, and calls Finish to set BattleManager's end
 * and playing flags. Subclasses choose the scenario through GetScenarioIndex and add work through
 * DoPrePlay and DoStop. The base GetScenarioIndex returns 0, which means no scenario.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class ScenarioBase
{
    /// <summary>
    /// Far-off position that the info panel is parked at while a scenario plays; Stop moves it back
    /// to _uiInfoPos.
    /// </summary>
    static public Vector3 _uiInfoPosTemp = new Vector3(10000f, 10000f, 10000f);
    protected  Unit         _controllablePlayer = null;

    private Vector3         _uiInfoPos          = Vector3.zero;
    /// <summary>
    /// Whatever HideHud returned, kept so Stop can pass it back to ResumeHud.
    /// </summary>
    private Vector3         _vecHudPos          = new Vector3();

    public ScenarioBase()
    {
    }

    /// <summary>
    /// _IsScenarioEnd is cleared first. When no scenario should play, Finish sets it back to true
    /// straight away, without hiding or restoring anything.
    /// </summary>
    public void Play()
    {
        SingletonScene<BattleManager>.Instance._IsScenarioEnd = false;
        if (CheckCanPlay())
        {
            Play(GetScenarioIndex());
        }
        else
        {
            Finish();
        }
    }

    private void Play(int scenarioIndex)
    {
        DoPrePlay();

        // Captured before the scenario starts so subclasses can give control back to this unit in
        // DoStop.
        _controllablePlayer = SingletonScene<UnitManager>.Instance.GetControllablePlayer();

        UIBattleInfoPve  UIInGamePvePreping = BattleManager.GetUIBattleInfo_Pve();

        _vecHudPos          = UIInGamePvePreping.HideHud();
        _uiInfoPos          = UIInGamePvePreping._baseOffset.transform.position;
        UIInGamePvePreping._baseOffset.transform.position = _uiInfoPosTemp;
        UIInGamePvePreping.HidePlayerAIIndicator();
        SingletonScene<CameraDirecter>.Instance.SetCameraDefaultPoint();


        if (SingletonScene<BattleManager>.Instance._UIBattleControl)
        {
            if (SingletonScene<BattleManager>.Instance._UIBattleControl.gameObject)
            {
                BLUtils.SetGameObjectActive(SingletonScene<BattleManager>.Instance._UIBattleControl.gameObject, false);
            }
        }

        SingletonScene<UnitManager>.Instance.SetActiveAllUnits(false);
        SetActiveBattleModeMap(false);

        Queue<int> scenarioIndexQueue = new Queue<int>();
        scenarioIndexQueue.Enqueue(scenarioIndex);

        ScenarioScene.eFrom scenarioFrom = ScenarioScene.eFrom.PVEBattle;
        BattleMode currentBattleMode = BattleManager.GetBattleMode();

        // The HUD, units and map are already hidden at this point, so Stop is called to restore
        // them and finish.
        if (null == currentBattleMode)
        {
            Stop();
            return;
        }

        switch (currentBattleMode._StageType)
        {
            case eStage_Type.Single_HeroDungeon:
                scenarioFrom =  ScenarioScene.eFrom.heroDungeon;
                break;
        }

        // Stop is the callback that ScenarioScene receives. When it runs, the battle is restored
        // and Finish is called.
        ScenarioScene.StartScenario(scenarioIndexQueue, scenarioFrom, this.Stop);
        SingletonScene<BattleManager>.Instance._IsScenarioPlaying = true;
    }

    private void SetActiveBattleModeMap(bool bActive)
    {
        BattleMode currentBattleMode = BattleManager.GetBattleMode();
        if (null != currentBattleMode)
        {
            GameObject battleModeStage = currentBattleMode._StageObj;
            if (battleModeStage)
            {
                battleModeStage.SetActive(bActive);
            }
        }
    }

    protected virtual void DoPrePlay()
    { 
    }

    /// <summary>
    /// A scenario plays only when the stage has a non-zero scenario index and the stage's main
    /// library scenario is not yet cleared. For example, a stage whose main scenario is already
    /// cleared returns false, and Play goes straight to Finish.
    /// </summary>
    protected virtual bool CheckCanPlay()
    {
        int stageIndex = GetCurrentStage();

        if (false == IsHaveScenario(stageIndex))
            return false;

        // 현재 시나리오 인덱스가 0이 아닌경우..
        int mainLibraryIndex = GetMainLibraryIndex(stageIndex);

        if (true == IsClearScenario(mainLibraryIndex))
            return false;

        return true;
    }

    /// <summary>
    /// Order is UI, battle controls, scene unload, map, units, then DoStop and Finish. The unload
    /// is skipped when the Scenario scene is not loaded.
    /// </summary>
    protected void Stop()
    {
        UIBattleInfoPve UIInGamePvePreping = BattleManager.GetUIBattleInfo_Pve();

        UIInGamePvePreping.ResumeHud(_vecHudPos);
        UIInGamePvePreping._baseOffset.transform.position = _uiInfoPos;
        UIInGamePvePreping.ShowPlayerAIIndicator();

        if (SingletonScene<BattleManager>.Instance._UIBattleControl)
        {
            if (SingletonScene<BattleManager>.Instance._UIBattleControl.gameObject)
            {
                BLUtils.SetGameObjectActive(SingletonScene<BattleManager>.Instance._UIBattleControl.gameObject, true);
            }
        }

        if (SceneManager.GetSceneByName(eBLSceneName.Scenario.ToString()).isLoaded)
        {
            SceneManager.UnloadSceneAsync(eBLSceneName.Scenario.ToString());
        }

        SetActiveBattleModeMap(true);
        SingletonScene<UnitManager>.Instance.SetActiveAllUnits(true);

        DoStop();
        Finish();
    }

    protected virtual void DoStop()
    {
    }    

    protected virtual void Finish()
    {
        SingletonScene<BattleManager>.Instance._IsScenarioEnd       = true;
        SingletonScene<BattleManager>.Instance._IsScenarioPlaying   = false;
    }

    protected int GetCurrentStage()
    {
        return GameData._currentStageIdx;
    }

    protected bool IsHaveScenario(int stageIndex)
    {
        return (0 != GetScenarioIndex(stageIndex));
    }

    /// <summary>
    /// Returning 0 makes IsHaveScenario false, so only subclasses that override this can ever play
    /// anything.
    /// </summary>
    protected virtual int GetScenarioIndex(int stageIndex)
    {
        return 0;
    }

    protected int GetScenarioIndex()
    {
        return GetScenarioIndex(GetCurrentStage());   
    }

    protected bool IsClearScenario(int libraryIndex)
    {
        return QueryData._ScenarioInfo.IsClearScenario(libraryIndex, (int)ePlayMode.Local);    // 시나리오 플레이에서는.. 로컬 모드만 제어함..
    }

    protected int GetMainLibraryIndex(int stageIndex)
    {
        DataForm.StageInfo info = GetStatgeInfo(stageIndex);

        // 메인 시나리오 인덱스..
        return info.MainScenario_Idx; 
    }

    protected int GetSubLibraryIndex(int stageIndex)
    {
        DataForm.StageInfo info = GetStatgeInfo(stageIndex);

        // 서브 시나리오 인덱스..
        return info.SubScenario_Idx;       
    }

    protected DataForm.Scenario_Library_Main_List GetMainLibraryScenarioInfoByStage(int stageIndex)
    {
        int mainScenarioIndex = GetMainLibraryIndex(stageIndex);

        return GetMainLibraryScenarioInfo(mainScenarioIndex);
    }

    protected DataForm.StageInfo GetStatgeInfo(int stageIdx)
    {
        return GameData.GetTable<DataTable.StageInfo>().GetData(stageIdx);
    }

    // 메인 시나리오 테이블에서 정보 획득
    protected DataForm.Scenario_Library_Main_List GetMainLibraryScenarioInfo(int mainScenarioIdx)
    {
        return GameData.GetTable<DataTable.Scenario_Library_Main_List>().GetData(mainScenarioIdx);
    }
    // 서브 시나리오에 대한 정보 획득
    protected DataForm.Scenario_Library_Sub_List GetScenarioSubList(int subScenarioIdx)
    {
        return GameData.GetTable<DataTable.Scenario_Library_Sub_List>().GetData(subScenarioIdx);
    }
}
