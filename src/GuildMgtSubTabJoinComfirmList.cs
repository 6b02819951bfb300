/*
 * Lists pending join requests, oldest first, with accept and refuse buttons on each row. Both
 * actions call the server and rebuild the grid on success. Each rebuild also updates the
 * pending-request marker and the member count label.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class GuildMgtSubTabJoinComfirmList : GuildMgtSubTabBase
{
    public GameObject _noData;
    public UILabel _memberInfo;

    public override void Create()
    {
        _toogle.Set(true, false);
        CreateGrid();
    }

    void SetGuildMemberInfo()
    {
        _memberInfo.text = string.Format("{0}/{1}", QueryData._Guild._guildInfo.now_member_cnt, QueryData._Guild._guildInfo.Guild_Member_Count);
    }


    void CreateGrid()
    {
        ArrayList dataList = new ArrayList();
        List<GuildRequestList> sortedList = GetSortedList();
        sortedList.ForEach((joinRequestList) => {
            GuildRequestList info = QueryData._Guild._guildRequestList.Find(o => o.auth_idx == joinRequestList.auth_idx);
            dataList.Add(info);
        });
        _grid.itemPrefab = _listModel.transform;
        // Setting the data creates the rows, which are then wired to the accept and refuse
        // handlers below.
        _grid.SetData(dataList);
        List<UIGridBaseItem> list = _grid.GetAllItemObject();
        list.ForEach(o =>
        {
            GuildMgtJoinComfirmModel comp = o as GuildMgtJoinComfirmModel;
            comp._OnClickRefuse = OnClickRefuse;
            comp._OnClickAccept = OnClickAccept;
        });
        // Uses the sorted count, which equals the number of rows added.
        _noData.SetActive(sortedList.Count == 0);
        SetAcceptMemberAlarm();

        // The count is refreshed on every rebuild, so accepting a request updates it.
        SetGuildMemberInfo();
    }

    public void OnClickRefuse(GuildRequestList info)
    {
        Network.ServerControl._RealServer.GuildJoinRequestRefuse((o) =>
        {
            // Refusing identifies the request by request_idx alone.
            CreateGrid();
        }, QueryData._Guild._guildInfo.guild_no, info.request_idx);
    }

    public void OnClickAccept(GuildRequestList info)
    {
        // Accepting sends both the player's auth_idx and the request_idx.
        Network.ServerControl._RealServer.GuildJoinRequestAccept((o) =>
        {
            var str = DataString.GetUIString("guild_station_invite_notice_5");
            BLUtils.CreateDialoguePopInstance(str);
            CreateGrid();
        }, QueryData._Guild._guildInfo.guild_no, info.auth_idx, info.request_idx);
    }

    List<GuildRequestList> GetSortedList()
    {
        // Oldest request first, then higher level, then nickname in descending order.
        return QueryData._Guild._guildRequestList
            .OrderBy(data => data.request_time)
            .ThenByDescending(data => data.level)
            .ThenByDescending(data => data.nickname).ToList<GuildRequestList>();
    }

    public override void Exit()
    {
        _grid.DestroyItemPool();
    }
}
