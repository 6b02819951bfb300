using PacketModel;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

/// <summary>
/// Invite list screen. Each open and each refusal rebuilds every row from
/// QueryData._Guild._guildInviteListForUserList.
/// </summary>
public class GuildInvite : GuildCreateBase
{
    public GameObject _inviteModel;

    public UITable _table;

    public GameObject _noData;

    private List<GulidInviteModel> _modelList = new List<GulidInviteModel>();

    public override void Creat(Action onMoveGuildLobby)
    {
        Network.ServerControl._RealServer.GuildRecommendList(onResult => 
        {
            // base.Creat runs only after the server reply, so the lobby callback is set before the
            // rows that receive OnMoveGuildLobby are built.
            base.Creat(onMoveGuildLobby);

            ClearList();
            CreateTable();
        });
    }

    private void CreateTable()
    {
        var allList = QueryData._Guild._guildInviteListForUserList;

        // 그래서 guild_no에 대한 리스트의 순서에 대한 리스트를 생성한뒤
        // 데이터가 포함된 원 리스트는 뒤의 목록들인
        // guild_no를 이용해서 이넘버의 리스트를 참조하여 해당 길드정보를 찾아 표시함
        // guild_no만 다른 리스트의 순서를 활용하면됨, 그리고 뒤에 필요한 데이터가 존재하는 allList를 섞지 않음
        var List = allList.OrderByDescending(data => data.level).ThenByDescending(data => data.now_member_cnt).ThenByDescending(data => data.name).ToList();

        // Rows follow the sorted order, but each row's data is looked up in the unsorted allList
        // by guild_no. With duplicate guild_no values, Find returns the first match for both rows.
        for (int i = 0; i < List.Count; i++)
        {
            var Info = allList.Find(o => o.guild_no.Equals(List[i].guild_no));

            var model = SetListData(Info, i);
            _modelList.Add(model);
        }


        _table.repositionNow = true;
        // The empty-state object depends only on the cached list count, not on how many rows were
        // built.
        _noData.SetActive(allList.Count == 0);
    }

    private GulidInviteModel SetListData(GuildInviteListForUser data, int index)
    {
        var copyObj = BLUtils.CopyGameObjectWithParent(_inviteModel, _table.gameObject);
        copyObj.name = string.Format("guild_model_{0}", index);

        GulidInviteModel model = copyObj.GetComponent<GulidInviteModel>();
        model.SetupModel(data, OnMoveGuildLobby, OnClickInviteCancel);

        return model;
    }

    /// <summary>
    /// 인비이트 목록에서는 하나둘 서버 갱신이 너무 느리므로, 임시적으로 목록 제거
    /// </summary>
    private void OnClickInviteCancel(GuildInviteListForUser onCancelInfo)
    {
        // Rebuilds all rows from the cached invite list instead of removing only the refused row.
        ClearList();
        CreateTable();
    }

    public override void Reflash()
    {
        base.Reflash();
    }

    public override void Exit()
    {
        ClearList();
    }

    private void ClearList()
    {
        _modelList.ForEach(o=>
        {
            Destroy(o.gameObject);
        });

        _modelList.Clear();
    }
}
