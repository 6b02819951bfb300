/*
 * Lists every guild member except the current player so one can be picked, here for handing over
 * the guild. The caller's callback gets the clicked row's component, then the popup closes and
 * releases its pooled rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PacketModel;
using UnityEngine;

public class GuildMgtSelectMemberPopup : GuildPopBase
{
    public UIBaseGrid _grid;
    public GameObject _handOverPrefab;
    public GameObject _noData;

    /// <summary>
    /// Starts as a no-op, so a click before setup does nothing harmful; passing null to setup makes
    /// clicks do nothing.
    /// </summary>
    Action<GuildMgtMemberModel> _onSelected = (o) => {};

    public void SetupGuildHandOverMemberList(Action<GuildMgtMemberModel> onSelected)
    {
        _onSelected = onSelected;
        CreateGuildTransForMemberList(); 
    }

    void CreateGuildTransForMemberList()
    {
        ArrayList dataList = new ArrayList();
        // Lowest permission_idx first, then higher level, then most recent play time.
        List<GuildMemberInfoList> sortedList = QueryData._Guild._guildMemberInfoList.OrderBy(data => data.permission_idx)
            .ThenByDescending(data => data.level).ThenByDescending(data => data.last_update_play_time).ToList();
        sortedList.ForEach((obj) => {
            if (obj.auth_idx != QueryData._HeroInfo._MemberInfo.auth_idx)
            {
                GuildMemberInfoList info = QueryData._Guild._guildMemberInfoList.Find(finder => finder.auth_idx == obj.auth_idx);
                dataList.Add(info);
            }
        });
        // With no other members, the grid is left unset and only the no-data object is shown.
        if (dataList.Count == 0)
        {
            _noData.SetActive(true);
        }
        else
        {
            _noData.SetActive(false);
            _grid._onClickActionGameObject = OnClickMember;
            _grid.itemPrefab = _handOverPrefab.transform;
            _grid.SetData(dataList);
        }
    }

    void OnClickMember(GameObject obj)
    {
        GuildMgtMemberModel comp = obj.GetComponent<GuildMgtMemberModel>();
        if (_onSelected != null)
        {
            _onSelected(comp);
            Exit();
        }
    }

    public override void Exit()
    {
        // Pooled rows are destroyed before the base Exit.
        _grid.DestroyItemPool();
        base.Exit();
    }
}
