/*
 * Daily dungeon variant of the battle result: per stage type it shows the matching panel, fills
 * the grid from the daily dungeon drops, and replaces the after-battle step with Destroyer gold
 * animations. DoBeforeInfoSet creates the gold counter that the later Destroyer step reuses, so it
 * has to run first. The replay and stage-select buttons go back to daily dungeon flows.
 */
using EventSystem;
using DataForm;
using PacketModel;
using UIDataModel;
using DataTable;
using Network;
using QueryForm;

public class UIPopDailyDungeonResult : UIPopBattleResult
{
    #region Variable
    public UnityEngine.GameObject _towerOfMarch;
    public UnityEngine.GameObject _deathRoom;
    public UnityEngine.GameObject _destroyer;

    public DeathroomIngameKillInfo _deathRoomKillInfo;

    public UILabel _destroyerWave;
    public UILabel _destryerCritical;
    public UILabel _destroyerCombo;
    public UILabel _destroyerGold;
    public UIDestroyerAddGold _detroyerAddGold;

    UITweenScore _tweenScoreDestroyerGold;
    #endregion
    #region System Function
    /// <summary>
    /// Only Destruction also fills the team icons through the base step; DeathRoom and Destroyer
    /// set hero info only, and any other stage type shows nothing here.
    /// </summary>
    protected override void DoBeforeInfoSet()
    {
        if(_stageInfo == null)
        {
            return;
        }
        switch(_stageInfo.Stage_Type_Idx)
        {
            case eStage_Type.Daily_Destruction:
                SetTowerOfMarch();
                base.DoBeforeInfoSet();
                break;

            case eStage_Type.Daily_DeathRoom:
                SetDeathRoom();
                SetBeforeHeroInfo();
                break;

            case eStage_Type.Daily_Destroyer:
                SetDestroyer();
                SetBeforeHeroInfo();
                break;


        }
    }

    void SetTowerOfMarch()
    {
        SetMode(eStage_Type.Daily_Destruction);
    }
    void SetDeathRoom()
    {
        SetMode(eStage_Type.Daily_DeathRoom);
        _deathRoomKillInfo.SetDeathRoomKillInfoResult();
        _deathRoomKillInfo.SetCurrentKillInfo(GameData._battleResultData._monsterKillCount);
    }
    void SetDestroyer()
    {
        SetMode(eStage_Type.Daily_Destroyer);
        _destroyerWave.text = GameData._battleResultData._monsterKillCount.ToString();

        // The gold counter is cached here and reused by DestroyerCriticalEffectEnd, so
        // SetDestroyer must run before the after-battle step.
        _tweenScoreDestroyerGold = _destroyerGold.GetComponent<UITweenScore>();
        _tweenScoreDestroyerGold.Init();
        _tweenScoreDestroyerGold.StartCounter(GameData._battleResultData._dailyDestroyerDefaultGold);
    }
    void SetMode(eStage_Type type)
    {
        _towerOfMarch.SetActive(type == eStage_Type.Daily_Destruction);
        _deathRoom.SetActive(type == eStage_Type.Daily_DeathRoom);
        _destroyer.SetActive(type == eStage_Type.Daily_Destroyer);
    }

    /// <summary>
    /// Replaces the base hero and team experience update for every stage type; only Destroyer
    /// animates anything.
    /// </summary>
    protected override void SetAfterTeamInfo()
    {
        switch (_stageInfo.Stage_Type_Idx)
        {
            case eStage_Type.Daily_Destruction:
                break;

            case eStage_Type.Daily_DeathRoom:
                break;

            case eStage_Type.Daily_Destroyer:

                AtterDestroyerTeamInfo();
                break;


        }
    }

    void AtterDestroyerTeamInfo()
    {
        // Counts the critical total up, then on finish hands over to the gold counter.
        UITweenScore tweenScore = _destryerCritical.GetComponent<UITweenScore>();
        tweenScore.Init();
        tweenScore._to = GameData._battleResultData._criticalCount;
        tweenScore.PlayForward();
        tweenScore.SetOnFinished(DestroyerCriticalEffectEnd);
    }
    private void DestroyerCriticalEffectEnd()
    {
        // The counter runs to the server's total gold, while the popup label shows only critical
        // plus last-damage gold, e.g. 300 + 200 gives "+500".
        int totalGold = QueryData._DailyDungeon.GetDestroyerGold().Gold;

        int addGold = GameData._battleResultData._dailyDestroyerCriticalGold + GameData._battleResultData._dailyDestroyerLastDameageGold;
        _tweenScoreDestroyerGold.StartCounter(totalGold);

        _detroyerAddGold.SetLabel(string.Format("+{0}",BLUtils.SetCommaString(addGold)));
        _detroyerAddGold.Play();
    }



    private void DestroyerComboEffectEnd()
    {
        _tweenScoreDestroyerGold.StartCounter(0);
        _detroyerAddGold.SetLabel(string.Format("+25% 2,500"));
        _detroyerAddGold.Play();
    }
    public override void BtnGo_ReplayThisStage()
    {
        DataForm.StageInfo stage = GameData.GetTable<DataTable.StageInfo>().GetData(_stageIdx);

        // Replays without a server start request, going straight to the scene change.
        MoveScene(stage.Battle_Mode_Type_Idx);
    }

    public override void BtnGo_StageSelect()
    {
        DataForm.StageInfo stage = GameData.GetTable<DataTable.StageInfo>().GetData(_stageIdx);
        if(stage.Stage_Type_Idx == eStage_Type.Daily_Destruction)
        {
            // Destruction reopens the tower stage list and other daily stages reopen the daily
            // dungeon menu, each after its server call returns.
            ServerControl._RealServer.DailyDungeon_TowerOfMarchList(result =>
            {
                UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeonTowerOfMarchStageSelect);
            });
        }
        else
        {
            ServerControl._RealServer.DailyDungeonInfo(result =>
            {
                UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeon);
            });
        }
    }

    protected override void CreatGrid()
    {
        foreach (PacketModel.DropItem itemInfo in QueryData._DailyDungeon._itemInfo)
        {

            UnityEngine.GameObject ui_Object = BLUtils.CopyGameObjectWithParent(_itemUiObjectPrefabs, _attachItemAnchor);
            UIDataModel.UIItemObject uiIemObject = ui_Object.GetComponent<UIDataModel.UIItemObject>();
            DataForm.ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(itemInfo.item_index);

            uiIemObject.SetDataBattleResult(GetBattleModeType(), _camera, itemHeader, itemInfo.item_count, true);
        }

        _grid.Reposition();
    }


    /// <summary>
    /// Maps the stage type to the battle mode used by the item icons; an unmatched type falls back
    /// to the tower mode.
    /// </summary>
    public override eBattleModeType GetBattleModeType()
    {
        switch (_stageInfo.Stage_Type_Idx)
        {
            case eStage_Type.Daily_Destruction:
                return eBattleModeType.Daily_Dungeon_Tower_Main;

            case eStage_Type.Daily_DeathRoom:
                return eBattleModeType.Daily_Dungeon_DeathRoom;

            case eStage_Type.Daily_Destroyer:
                return eBattleModeType.Daily_Dungeon_Destroyer;
        }
        return eBattleModeType.Daily_Dungeon_Tower_Main;
    }
    #endregion

}
