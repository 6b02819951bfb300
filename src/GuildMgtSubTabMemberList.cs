/*
 * Shows the guild's member list as a sortable grid with two popups, one for the sort key and one
 * for the direction, plus a current/maximum member count label. Create fills both popups and
 * selects the sort that is stored in the fields. The grid is only rebuilt from OnReSortingBy,
 * OnReSortingKind or UpdateUI, and each of these runs SortingList and then CreateGrid. SortingList
 * writes the chosen direction and kind back into the fields. Each grid item gets UpdateUI as its
 * callback, so a change made from a row refreshes the count and re-sorts with the last choice.
 */
using PacketModel;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DataTable;

public class GuildMgtSubTabMemberList : GuildMgtSubTabBase
{

    public UIPopupList _orderKind;
    public UIPopupList _orderBy;
    public UILabel _memberInfo;

    /// <summary>
    /// These keep the last sort used by SortingList, so a later refresh, or a change in only one
    /// popup, reuses the other setting.
    /// </summary>
    private eGuildMgtOrderBy _sortingOrderBy;
    private eGuildMgtOrderKind _sortingOrderKind;

    private Dictionary<int, string> _orderKindList = new Dictionary<int, string>();
    private Dictionary<int, string> _orderByList = new Dictionary<int, string>();

    public override void Create()
    {
        _toogle.Set(true);

        // 리스팅 정렬  리스트 생성
        SetPopupListOrderBy();

        // 리스팅 랭킹  리스트 생성
        SetPopupListOrderKind();

        // 길드원 정보
        SetGuildMemberInfo();


        // The stored enums are cast to int and used as dictionary keys, so the popups show the
        // same sort the fields hold.
        _orderBy.Set(_orderByList[(int)_sortingOrderBy]);
        _orderKind.Set(_orderKindList[(int)_sortingOrderKind]);


        SetAcceptMemberAlarm();
    }

    private void CreateGrid(List<GuildMemberInfoList> sortMemberList)
    {
        // ArrayList is the type the grid's SetData takes here.
        ArrayList dataList = new ArrayList();

        sortMemberList.ForEach(obj =>
        {
            // The order comes from the sorted list, but each row object is looked up again by
            // auth_idx in the shared member list. If auth_idx values repeat, Find returns the
            // first match for each of them.
            GuildMemberInfoList find =  QueryData._Guild._guildMemberInfoList.Find(finder => finder.auth_idx == obj.auth_idx);
            dataList.Add(find);
        });

        int columWidth = 586;
        _grid.columWidth = columWidth;
        _grid.itemPrefab = _listModel.transform;
        _grid.SetData(dataList);
        List<UIDataModel.UIGridBaseItem> lists =   _grid.GetAllItemObject();
        if (lists !=null)
        {
            // Each item is given UpdateUI, so an action on one member row refreshes the whole tab
            // with the current sort.
            lists.ForEach(o => {

                    GuildMgtMemberModel model = o as GuildMgtMemberModel;
                    model._OnUpdateUI = UpdateUI; //델리게이트 사용

            });
        }
    }

    private void SetGuildMemberInfo()
    {
        _memberInfo.text = string.Format("{0}/{1}", QueryData._Guild._guildInfo.now_member_cnt, QueryData._Guild._guildInfo.Guild_Member_Count);
    }

    private void SetPopupListOrderBy()
    {
        _orderByList.Clear();
        _orderByList.Add((int)eGuildMgtOrderBy.Up, DataString.GetUIString("guild_station_member_13"));
        _orderByList.Add((int)eGuildMgtOrderBy.Low, DataString.GetUIString("guild_station_member_14"));
        SetupPopList(_orderBy, _orderByList);
    }

    private void SetPopupListOrderKind()
    {
        _orderKindList.Clear();
        _orderKindList.Add((int)eGuildMgtOrderKind.Grade, DataString.GetUIString("guild_station_member_10"));
        _orderKindList.Add((int)eGuildMgtOrderKind.TeamLevel, DataString.GetUIString("guild_station_member_11"));
        _orderKindList.Add((int)eGuildMgtOrderKind.LastestPlay, DataString.GetUIString("guild_station_member_12"));
        _orderKindList.Add((int)eGuildMgtOrderKind.Contribution, DataString.GetUIString("guild_gong_contribution"));

        SetupPopList(_orderKind, _orderKindList);
    }

    /// <summary>
    /// 정렬방식
    /// </summary>
    public void OnReSortingBy()
    {
        if (_orderBy.data != null)
        {
            // The popup's data is the int key added in SetupPopList, cast back to the enum; the
            // stored kind is kept.
            CreateGrid(SortingList((eGuildMgtOrderBy)_orderBy.data, _sortingOrderKind));
        }
    }

    /// <summary>
    /// 정렬기준
    /// </summary>
    public void OnReSortingKind()
    {
        if (_orderKind.data != null)
        {
            CreateGrid(SortingList(_sortingOrderBy, (eGuildMgtOrderKind)_orderKind.data));
        }
    }

    private void SetupPopList(UIPopupList list, Dictionary<int, string> data)
    {
        list.Clear();
        foreach (KeyValuePair<int, string> item in data)
        {
            // The display text is the label and the dictionary key is the item data that
            // OnReSortingBy and OnReSortingKind read back.
            list.AddItem(item.Value, item.Key);
        }
    }

    public override void Exit()
    {
        // 보여지는 길드원 리스트 제거.
        _grid.DestroyItemPool();
    }

    private List<GuildMemberInfoList> SortingList(eGuildMgtOrderBy orderBy, eGuildMgtOrderKind orderKind)
    {
        // The fields are stored before the null check, so the choice is remembered even when an
        // empty list is returned.
        _sortingOrderBy = orderBy;
        _sortingOrderKind = orderKind;

        List<GuildMemberInfoList> list = new List<GuildMemberInfoList>();

        // With no member data the grid is built from an empty list.
        if (QueryData._Guild._guildMemberInfoList == null)
            return list;


        //기본 정렬 조건 (등급, 팀레벨, 최근접속순 , 공헌도)
        if (orderKind == eGuildMgtOrderKind.Grade)
        {

            // In the Up direction permission_idx is ascending while the other keys are descending.
            // Example: A(permission 1, level 30), B(permission 1, level 50) and C(permission 2,
            // level 60) give the order B, A, C.
            if (orderBy == eGuildMgtOrderBy.Up)
            {
                list = QueryData._Guild._guildMemberInfoList    //등급 -> 팀레벨 ->공헌도 -> 최근접속
                     .OrderBy(o => o.permission_idx)
                     .ThenByDescending(o => o.level)
                     .ThenByDescending(o => o.total_contribution)
                     .ThenByDescending(o => o.last_update_play_time).ToList();

            }
            else
            {
                // Low reverses every key of the Up order, so in the example above the order
                // becomes C, A, B.
                list = QueryData._Guild._guildMemberInfoList
                     .OrderByDescending(o => o.permission_idx)
                     .ThenBy(o => o.level)
                     .ThenBy(o => o.total_contribution)
                     .ThenBy(o => o.last_update_play_time).ToList();
            }

        }
        else if (orderKind == eGuildMgtOrderKind.TeamLevel)
        {
            if (orderBy == eGuildMgtOrderBy.Up)
            {
                // Up puts the highest level first and then the lowest permission_idx.
                list = QueryData._Guild._guildMemberInfoList
                    .OrderByDescending(o => o.level)    //팀레벨 -> 등급 -> 공헌도 -> 최근접속
                    .ThenBy(o => o.permission_idx)
                    .ThenByDescending(o => o.total_contribution)
                    .ThenByDescending(o => o.last_update_play_time).ToList();

            }
            else
            {
                list = QueryData._Guild._guildMemberInfoList
                    .OrderBy(o => o.level)
                    .ThenByDescending(o => o.permission_idx)
                    .ThenBy(o => o.total_contribution)
                    .ThenBy(o => o.last_update_play_time).ToList();
            }
        }
        else if (orderKind == eGuildMgtOrderKind.LastestPlay)
        {
            if (orderBy == eGuildMgtOrderBy.Up)
            {
                list = QueryData._Guild._guildMemberInfoList
                    .OrderByDescending(o => o.last_update_play_time)        //최근접속 -> 등급 -> 팀레벨 -> 최근접속
                    .ThenBy(o => o.permission_idx)
                    .ThenByDescending(o => o.level)
                    .ThenByDescending(o => o.last_update_play_time).ToList();
            }
            else
            {
                list = QueryData._Guild._guildMemberInfoList
                    .OrderBy(o => o.last_update_play_time)
                    .ThenByDescending(o => o.permission_idx)
                    .ThenBy(o => o.level)
                    .ThenBy(o => o.last_update_play_time).ToList();
            }
        }
        else if (orderKind == eGuildMgtOrderKind.Contribution)
        {
            if (orderBy == eGuildMgtOrderBy.Up)
            {
                list = QueryData._Guild._guildMemberInfoList
                    .OrderByDescending(o => o.total_contribution)           //공헌도 -> 등급-> 팀레벨->최근접속
                    .ThenBy(o => o.permission_idx)
                    .ThenByDescending(o => o.level)
                    .ThenByDescending(o => o.last_update_play_time).ToList();

            }
            else
            {
                list = QueryData._Guild._guildMemberInfoList
                    .OrderBy(o => o.total_contribution)
                    .ThenByDescending(o => o.permission_idx)
                    .ThenBy(o => o.level)
                    .ThenBy(o => o.last_update_play_time).ToList();
            }
        }

        // A kind that matches none of the four branches returns the empty list.
        return list;
    }

    private void UpdateUI()
    {
        // The count is refreshed before the grid, and the sort uses the stored fields, so a row
        // action keeps the user's current order.
        SetGuildMemberInfo();
        CreateGrid(SortingList(_sortingOrderBy, _sortingOrderKind));
    }
}
