/*
 * Builds and maintains the friend and guild invite lists in the PVP invite lobby. SetupInviteList
 * stores the lobby state (tab, own tier, party slots, battle mode) and must run before
 * CreateInviteGrides, whose callbacks read that state. Player lists come from QueryData._Pvp,
 * which the server calls refill; online flags are then merged in by nickname before the grid is
 * filled and sorted. Each invite attempt passes through a chain of checks in OnClickFriend. The
 * resulting states are written into both grids by auth_idx, both into the grid data and into the
 * spawned item objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using DataTable;
using static WebSocketChat;



public class PVPTabInviteListManager : MonoBehaviour
{

    public UIBaseGrid _friendInviteListGrid;
    public UIBaseGrid _guildInviteListGrid;
    public UILabel _connectingMemberInfo;

    public GameObject _noData;
    public UILabel _noDataFriend;
    public UILabel _noDataGuild;

    /// <summary>
    /// Own team-match rank grade; it is used both for sorting the list and for the league invite
    /// range checks.
    /// </summary>
    protected int _myTier = 0;
    protected bool _checkPlayerGrade = false;
    /// <summary>
    /// Lobby party slots; IsFullEnter counts the occupied ones, and players already seated are
    /// marked entered after the grid is built.
    /// </summary>
    protected List<PVPInviteLobbyModel.UserInfoSlot> _userInfoes;

    private eBattleModeType _battleModeType;
    private eInviteLobbyTabType _tabType;
    /// <summary>
    /// Only the grid of the selected tab is moved on-screen. The header and the no-data notice are
    /// then refreshed from whatever the cached QueryData lists currently hold.
    /// </summary>
    public void SetupInviteList(eInviteLobbyTabType type, int myTier, bool checkPlayerGrade, List<PVPInviteLobbyModel.UserInfoSlot> userInfoes, eBattleModeType modeType)
    {
        _tabType = type;
        _myTier = myTier;
        _checkPlayerGrade = checkPlayerGrade;
        _userInfoes = userInfoes;
        _battleModeType = modeType;

        GridSetActive(_friendInviteListGrid, _tabType == eInviteLobbyTabType.Friend);
        GridSetActive(_guildInviteListGrid, _tabType == eInviteLobbyTabType.Guild);
        SetConnectInfoWithNotice();
    }
    /// <summary>
    /// Shows the empty notice when the current tab's cached list has no entries, and enables only
    /// the label matching that tab.
    /// </summary>
    void SetNoDataNotice()
    {
        _noData.SetActive(_tabType == eInviteLobbyTabType.Friend ? QueryData._Pvp._pvpInviteFriendPlayerList.Count == 0 : QueryData._Pvp._pvpInviteGuildPlayerList.Count == 0);
        _noDataFriend.gameObject.SetActive(_tabType == eInviteLobbyTabType.Friend);
        _noDataGuild.gameObject.SetActive(_tabType == eInviteLobbyTabType.Guild);
    }
    /// <summary>
    /// Hides a grid by moving it to x = 10000 instead of deactivating it, so its items stay alive
    /// for later state updates. Dragging is switched off in both cases.
    /// </summary>
    void GridSetActive(UIBaseGrid grid, bool isActive)
    {
        grid.SetActiveDraggablePanel(false);
        if (isActive)
        {
            grid.transform.localPosition = new Vector3(0, grid.transform.localPosition.y, grid.transform.localPosition.z);
        }
        else
        {
            grid.transform.localPosition = new Vector3(10000, grid.transform.localPosition.y, grid.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Runs two requests in sequence: the friend PVP list, then an online check for those
    /// nicknames.
    /// </summary>
    public void CreateInviteGrides()
    {
        Network.ServerControl._RealServer.FriendPVPList((string result) => 
        {
            var nickNames = new List<string>();
            for(int i = 0; i < QueryData._Pvp._pvpInviteFriendPlayerList.Count; ++i)
            {
                nickNames.Add(QueryData._Pvp._pvpInviteFriendPlayerList[i].nickname);
            }
            UIManager._Instance.RequestCheckUserOnLine(nickNames, (object resultList) =>
            {
                // The grid must be filled first, because UpdataInviteList searches the grid data
                // for each seated player's auth index.
                CreateGrid(_friendInviteListGrid, QueryData._Pvp._pvpInviteFriendPlayerList, resultList);
                for (int i = 0; i < _userInfoes.Count; ++i)
                {
                    UpdataInviteList(_friendInviteListGrid, (long)_userInfoes[i]._info._playerInfo.authIndex, InviteState.entered);
                }
                SetConnectInfoWithNotice();
            });
        });
    }

    void SetConnectInfoWithNotice()
    {
        SetConnectInfo(_tabType == eInviteLobbyTabType.Friend? QueryData._Pvp._pvpInviteFriendPlayerList : QueryData._Pvp._pvpInviteGuildPlayerList);
        SetNoDataNotice();
    }

    /// <summary>
    /// For each entry, the online flag is copied from the matching OnLineUserInfo when online
    /// results exist. The entry is then wrapped with the click handler and the battle mode.
    /// </summary>
    public void CreateGrid(UIBaseGrid grid, List<PacketModel.FriendPvpList> inviteList, object resultList = null)
    {
        var result = resultList as List<OnLineUserInfo>;
        ArrayList dataList = new ArrayList();
        var list = new List<PVPInvitePlayerInfo>();
        for (int i = 0; i < inviteList.Count; ++i)
        {
            var invit = inviteList[i];
            if(result != null && result.Count > 0)
            {
                var user = result.Find(user2 => user2.nick == invit.nickname);
                var onLine = result.Find(user2 => user2.nick == invit.nickname);
                if(result.Contains(onLine))
                {
                    invit.onlinecheck = onLine.onLine;
                }
            }
            // _uniqueIndex is 11*i + 1, giving 1, 12 and 23 for the first three entries.
            var invit2 = new PVPInvitePlayerInfo() { _inviteInfo = invit, _onClick = OnClickFriend, _tier = invit.teammatch_now_rank_grade, _uniqueIndex = (i + 1) + i * 10, _modeType = _battleModeType };
            list.Add(invit2);
        }

        // Sort order: online players first, then online players of exactly _myTier, then higher
        // rp_point, then higher rank grade. For example, an online player at _myTier comes before
        // an online player with more rp_point at another tier.
        var sortList = list.OrderByDescending(o => o._inviteInfo.onlinecheck).ThenByDescending(o => o._inviteInfo.onlinecheck == 1 && o._tier == _myTier).ThenByDescending(o => o._inviteInfo.rp_point).ThenByDescending(o => o._inviteInfo.teammatch_now_rank_grade).ToList();
        sortList.ForEach(o => dataList.Add(o));

        grid.SetData(dataList);
    }
    /// <summary>
    /// Fills the header as online/total. For example, 10 entries with 3 where onlinecheck is 1 give
    /// value1 "3" and value2 "10".
    /// </summary>
    void SetConnectInfo(List<PacketModel.FriendPvpList> invitList)
    {
        int entry = invitList.Count(o => o.onlinecheck == 1);
        _connectingMemberInfo.text = DataString.GetUIString("freematch_roby_online_value",
            "<>value1<>", entry.ToString(),
            "<>value2<>", invitList.Count.ToString()
            );
    }
    /// <summary>
    /// The checks run in this order, and the first failing one shows its dialog and stops: offline,
    /// level below the mode's open level, party full, own tier is a league beginner, target tier is
    /// a league beginner, target tier outside own invite range. If every check passes but CanInvite
    /// is false, nothing is shown.
    /// </summary>
    void OnClickFriend(PVPInvitePlayerModel info)
    {
        //// 오프라인유저
        if (info.IsOffLine())
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("freematch_invite_message_4"));
            return;
        }
        // 낮은 레벨의 전장에 들어온경우
        if(!CanEnterLevel(info._invitePlayerInfo._inviteInfo.level))
        {
            var level = BLUtils.GetContentOpenLevel(UIBattleInfoPvp._PvPModeIndex);
            var text = DataString.GetUIString("team_free_match_invitation_error_string", "<>value<>", level.ToString());
            BLUtils.CreateDialoguePopInstance(text);
            return;
        }
        // 파티원이 가득찬경우
        if (IsFullEnter())
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("freematch_invite_message_9"));
            return;
        }
        // 챌린저는 신청불가
        if(IsLeagueTierBeginner(_myTier))
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Beginner_Invite_Impossible_Noti"));
            return;
        }
        // 챌린저는 신청받지못함
        if (IsLeagueTierBeginner(info._invitePlayerInfo._inviteInfo.teammatch_now_rank_grade))
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Beginner_Receive_Impossible_Noti"));
            return;
        }
        // 티어 범위
        if (!CanInviteLeagueGrade(info._invitePlayerInfo._inviteInfo.teammatch_now_rank_grade))
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Invite_Impossible_Noti", "<>Nickname<>", info._invitePlayerInfo._inviteInfo.nickname));
            return;
        }
        if (info.CanInvite())
        {
            var text = DataString.GetUIString("freematch_invite_message_1", "<>value<>", info._invitePlayerInfo._inviteInfo.nickname);
            BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, text, DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), onYes =>
            {
                if (!onYes)
                    return;
                // After the player confirms, the invite is sent. The same player is updated in
                // both grids, since the same player may appear in each.
                UIManager._Instance.InvitePVPMatch(_battleModeType, info._invitePlayerInfo._inviteInfo.nickname, (bool result) =>
                {
                    if (result)
                    {
                        UpdateInviteWaiting(_friendInviteListGrid, info);
                        UpdateInviteWaiting(_guildInviteListGrid, info);
                    }
                    else
                    {
                        UpdateInviteWaitingStop(_friendInviteListGrid, info);
                        UpdateInviteWaitingStop(_guildInviteListGrid, info);
                    }
                });
            });
        }

    }
    /// <summary>
    /// Matches by auth_idx without stopping at the first hit, so every item for that player in the
    /// grid is stopped.
    /// </summary>
    void UpdateInviteWaitingStop(UIBaseGrid grid, PVPInvitePlayerModel info)
    {
        var allItem = grid.GetAllItemObject();
        foreach (var item in allItem)
        {
            var invitePlayer = item as PVPInvitePlayerModel;
            if (invitePlayer._invitePlayerInfo == null)
                continue;
            if (info._invitePlayerInfo._inviteInfo.auth_idx != invitePlayer._invitePlayerInfo._inviteInfo.auth_idx)
                continue;
            invitePlayer.StopInvite();
        }
    }
    /// <summary>
    /// Like UpdateInviteWaitingStop, but sets the waiting state on every matching item.
    /// </summary>
    void UpdateInviteWaiting(UIBaseGrid grid, PVPInvitePlayerModel info)
    {
        var allItem = grid.GetAllItemObject();
        foreach (var item in allItem)
        {
            var invitePlayer = item as PVPInvitePlayerModel;
            if (invitePlayer._invitePlayerInfo == null)
                continue;
            if (info._invitePlayerInfo._inviteInfo.auth_idx != invitePlayer._invitePlayerInfo._inviteInfo.auth_idx)
                continue;
            invitePlayer.SetState(InviteState.wating);
        }
    }

    /// <summary>
    /// Applies a state change reported for a player to both grids.
    /// </summary>
    public void UpdataInviteList(long authIndex, InviteState state)
    {
        UpdataInviteList(_friendInviteListGrid, authIndex, state);
        UpdataInviteList(_guildInviteListGrid, authIndex, state);
    }

    /// <summary>
    /// An auth index of 0 is ignored. The state is written into the grid data, so items created
    /// from that data later show it, and also into the live item object; each search stops at the
    /// first match.
    /// </summary>
    void UpdataInviteList(UIBaseGrid grid, long authIndex, InviteState state)
    {
        if (authIndex == 0)
            return;
        var invitList = grid.GetDataList();
        for (int i = 0; i < invitList.Count; ++i)
        {
            var inviter = (PVPInvitePlayerInfo)invitList[i];
            if (inviter._inviteInfo.auth_idx == authIndex)
            {
                inviter._state = state;
                break;
            }
        }
        var allItem = grid.GetAllItemObject();
        foreach (var item in allItem)
        {
            var invitePlayer = item as PVPInvitePlayerModel;
            if (invitePlayer._invitePlayerInfo == null)
                continue;
            if (invitePlayer._invitePlayerInfo._inviteInfo.auth_idx == authIndex)
            {
                invitePlayer.SetState(state);
                break;
            }
        }

    }
    
    /// <summary>
    /// Re-requests the friend list and online status, then updates the existing items in place
    /// instead of rebuilding the grid.
    /// </summary>
    public void OnClickReflashFriend()
    {
        Network.ServerControl._RealServer.FriendPVPList((string result) =>
        {
            var nickNames = new List<string>();
            for (int i = 0; i < QueryData._Pvp._pvpInviteFriendPlayerList.Count; ++i)
            {
                nickNames.Add(QueryData._Pvp._pvpInviteFriendPlayerList[i].nickname);
            }
            UIManager._Instance.RequestCheckUserOnLine(nickNames, (object resultList) =>
            {
                OnPvPPayerListCallback(eInviteLobbyTabType.Friend, _friendInviteListGrid, QueryData._Pvp._pvpInviteFriendPlayerList, resultList);
            });

        });
    }
    /// <summary>
    /// Items whose player is no longer in the refreshed list keep their old status. The header
    /// count is updated only when the refreshed tab is the tab currently shown.
    /// </summary>
    void OnPvPPayerListCallback(eInviteLobbyTabType type, UIBaseGrid grid, List<PacketModel.FriendPvpList> invitList, object resultList = null)
    {
        var result = resultList as List<OnLineUserInfo>;
        var allItem = grid.GetAllItemObject();
        foreach (var item in allItem)
        {
            var friend = item as PVPInvitePlayerModel;
            if (friend._invitePlayerInfo == null)
                continue;

            var nowStatus = invitList.Find(f => f.auth_idx == friend._invitePlayerInfo._inviteInfo.auth_idx);
            if (nowStatus == null)
                continue;
            if (result != null && result.Count > 0)
            {
                var user = result.Find(user2 => user2.nick == nowStatus.nickname);
                if (result.Contains(user))
                {
                    nowStatus.onlinecheck = user.onLine;
                }
            }
            friend.UpdateStatus(nowStatus);
        }
        if(type == _tabType)
        {
            SetConnectInfo(invitList);
        }
    }
    /// <summary>
    /// Only the friend grid is scanned, and only items still waiting are stopped.
    /// </summary>
    private void StopAllInvite()
    {
        var allItem = _friendInviteListGrid.GetAllItemObject();
        foreach (var item in allItem)
        {
            var invitePlayer = item as PVPInvitePlayerModel;
            if (invitePlayer._invitePlayerInfo == null)
                continue;
            if( invitePlayer._invitePlayerInfo._state == InviteState.wating)
            {
                invitePlayer.StopInvite();
            }

        }

    }

    /// <summary>
    /// Only the two Warrior Hall league modes apply the tier rules below.
    /// </summary>
    bool IsLeagueMode()
    {
        return _battleModeType == eBattleModeType.Warrior_Hall_League_AttDef || _battleModeType == eBattleModeType.Warrior_Hall_League_Domin;
    }
    /// <summary>
    /// A tier counts as a beginner when its promotion-table row has both invite bounds at 0.
    /// Outside league modes this is always false.
    /// </summary>
    bool IsLeagueTierBeginner(int tier)
    {
        if (!IsLeagueMode())
            return false;
        Model.Pvp_League_Promotion td = GameData.GetTable<DataTable.PVPLeaguePromotion>().GetData(tier);
        return td.Invite_Possible_Min == 0 && td.Invite_Possible_Max == 0;
    }
    /// <summary>
    /// The range comes from the row for _myTier and includes both ends. For example, with min 3 and
    /// max 5, a friend at tier 5 is allowed and one at tier 6 is refused.
    /// </summary>
    bool CanInviteLeagueGrade(int friendTier)
    {
        if (!IsLeagueMode())
            return true;
        Model.Pvp_League_Promotion td = GameData.GetTable<DataTable.PVPLeaguePromotion>().GetData(_myTier);
        return friendTier >= td.Invite_Possible_Min && friendTier <= td.Invite_Possible_Max;
    }
    /// <summary>
    /// True when every slot is occupied; an empty slot list also counts as full, since 0 &gt;= 0.
    /// </summary>
    bool IsFullEnter()
    {
        var enterCount = _userInfoes.Count(counter => counter._info._InSlot);
        return enterCount >= _userInfoes.Count;
    }
    /// <summary>
    /// Compares the target's level with the content open level of the current PVP mode index.
    /// </summary>
    bool CanEnterLevel(int level)
    {
        return level >= BLUtils.GetContentOpenLevel(UIBattleInfoPvp._PvPModeIndex);
    }
}
