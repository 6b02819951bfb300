/*
 * Death-match hero select. It hides the free-hero and stamp areas and the slate, colours the local
 * team blue and sets the death-match chat type. It handles hero selection locally instead of
 * sending it to the server.
 */
using System.Collections.Generic;
using UnityEngine;

using UIDataModel;
using PVP;
using System;

public class UIPvpMatchHeroSelectLobbyDeath : UIPvpMatchHeroSelectLobbyBase
{
    public override void Setup(PVPNetworkMatchBase networker, UIPvpMatchHeroSelectLobbyModel model, List<PlayerInfo> playerInfoList, ExperienceHeroList experienceHeroList, int remainSec, Action onAllLeaveUser)
    {
        base.Setup(networker, model, playerInfoList, experienceHeroList, remainSec, onAllLeaveUser);

        _model._freeHeroOffset.SetActive(false);
        _model._stampOffset.SetActive(false);
        UIManager._Instance.SetPVPMessageType(eBattleModeType.Arena_DeathMatch);
    }

    protected override bool IsMineTeamColorMustBlue()
    {
        return true;
    }

    protected override void SetSlatControl()
    {
        _model._slateControl.SetActive(false);
    }

    protected override void SetLobbyTopMenuStyle()
    {
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.ContentsPoint, false);
    }

    /// <summary>
    /// seq 0 clears the leader skill and unselects the local player. Any other seq is cast to
    /// eUnitName and used as both the leader skill and the selected hero at starIndex.
    /// </summary>
    public override void CQ_HeroSelect(int seq, int starIndex)
    {
        if (seq == 0)
        {
            _model._heroSelect.SetLeaderSkill(eUnitName.none);
            _model._heroSelect.SetUnSelected(_myJoinPlayer, false);
        }
        else
        {
            _model._heroSelect.SetLeaderSkill((eUnitName)seq);
            _model._heroSelect.SetSelected(_myJoinPlayer, (eUnitName)seq, starIndex, false);
        }
    }

}
