/*
 * Popup listing PVP league season rewards under two tabs. Each tab handler rebuilds the grid from
 * the PVPLeagueSeasonReward rows of its reward type. AddReward groups the rows by key, so each key
 * becomes one grid entry that carries all of its items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataTable;
using PacketModel;
using UIDataModel;
using UnityEngine;

public class UIPVPRankingRewardPop : MonoBehaviour
{
    public UIBaseGrid _grid;

    private ItemInfo NewItemInfo(int idx, int count)
    {
        var rewardItem = new ItemInfo();
        rewardItem.item_index = idx;
        rewardItem.item_count = count;

        return rewardItem;
    }

    private void CreateGrid(ePVPLeagueSeasonRewardType type)
    {
        var gridDataList = new ArrayList();
        var rankReward = new Dictionary<int, PvpWRakingRewardInfo>();
        List<PvpWRakingRewardInfo> rankRewardList = null;

        var rewardDataList = GameData.GetTable<PVPLeagueSeasonReward>().GetRewardListByRewardType(type);

        switch (type)
        {
            case ePVPLeagueSeasonRewardType.best:
                foreach (var rewardData in rewardDataList)
                {
                    // Best-ranking rows cover a rank range, and each rank in it gets its own
                    // entry. A row with Ranking_Min 4 and Ranking_Max 6 adds its item to ranks 4,
                    // 5 and 6.
                    for (int i = rewardData.Ranking_Min; i <= rewardData.Ranking_Max; i++)
                    {
                        AddReward(rankReward,rewardData, i, eRankCndTypeIdx.Rank_GradeFix);
                    }
                }
                rankRewardList = rankReward.Values.ToList();
                break;
            default:
                foreach (var rewardData in rewardDataList)
                {
                    // Tier rows are keyed by tier index, so several rows for one tier merge into a
                    // single entry with several items.
                    AddReward(rankReward,rewardData, rewardData.Tier_IDX, eRankCndTypeIdx.Rank_TopClass);
                }

                rankRewardList = rankReward.Values.ToList();
                // Descending order puts the highest tier index first.
                rankRewardList.Sort((x, y) => y._rankNumber.CompareTo(x._rankNumber));

                break;
        }

        rankRewardList.ForEach(o=> gridDataList.Add(o));

        _grid.SetData(gridDataList);
    }

    /// <summary>
    /// The first row for a key creates the entry with its rank type and first item. Later rows with
    /// the same key only add their item, so the entry keeps the first row's rank type.
    /// </summary>
    private void AddReward(Dictionary<int, PvpWRakingRewardInfo> rewardDic, Model.Pvp_League_Season_Reward info, int rewardKey, eRankCndTypeIdx rankType)
    {
        if (rewardDic.ContainsKey(rewardKey) == false)
        {
            var reward = new PvpWRakingRewardInfo() { _rankNumber = rewardKey };
            reward._rewardItem = new List<ItemInfo>();
            reward._rankType = rankType;
            reward._rewardItem.Add(NewItemInfo(info.Reward_Item_Idx, info.Reward_Item_Count));
            rewardDic.Add(rewardKey, reward);
        }
        else
        {
            rewardDic[rewardKey]._rewardItem.Add(NewItemInfo(info.Reward_Item_Idx, info.Reward_Item_Count));
        }
    }

    //-------------------------------------------------------

    public void OnTabBest(bool bChecked)
    {
        if (bChecked)
            CreateGrid(ePVPLeagueSeasonRewardType.best);
    }
    
    public void OnTabTier(bool bChecked)
    {
        if (bChecked)
            CreateGrid(ePVPLeagueSeasonRewardType.tier);
    }

    public void OnClickClose()
    {
        Exit();
    }

    private void Exit()
    {
        Destroy(gameObject);
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Exit);
    }

    public class RewardItem
    {
        public int _rank;
        public List<ItemInfo> _itemList = new List<ItemInfo>();
    }
}
