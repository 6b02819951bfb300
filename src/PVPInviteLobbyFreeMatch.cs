/*
 * Free-match variant of the league invite lobby: it swaps in a free-match networker, hides the
 * tier, the season info and the ranking button, and starts the match through the room-master path.
 */
using PVP;
using UIDataModel;
using UnityEngine;

public class PVPInviteLobbyFreeMatch : PVPInviteLobbyLeagueMatch
{
    protected override void SetNetWorker(bool isRoomMaster)
    {
        // The networker is stored in the inherited _netWorker and given an empty callback.
        // SetRankingButton then runs this class's override, which hides ranking.
        _netWorker = new PVPNetworkFreeMatch();
        _netWorker.Setup(() =>
        {

        }
        , isRoomMaster);

        SetRankingButton();
    }

    public override void OnClickMatchStart()
    {
        RoomMasterMatchStart();        
    }

    protected override bool IsShowTier()
    {
        return false;
    }

    protected override void SetNewSeasonInfo()
    {
    }

    protected override void SetTitle()
    {
        _UImodel._title.text = DataString.GetUIString("PVP_contents_mode_title_free");
    }

    protected override void SetRankingButton()
    {
        _UImodel.SetRankingButton(false);
    }

    /// <summary>
    /// Only the local member's own auth_idx switches the chat message type. Free match reuses the
    /// league attack/defence type.
    /// </summary>
    protected override void EnterChatting(int auth_idx)
    {
        if (QueryData._HeroInfo._MemberInfo.auth_idx != auth_idx)
        {
            return;
        }

        UIManager._Instance.SetPVPMessageType(eBattleModeType.Warrior_Hall_League_AttDef);
    }

}
