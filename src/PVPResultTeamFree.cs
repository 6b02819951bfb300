/*
 * Adapts the team result screen to free matches. The match reward toggle is off, and a coin toggle
 * shows the earned coins only when the rule table gives a non-zero win or lose reward. No tier
 * notice is shown, so the popup chain starts at the hero stamps, and quests are checked for the
 * free match modes.
 */
using UnityEngine;
using DataTable;

public class PVPResultTeamFree : PVPResultTeam
{
    protected override void SetRewardType()
    {
        _UIModel._matchRewardToogle.Setup(false);
        SetCoin();
    }

    void SetCoin()
    {
        int winValue = GameData.GetTable<PvpTeamMatchRule>().GetValue(PvpTeamMatchRule.eTeamMatchRule.Pvp_Free_Match_Reward_Win);
        int loseValue = GameData.GetTable<PvpTeamMatchRule>().GetValue(PvpTeamMatchRule.eTeamMatchRule.Pvp_Free_Match_Reward_Lose);

        // When both rule values are zero the coin section is hidden without reading the player's
        // score.
        if (winValue == 0 && loseValue == 0)
        {
            _UIModel._freeMatchCoinToogle.Setup(false);
            return;
        }

        PVP.ScoreData meData = GetMineScoreData();
        _UIModel._freeMatchCoinToogle.Setup(true);
        _UIModel._freeMatchCoinGetCount.StartCounter(meData._coinPoint);
    }

    protected override void CreateLeagueUpDownNotice(PVP.ResultData result, System.Action nextFunc)
    {
        nextFunc();
    }

    protected override void UpdatePvpQuest()
    {
        PVP.ScoreData meData = GetMineScoreData();

        if (_resultData.pvpMode == eBattleModeType.Warrior_Hall_FreeMatch_AttDef)
        {
            QuestProcessMgr.Check_TeamMatch_AttDef_Complete((_resultData.eWinTeam == meData.team), meData);
        }
        else if (_resultData.pvpMode == eBattleModeType.Warrior_Hall_FreeMatch_Domin)
        {
            QuestProcessMgr.Check_TeamMatch_Domin_Complete((_resultData.eWinTeam == meData.team), meData);
        }
    }
}
