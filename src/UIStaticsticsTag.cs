/*
 * Tag-match statistics screen: it uses the shared team layout, marks every row on the local
 * player's team and writes one nickname per team.
 */
using System;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;
using PVP;

public class UIStaticsticsTag : UIStaticsticsBase
{
    private UIStaticsticsTagModel _UiTagModel; 

    public override void Setup(PVP.ResultData resultData)
    {
        base.Setup(resultData);
        _UiTagModel = UnityEngine.Object.FindObjectOfType<UIStaticsticsTagModel>();

        SetUIBaseModel(_UiTagModel);
    }

    protected override void SetData()
    {
        base.SetData();

        // Compares teams rather than ids, so every row on the player's team gets the marker.
        SetData(_UiTagModel._userInfoListOffset, _UiTagModel._prefabsModel, (mine, data) => mine.team == data.team);
    }


    protected override void SetTeamInfo()
    {
        // Each matching entry overwrites the label, so the last entry of each team supplies its
        // nickname; entries that are not Blue go to red.
        for (int i = 0; i < _resultData.scoreData.Count; ++i)
        {
            if (_resultData.scoreData[i].team == E_Team.Enum.Blue)
            {
                _UiTagModel._blueNickName.text = _resultData.scoreData[i].name;
            }
            else
            {
                _UiTagModel._redNickName.text = _resultData.scoreData[i].name;
            }
        }
    }
}
