/*
 * Shows the guild survival reward table in two tabs, Guild and Persnal. For the selected type, a
 * grid lists every reward bracket and a panel shows the rewards the player's current rank would
 * earn. The tabs are numbered 1 and 2, so TabChange casts the tab index straight to
 * eGuildSurvivalRewardType. Each switch rebuilds both parts from _rewardType, and both look up the
 * Guild_Survival_Ranking_Reward table by the type's integer value.
 */
using System;
using System.Collections;
using System.Linq;
using DataTable;
using Model;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class GuildRankingRewardPopup : GuildPopBase
{
    #region 초기화
    public enum eGuildSurvivalRewardType : int
    {
        None = 0,
        Guild = 1,
        Persnal
    }

    public UITabButton_Control _rewardTab;
    public UIBaseGrid _grid;
    public UILabel _rankLabel;
    public UILabel _myRankLabel;
    public UILabel _guildRankLabel;
    public UIItemObject[] _rewardItem;
    public GameObject _noReward;

    private eGuildSurvivalRewardType _rewardType = eGuildSurvivalRewardType.Guild;

    public void Setup()
    {
        _rewardTab.Setup(TabChange, null);
        SetTapObject();
        CreateGrid();
        SetRank();
    }

    public void SetRank()
    {
        var desc = _rewardType == eGuildSurvivalRewardType.Guild ?
                    "Guild_Survival_My_Rank" : "Guild_Survival_Personal_Rank";
        // The Guild tab uses my_guild_rank and the Persnal tab uses my_rank, both from the same
        // cached record.
        var rank = _rewardType == eGuildSurvivalRewardType.Guild ?
                    QueryData._Guild._guildSurvivalRank.my_guild_rank : QueryData._Guild._guildSurvivalRank.my_rank;
        // A rank of 0 means unranked: the label shows the no-rank text and _noReward becomes
        // visible.
        var rankText = rank == 0 ?
                    DataString.GetUIString("PlayerInfo_NoRankInfo") : DataString.GetUIString("Guild_Survival_Ranking", "<>value<>", BLUtils.SetCommaString(rank));

        BLUtils.SetLabelText(_rankLabel, DataString.GetUIString(desc));
        BLUtils.SetGameObjectActive(_noReward, rank == 0);
        BLUtils.SetLabelText(_myRankLabel, rankText);

        // The rank is passed unchanged, 0 included, together with the type's integer value.
        var list = GameData.GetTable<DataTable.Guild_Survival_Ranking_Reward>().GetReward((int)_rewardType, rank);
        for (int i = 0; i < _rewardItem.Length; ++i)
        {
            // Slots beyond the returned list are hidden. With 4 slots and 2 rewards, slots 0 and 1
            // show items and slots 2 and 3 are hidden.
            if(list.Count <= i)
            {
                _rewardItem[i].gameObject.SetActive(false);
                continue;
            }
            _rewardItem[i].gameObject.SetActive(true);
            _rewardItem[i].SetCommonStyle(list[i].item_index, list[i].item_count);
            _rewardItem[i].SetUseToolTip();
        }
    }

    void SetTapObject()
    {
        var list = _rewardTab.GetTabObjects();

        for (int i = 0; i < list.Count; i++)
        {
            list[i].Show();

            if (i == 0)
                list[i].EnableTab();
            else
                list[i].DisableTab();

            // Tab i gets index i + 1, so the first tab is Guild (1) and the second is Persnal (2).
            list[i].SetUniqueIndex(i + 1);
        }
    }

    void TabChange(UITabButton sc)
    {
        _rewardType = (eGuildSurvivalRewardType)sc.GetUniqueIndex();
        CreateGrid();
        SetRank();
    }

    void CreateGrid()
    {
        // The grid takes untyped items, so the table's rows for the current type are copied into
        // an ArrayList.
        ArrayList list = new ArrayList();

        var dataList = GameData.GetTable<DataTable.Guild_Survival_Ranking_Reward>().GetRewardList((int)_rewardType);

        foreach (var data in dataList)
        {
            list.Add(data);
        }

        _grid.SetData(list);
    }
    #endregion

    #region userAciton
    public void OnClickClose()
    {
        Exit();
    }
    #endregion
}
