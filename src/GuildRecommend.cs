/*
 * Lists recommended guilds and supports search by name. Creat asks the server for the recommended
 * list and, in the reply, runs the base setup, clears the search box and rebuilds the rows from
 * QueryData._Guild._guildRecommandList. A successful search replaces all rows with the single
 * result. _modelList holds every spawned row so ClearList can destroy it on rebuild, search or
 * Exit.
 */
using PacketModel;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

public class GuildRecommend : GuildCreateBase
{
    public UIInput _search;

    public UITable _table;

    public UIScrollView _scrollView;

    public GameObject _recommendModel;

    public GameObject _noData;

    private List<GuildRecommendModel> _modelList = new List<GuildRecommendModel>();

    public override void Creat(Action onMoveGuildLobby)
    {
        Network.ServerControl._RealServer.GuildRecommendList(onResult => 
        {
            base.Creat(onMoveGuildLobby);

            _search.value = string.Empty;

            ClearList();
            CreateTable();
        });
    }

    public override void Reflash()
    {
        base.Reflash();
    }

    private void CreateTable()
    {
        var allList = QueryData._Guild._guildRecommandList;

        // 그래서 guild_no에 대한 리스트의 순서에 대한 리스트를 생성한뒤
        // 데이터가 포함된 원 리스트는 뒤의 목록들인
        // guild_no를 이용해서 이넘버의 리스트를 참조하여 해당 길드정보를 찾아 표시함
        // guild_no만 다른 리스트의 순서를 활용하면됨, 그리고 뒤에 필요한 데이터가 존재하는 allList를 섞지 않음
        var List = allList.OrderByDescending(data => data.level).ThenByDescending(data => data.now_member_cnt).ThenByDescending(data => data.name).ToList();

        // The sorted copy orders by level, then member count, then name, all descending. Each
        // row's data is then fetched from the original list by guild_no.
        for (int i = 0; i < List.Count; i++)
        {
            var Info = allList.Find(o => o.guild_no.Equals(List[i].guild_no));

            var model = SetListData(Info, i);
            _modelList.Add(model);
        }

        _scrollView.ResetPosition();

        // A single guild uses a right pivot; any other count uses a top pivot.
        _table.pivot = allList.Count == 1 ? UIWidget.Pivot.Right : UIWidget.Pivot.Top;
        _table.repositionNow = true;
        _noData.SetActive(allList.Count == 0);
    }

    private GuildRecommendModel SetListData(GuildRecommandList data, int index)
    {
        var copyObj = BLUtils.CopyGameObjectWithParent(_recommendModel, _table.gameObject);
        copyObj.name = string.Format("guild_model_{0}", index);

        GuildRecommendModel model = copyObj.GetComponent<GuildRecommendModel>();
        model.SetupModel(data, OnMoveGuildLobby);

        return model;
    }

    public override void Exit()
    {
        ClearList();
    }

    public void OnClickSearchGuild(string text)
    {
        // Empty input shows an error and makes no server call.
        if (string.IsNullOrEmpty(text))
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_name_search_err"));
            return;
        }

        Network.ServerControl._RealServer.GuildSearch(result =>
        {
            // A null result or an empty guild_no counts as no match, and the current rows are
            // kept.
            if (QueryData._Guild._guildSearchList == null ||
                string.IsNullOrEmpty(QueryData._Guild._guildSearchList.guild_no))
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_login_popup_notice_5"));
                return;
            }

            ClearList();

            var model = SetListData(QueryData._Guild._guildSearchList, 0);
            _modelList.Add(model);

            _scrollView.ResetPosition();
            // The single search result is shifted left by half its collider width.
            model.SetLeftSide();
        }, text);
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
