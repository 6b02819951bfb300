/*
 * Lets a guild manager invite players, either one at a time from a server-supplied recommendation
 * list or all of them at once, and lets them search for a player by name. Each server call fills
 * QueryData._Guild, and its callback rebuilds the grid from that shared state through SortingList
 * and CreateGrid, then refreshes the "invited/max" label. CanAllInvited is shared by the grid
 * rows, the all-invite toggle and the explanation shown when all-invite is unavailable. A refresh
 * starts a 10-second cooldown on the refresh button.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataTable;
using PacketModel;
using UIDataModel;
using System;
using System.Text;

public class GuildMgtInvitePopup : GuildSubPopupBase
{
    public UILabel _inviteInfo;
    public UIInput _input;
    public UIBaseGrid _grid;
    public TimeChecker _timeChecker;
    public UILabel _limitTime;
    public UIButtonToogle _reflashRecommendList;
    public UIButtonToogle _allInviteToogle;

    /// <summary>
    /// Name last passed to OnInputSumit; OnClickSearch sends this stored value rather than reading
    /// _input, and InitInput resets both.
    /// </summary>
    string _inviteUserName;

    /// <summary>
    /// Runs the toggle and input setup before the server request, so the popup is usable before the
    /// recommend list arrives.
    /// </summary>
    public override void Create(Action onExit)
    {
        base.Create(onExit);
        AllInviteToogleActive();
        InitInput();
        SetInviteList();
        _reflashRecommendList.Setup(true);
    }

    void SetInviteList()
    {
        // Unlike OnClickReflash, this first load starts no cooldown, and the refresh button was
        // already enabled in Create.
        Network.ServerControl._RealServer.GuildInviteRecommendList((o) =>
        {
            CreateGrid(SortingList());
            SetInviteMemberInfo();
        },QueryData._Guild._guildInfo.guild_no);
    }

    void InitInput()
    {
        _inviteUserName = string.Empty;
        _input.value = string.Empty;
        _input.defaultText = DataString.GetUIString("guild_station_invite_popup_ui_3");
    }

    void CreateGrid(List<GuildInviteRecommendList> sortMemberList)
    {
        ArrayList dataList = new ArrayList();
        sortMemberList.ForEach((obj) => {
            // The sorted list is built from this same recommend list, so the lookup returns the
            // matching entry for each auth_idx.
            GuildInviteRecommendList info = QueryData._Guild._guildInviteRecommendList.Find(finder => finder.auth_idx == obj.auth_idx);
            dataList.Add(info);
        });
        _grid.SetData(dataList);
        List<UIGridBaseItem> itemList = _grid.GetAllItemObject();
        // True when the guild still has room both for members and for pending invites, so false
        // here disables every row.
        bool isMaxInvite = CanAllInvited();
        var cantInviteCount = sortMemberList.Count(o => o.withdraw_YN == 1 || o.guild_member_YN ==1);
        // An empty list also counts as true here (0 == 0), which turns the all-invite toggle off.
        bool allMemberCantInvite = cantInviteCount == sortMemberList.Count;
        itemList.ForEach(o =>
        {
            GuildMgtInviteForGuildModel comp = o as GuildMgtInviteForGuildModel;
            // A single invite on a row refreshes the count label and the all-invite toggle without
            // rebuilding the grid.
            comp._OnInvite = ReflashAllInviteAndInviteInfo;
            // The pool holds more rows than players; a row given no player is left as it is.
            if (comp._info == null) return;
            GuildInviteListForGuild info = QueryData._Guild._guildInviteListForGuild.Find(finder => finder.auth_idx == comp._info.auth_idx);
            // A row is disabled when the guild has no room, when every recommended player is
            // withdrawn or already in a guild, or when this player already has a pending invite.
            if (isMaxInvite==false || allMemberCantInvite==true||info!=null)
            {
                comp.SetCantInvite();
            }
        });

        if (allMemberCantInvite==true)
        {
            _allInviteToogle.Setup(false);
        }
    }

    void ReflashAllInviteAndInviteInfo()
    {
        SetInviteMemberInfo();
        AllInviteToogleActive();
    }


    void SetInviteMemberInfo()
    {
        var inviteMaxCount = (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Invite_Count);
        // Shows pending invites against the rule limit, for example 3 pending and a limit of 10
        // gives "3/10".
        _inviteInfo.text = string.Format("{0}/{1}",QueryData._Guild._guildInviteListForGuild.Count, inviteMaxCount);
    }

    List<PacketModel.GuildInviteRecommendList> SortingList()
    {
        List<PacketModel.GuildInviteRecommendList> result = new List<PacketModel.GuildInviteRecommendList>();
        // Returns an empty list rather than null, so CreateGrid can always iterate.
        if (QueryData._Guild._guildInviteRecommendList == null) return result;

        // Highest level first; players with the same level are ordered by nickname in descending
        // string order.
        result = QueryData._Guild._guildInviteRecommendList.OrderByDescending(o => o.level).
            ThenByDescending(o => o.nickname).ToList();
        return result;
    }

    public void OnClickReflash()
    {
        Network.ServerControl._RealServer.GuildInviteRecommendList((o) =>
        {
            AllInviteToogleActive();
            // Only a manual refresh starts the cooldown timer.
            StartRecommendListCoolTimer();
            CreateGrid(SortingList());
            SetInviteMemberInfo();
        },QueryData._Guild._guildInfo.guild_no);
    }

    public void OnClickAllInvite()
    {
        // Returning on an empty list keeps the StringBuilder non-empty, so the Remove below always
        // has a trailing comma to drop.
        if (QueryData._Guild._guildInviteRecommendList.Count == 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("No Exist Invite List"));
            return;
        }
        StringBuilder sb = new StringBuilder();
        string delimiter = ",";
        for (int i = 0; i < QueryData._Guild._guildInviteRecommendList.Count; i++)
        {
            sb.Append(QueryData._Guild._guildInviteRecommendList[i].auth_idx.ToString()).Append(delimiter);
        }
        // Drops the trailing delimiter, for example auth_idx 11 and 12 give "11,12," and then
        // "11,12".
        sb.Remove(sb.Length - 1, 1);
        Network.ServerControl._RealServer.GuildJoinInviteAll((o) =>
        {
            SetAllInvited();
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_invite_all"));
        }, QueryData._Guild._guildInfo.guild_no, sb.ToString());
    }

    void SetAllInvited()
    {
        var list = _grid.GetAllItemObject();
        for (int i = 0; i < list.Count; i++)
        {
            GuildMgtInviteForGuildModel comp = list[i] as GuildMgtInviteForGuildModel;
            GuildInviteListForGuild info = QueryData._Guild._guildInviteListForGuild.Find(o => o.auth_idx == comp._info.auth_idx);
            if(info != null)
                comp.SetCantInvite();
        }
        SetInviteMemberInfo();
        // Clearing the list makes a second all-invite stop at the empty-list dialogue instead of
        // sending again.
        QueryData._Guild._guildInviteRecommendList.Clear();
        _allInviteToogle.Setup(false);
    }

    void AllInviteToogleActive()
    {
        _allInviteToogle.Setup(CanAllInvited());
    }

    bool CanAllInvited()
    {
        // Both limits must have room; for example 30 of 30 members returns false even with no
        // pending invites.
        bool isEnoughMemberCount = QueryData._Guild._guildInfo.now_member_cnt < QueryData._Guild._guildInfo.Guild_Member_Count;
        var inviteMaxCount = (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Invite_Count);
        bool isUnderInviteMember = QueryData._Guild._guildInviteListForGuild.Count < inviteMaxCount;
        if (isUnderInviteMember == false) return false;
        return isEnoughMemberCount;
    }

    void StartRecommendListCoolTimer()
    {
        // 10 seconds expressed in ticks (10 × 10,000,000 = 100,000,000).
        long interval = 10 * TimeSpan.TicksPerSecond;
        _reflashRecommendList.Setup(false);
        // SetRecommendListButton re-enables the refresh button, and UpdateTimeLabel redraws the
        // remaining time.
        _timeChecker.SetTimeChecker(interval,SetRecommendListButton,UpdateTimeLabel);
        // Draws the label once right away so it doesn't wait for the timer's first call.
        UpdateTimeLabel();
    }

    void SetRecommendListButton()
    {
        _reflashRecommendList.Setup(true);
    }

    void UpdateTimeLabel()
    {
        var str = DataString.GetUIString("guild_station_invite_popup_ui_2");
        _limitTime.text = string.Format("{0}({1})",str,_timeChecker.SecondStr);
    }

    public void OnClickSearch()
    {
        // With no submitted name, the placeholder prompt is shown as a dialogue instead.
        if (string.IsNullOrEmpty(_inviteUserName))
        {
            var str = DataString.GetUIString("guild_station_invite_popup_ui_3");
            BLUtils.CreateDialoguePopInstance(str);
            return;
        }
        Network.ServerControl._RealServer.GuildInviteSearch((o) =>
        {
            // The search result is read from the recommend list; a hit turns all-invite off, so
            // only the found players can be invited one at a time.
            if (QueryData._Guild._guildInviteRecommendList.Count > 0)
            {
                _allInviteToogle.Setup(false);
                InitInput();
                CreateGrid(SortingList());
                SetInviteMemberInfo();
            }
            else
            {
                var str = DataString.GetUIString("guild_station_invite_notice_3");
                BLUtils.CreateDialoguePopInstance(str);
            }
        }, _inviteUserName);
    }

    public void OnClickCantAllInvite()
    {
        // Checks the member limit first, so a full guild gets that message even when the invite
        // limit is also reached.
        if (QueryData._Guild._guildInfo.now_member_cnt >= QueryData._Guild._guildInfo.Guild_Member_Count)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_invite_notice_6"));
            return;
        }
        else if (CanAllInvited()==false)
        {
            // With member room already confirmed, a false result here can only come from the
            // invite limit.
            var inviteMaxCount = (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Invite_Count);
            var str = DataString.GetUIString("guild_station_invite_null_5", "<>value<>", inviteMaxCount.ToString());
            BLUtils.CreateDialoguePopInstance(str);
            return;
        }
        // Reached when both limits have room but all-invite is off anyway, such as after a search
        // or a completed all-invite.
        BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_invite_all_error1"));
    }

    public void OnInputSumit(string userName)
    {
        _inviteUserName = userName;
    }
}
