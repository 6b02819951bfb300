/*
 * Team-match statistics screen for the Warrior Hall modes. It uses the shared team layout, marks
 * only the player's own row and hides the team-match elements on each row. It also sums kills and
 * deaths per team into the team info panels and sets the winner marker.
 */
using System;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;
using PVP;

public class UIStaticsticsTeam : UIStaticsticsBase
{
    UIStaticsticsTeamModel _UITeamModel;

    public override void Setup(PVP.ResultData resultData)
    {
        base.Setup(resultData);
        _UITeamModel = UnityEngine.Object.FindObjectOfType<UIStaticsticsTeamModel>();

        SetUIBaseModel(_UITeamModel);
    }

    protected override void SetData()
    {
        base.SetData();

        // The id comparison marks only the local player's row.
        SetData(_UITeamModel._userInfoListOffset, _UITeamModel._prefabsModel, (mine, data) => mine.id == data.id);
    }

    protected override void SetStaticsticsListModel(StaticsticsListModel model)
    {
        model.SetTeamMatchHideList();
    }

    protected override void SetTeamInfo()
    {
        // Each panel adds every entry of its own team, so its counters grow across entries.
        // Example: kills of 3 and 5 show 8.
        _UITeamModel._teamInfoList.ForEach(o =>
        {
            for (var i = 0; i < _resultData.scoreData.Count; ++i)
            {
                var scoreData = _resultData.scoreData[i];
                if (scoreData.team == o._team)
                {
                    o.AddDeath(scoreData.deathCount);
                    o.AddKill(scoreData.killCount);
                    o.SetWinner(_resultData.eWinTeam == scoreData.team);
                }
            }
        });
    }
}
