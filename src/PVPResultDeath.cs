/*
 * Builds the deathmatch result screen. After the shared base setup it ranks every score entry,
 * sorts the entries by that ranking and creates one user row per entry in the model's offset
 * slots. It then shows the player's own ranking. Confirming returns to the lobby with a deathmatch
 * shortcut.
 */
using UnityEngine;
using DataTable;
using System.Collections.Generic;

public class PVPResultDeath : PVPResultBase
{
    PVPResultUIModelDeath _UIModel;

    public override void Setup(PVP.ResultData result)
    {
        _UIModel = UnityEngine.Object.FindObjectOfType<PVPResultUIModelDeath>();
        _UIModel.Setup(this);

        SetUIBaseMode(_UIModel);
        base.Setup(result);

        SetUserInfoList(result);

        // Must follow SetUserInfoList, which computes _ranking.
        SetPlayRanking();
    }

    public override void OnClickComfirm()
    {
        base.OnClickComfirm();

        SceneLoader.LoadScene(eBLSceneName.main_lobby);
        SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Arena_DeathMatch);
    }

    void SetPlayRanking()
    {
        PVP.ScoreData meData = GetMineScoreData();

        _UIModel._playRanking.text = meData._ranking.ToString();
    }

    void SetUserInfoList(PVP.ResultData data)
    {
        int count = 0;

        CalcDeathMatchRankingForResult(data.scoreData);

        //pvp랭킹기준으로 소팅
        data.scoreData.Sort((x, y) => x._ranking.CompareTo(y._ranking));
        // The Sort above reorders the shared result list in place, so _resultData keeps this
        // order; slots are filled in sorted order, so _userInfoOffsetList needs one slot per
        // entry.
        data.scoreData.ForEach(obj =>
        {
            GameObject go = BLUtils.CopyGameObjectWithParent(_UIModel._userInfoPrefab, _UIModel._userInfoOffsetList[count]._offset);
            PVPResultGridModelDeath gridObj = go.GetComponent<PVPResultGridModelDeath>();
            gridObj.Setup(obj, data.pvpMode, data.myUID == obj.id, obj._ranking, false, obj._level);
            gridObj.RegistUserInfoCallback(OnAnotherInfo);
            ++count;
        });
    }

    void CalcDeathMatchRankingForResult(List<PVP.ScoreData> list)
    {
        // Rank is one plus the number of others with a strictly higher score, so ties share a
        // rank; leavers score -100 and are then forced to last place. Points 50, 80 and 50 plus a
        // leaver give ranks 2, 1, 2 and 4.
        for (int i = 0; i < list.Count; ++i)
        {
            int ranking = 1;

            for (int k = 0; k < list.Count; ++k)
            {
                if (i == k)
                {
                    continue;
                }

                float cmpSelf = CalcDeathMatchRankScore(list[i].matchPoint, list[i]._IsLeaveUser);
                float cmpTarget = CalcDeathMatchRankScore(list[k].matchPoint, list[k]._IsLeaveUser);
                if (cmpSelf < cmpTarget)
                {
                    ++ranking;
                }
            }

            list[i]._ranking = list[i]._IsLeaveUser ? list.Count : ranking;
        }
    }

    float CalcDeathMatchRankScore(float matchPoint, bool IsLeaver)
    {
        return IsLeaver ? -100f : matchPoint;
    }

    protected override void UpdatePvpQuest()
    {
        QuestProcessMgr.Check_DeathMatch_Complete(GetMineScoreData());
    }

    public override void SetupBattleStatistics()
    {
        GameObject popup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopBattleStatsForPVP);
        UIStaticsticsForPVP statisticsPop = popup.GetComponent<UIStaticsticsForPVP>();
        statisticsPop.Setup(eBattleModeType.Arena_DeathMatch, _resultData);
    }
}
