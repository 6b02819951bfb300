/*
 * Shows the guild's pending invites, newest first, with the member count and invite limit.
 * Cancelling an invite on a row rebuilds the grid, and the search button opens the invite popup,
 * whose exit runs Create again so counts and the list pick up new invites.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataTable;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class GuildMgtSubTabInviteList : GuildMgtSubTabBase
{
    public UILabel _memberInfo;
    public UILabel _maxInviteMember;
    public GameObject _noData;

    public override void Create()
    {
        _toogle.Set(true, false);
        SetupBaseUI();
        CreateGrid();
    }


    void CreateGrid()
    {
        ArrayList dataList = new ArrayList();
        List<GuildInviteListForGuild> sortedList = GetSortedList();
        sortedList.ForEach((obj) => {
            GuildInviteListForGuild info = QueryData._Guild._guildInviteListForGuild.Find(finder => finder.auth_idx == obj.auth_idx);
            dataList.Add(info);
        });
        _grid.itemPrefab = _listModel.transform;
        _grid.SetData(dataList);
        // Shown only when there are no pending invites; the grid is still set with the empty list.
        _noData.SetActive(dataList.Count == 0);
        List<UIGridBaseItem> list = _grid.GetAllItemObject();
        list.ForEach(o =>
        {
            GuildMgtInvitedModel comp = o as GuildMgtInvitedModel;
            // A cancel rebuilds only the grid; the member count label is not refreshed.
            comp._OnClickInviteCancel = ReflashUI;
        });

        SetAcceptMemberAlarm();
    }

    void ReflashUI()
    {
        CreateGrid();
    }
    void SetupBaseUI()
    {
        var inviteMaxCount = (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Invite_Count);
        _maxInviteMember.text = DataString.GetUIString("guild_station_invite_null_5", "<>value<>", inviteMaxCount.ToString());

        SetGuildMemberInfo();
    }

    void SetGuildMemberInfo()
    {
        _memberInfo.text = string.Format("{0}/{1}", QueryData._Guild._guildInfo.now_member_cnt, QueryData._Guild._guildInfo.Guild_Member_Count);
    }

    List<GuildInviteListForGuild> GetSortedList()
    {
        // Newest invite first, then higher level, then nickname in descending order.
        return QueryData._Guild._guildInviteListForGuild
            .OrderByDescending(data => data.invite_time)
            .ThenByDescending(data => data.level)
            .ThenByDescending(data => data.nickname).ToList<GuildInviteListForGuild>();
    }

    public void OnClickSerchUser()
    {
        // The popup is placed on pop layer 3.
        var go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.Guild._uI_Pop_GuildAdmin_PeopleInvite);
        GuildMgtInvitePopup comp = go.GetComponent<GuildMgtInvitePopup>();
        // Running Create again on close reloads both the labels and the grid.
        comp.Create(() => {
            Create();
        });
    }

    public override void Exit()
    {
        _grid.DestroyItemPool();
    }
}
