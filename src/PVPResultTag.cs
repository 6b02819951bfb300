/*
 * Builds the tag match result screen. After the shared setup it shows illustrations for everyone
 * on the player's team and a win or lose banner judged against the player's own team. Confirming
 * only triggers the arena main shortcut, without loading a scene here.
 */
using UnityEngine;
using DataTable;
using System.Collections.Generic;

public class PVPResultTag : PVPResultBase
{
    PVPResultUIModelTag _UIModel;

    public override void Setup(PVP.ResultData result)
    {
        _UIModel = UnityEngine.Object.FindObjectOfType<PVPResultUIModelTag>();
        _UIModel.Setup(this);

        SetUIBaseMode(_UIModel);
        base.Setup(result);

        SetWinLose(result);
    }

    protected override void SetHeroIllust(PVP.ResultData result)
    {
        List<PVP.ScoreData> meDataList = GetMineScoreDataList();

        if (meDataList == null)
        {
            return;
        }

        // Fills sprites in scoreData order, so the model needs one illustration sprite per team
        // member.
        for (int i = 0; i < meDataList.Count; ++i)
        {
            BLUtils.SetHeroIllustSprite(_baseModel._sprPlayerIllustList[i], meDataList[i].statusInfo._unitName);
        }
    }

    List<PVP.ScoreData> GetMineScoreDataList()
    {
        PVP.ScoreData mine = GetMineScoreData();
        // Includes the player's own entry, since it shares its team.
        return _resultData.scoreData.FindAll(obj =>
        {
            return obj.team == mine.team;
        });
    }

    private void SetWinLose(PVP.ResultData result)
    {
        PVP.ScoreData data = GetMineScoreData();

        // The winner is compared with the player's team rather than with a fixed blue team.
        bool isWin = result.eWinTeam == data.team;
        _UIModel._win.SetActive(isWin);
        _UIModel._lose.SetActive(!isWin);
    }

    public override void OnClickComfirm()
    {
        base.OnClickComfirm();

        SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Arena_Main);
    }

    protected override void UpdatePvpQuest()
    {
        PVP.ScoreData data = GetMineScoreData();
        // Quest progress gets only whether the player's team won.
        QuestProcessMgr.Check_TagMatch_Complete((_resultData.eWinTeam == data.team));
    }

    public override void SetupBattleStatistics()
    {
        GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopBattleStatsForPVP);
        UIStaticsticsForPVP statisticsPop = popup.GetComponent<UIStaticsticsForPVP>();
        statisticsPop.Setup(eBattleModeType.Arena_TagMatch, _resultData);
    }
}
