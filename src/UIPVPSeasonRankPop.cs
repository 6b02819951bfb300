/*
 * Popup for the current PVP league season. It shows the player's tier, rank, points, streaks and
 * win record, the reward for the current rank, and a ranking grid under a season tab and a friend
 * tab. Setup reads cached QueryData._Pvp data and registers OnExit as the back key, and OnExit
 * destroys the popup and removes that entry. Both tabs end in CreateGrid, which fills the shared
 * grid and sets each row's _OnWisper to OnExit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataTable;
using PacketModel;
using UnityEngine;

public class UIPVPSeasonRankPop : MonoBehaviour
{
    public UILabel _seasonInfo;
    public UILabel _tierName;
    public UILabel _myRank;
    public UILabel _myRankRate;
    public UILabel _myRankPoint;
    public UILabel _myContinueWin;
    public UILabel _myMaxContinueWin;
    public UILabel _myWinLose;
    public UILabel _myWinRate;
    public GameObject _noReward;
    public GameObject _noRanking;
    public List<UIDataModel.UIItemObject> _rewardList;

    public UIBaseGrid _grid;
    public GameObject _blankRankOffset;
    public GameObject _noHaveInfoSeasonLable;
    public GameObject _noHaveInfoFriendLable;
    public UISprite _tierIcon;
    private eBattleModeType _currentMode = eBattleModeType.Warrior_Hall_League_AttDef;

    public void OnClickRankReward()
    {
        var rankRewardPop = BLUtils.CreateGameObjectWithParent(
            UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1),
            ConstValues.PopsNames._seasonRewardPop);
    }

    public void Setup()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnExit);

        SetSeasonInfo();

        var myRankInfo = QueryData._Pvp._pvpLeagueMineInfo;
        var tierData = GameData.GetTable<DataTable.PVPLeaguePromotion>().GetData(myRankInfo.tier);

        // The rank comes from the season top list, not from _pvpLeagueMineInfo, so a player
        // outside that list gets rank 0.
        var mySeasonRank = GetMyRankFromTopRank();

        _tierName.text = DataString.GetUIString(tierData.League_Tier_String);
        BLUtils.NGUISpriteChange(_tierIcon, tierData.Icon_Resource_Name, false);
        _myRank.text = string.Format("{0}", mySeasonRank.rank);
        _myRankPoint.text = string.Format("{0}", myRankInfo.rp);
        _myContinueWin.text = DataString.GetUIString("League_WinningStreak_ing", 
            new [] { "<>value<>",   myRankInfo.continue_win.ToString() });
        _myMaxContinueWin.text = DataString.GetUIString("Pvp_contents_WinningStreak_AccumSum", 
            new [] { "<>value<>",   myRankInfo.max_continue_win.ToString() });
        _myWinLose.text = DataString.GetUIString("Pvp_contents_WinLose", 
            new[] { "<>win<>",  myRankInfo.season_win.ToString(), "<>lose<>", myRankInfo.season_lose.ToString() });
        _myWinRate.text = DataString.GetUIString("League_WinRate", 
            new[] {"<>value<>", GetWinAverage(myRankInfo.season_win, myRankInfo.season_lose)});
        _myRankRate.text = BLUtils.GetRankPersentString(
            BLUtils.GetRankPersent(mySeasonRank.rank, myRankInfo.total_user_count));
        // Rank 0 shows both markers. SetNowRewardItem can also show _noReward for a ranked player
        // whose rank and tier have no reward rows.
        _noReward.SetActive(mySeasonRank.rank == 0);
        _noRanking.SetActive(mySeasonRank.rank == 0);
        SetNowRewardItem(mySeasonRank.rank);
    }
    
    SubTopRanking GetMyRankFromTopRank()
    {
        // Matches entries on auth_idx. When there is no match, a placeholder with rank 0 is
        // returned, so callers never get null.
        var mySeasonRank = QueryData._Pvp._rankList.Find(obj => obj.auth_idx.Equals(QueryData._HeroInfo._MemberInfo.auth_idx));
        if (mySeasonRank == null)
        {
            mySeasonRank = new SubTopRanking()
            {
                rank = 0,
                auth_idx = QueryData._HeroInfo._MemberInfo.auth_idx
            };
        }

        return mySeasonRank;
    }

    private void SetNowRewardItem(int rank)
    {

        // All slots are hidden first, so slots filled earlier stay hidden when fewer rewards
        // apply.
        _rewardList.ForEach(o => o.gameObject.SetActive(false));

        var rewardData  = GameData.GetTable<PVPLeagueSeasonReward>().GetRewardByRankTier(rank, QueryData._Pvp._pvpLeagueMineInfo.tier);
        if (rank == 0 || rewardData == null || rewardData.Count == 0)
        {
            _noReward.SetActive(true);
            return;
        }

        _noReward.SetActive(false);

        // Each reward row fills the slot at the same index, so the table must return no more rows
        // than _rewardList has slots.
        for (int i = 0; i < rewardData.Count; i++)
        {
            _rewardList[i].gameObject.SetActive(true);
            _rewardList[i].SetCommonStyle(rewardData[i].Reward_Item_Idx, rewardData[i].Reward_Item_Count, eBattleModeType.Non);
            _rewardList[i].SetUseToolTip();
        }

    }

    private string GetWinAverage(float win, float lose)
    {
        // When both are zero the rate is 0, which avoids a division by zero. 3 wins and 1 loss
        // give 75, formatted with one decimal as 75.0.
        var winRate = (win == 0 && lose == 0) ? 0 : win / (win + lose) * 100f;
        return string.Format("{0:N1}", winRate);
    }

    private void SetSeasonInfo()
    {
        var now = QueryData._Pvp.GetLeagueSeasonTimeInfo(eBattleModeType.Warrior_Hall_League_Main);
        var start = BLUtils.UnixTimeStampToLocalDateTimeForDB(now.now_season_start_time);
        var end = BLUtils.UnixTimeStampToLocalDateTimeForDB(now.now_season_end_time);
        _seasonInfo.text = DataString.GetUIString("league_rank_season_text", new string[]
            {
                "<>value1<>", now.now_season_idx.ToString(),
                "<>month1<>", start.Month.ToString(),
                "<>day1<>", start.Day.ToString(),
                "<>month2<>", end.Month.ToString(),
                "<>day2<>", end.Day.ToString(),
            }
            );
    }

    public void OnTabRank(bool isChecked)
    {
        if (isChecked == false)
            return;

        SetNoRankInfo(QueryData._Pvp._rankList, eRankTabType.season);

        var rankList = QueryData._Pvp._rankList;
        if(rankList != null)
            rankList = QueryData._Pvp._rankList.FindAll(o =>
            {
                // Drops the player's own entry when its rank is above 100, so an own rank outside
                // the top hundred is not listed.
                if (o.auth_idx == QueryData._HeroInfo._MemberInfo.auth_idx && o.rank > 100)
                    return false;

                return true;
            });

        CreateGrid(rankList);
    }

    public void OnTabFriend(bool isChecked)
    {
        if (isChecked == false)
            return;
        //데이터 있으면 Click 1 이후는 캐쉬 사용
        if (QueryData._Pvp._pvpMatchFriendRankList != null && QueryData._Pvp._pvpMatchFriendRankList.Count > 0)
        {
            CreateFriendGrid();
            return;
        }

        //데이터 없으면 최초 한 번 요청
        var myTier =  QueryData._Pvp._pvpLeagueMineInfo.tier;
        // The request carries the pvp type of _currentMode and the player's tier. The callback
        // ignores its result argument and builds the grid from
        // QueryData._Pvp._pvpMatchFriendRankList.
        Network.ServerControl._RealServer.RankingInfoForFriend(
            RankingBase.GetPvpType(_currentMode).ToString(), myTier, (result) => 
            {
                CreateFriendGrid();
            });
    }

    void CreateFriendGrid()
    {
        var gridList = QueryData._Pvp._pvpMatchFriendRankList.FindAll(o => o.rank > 0);

        SetNoRankInfo(gridList, eRankTabType.friend);

        // Orders friends by rank_grade highest first, then rp highest, then level highest, with
        // auth_idx ascending settling the remaining ties.
        var friendRankList = gridList.OrderByDescending(o => o.rank_grade).ThenByDescending(o => o.rp).ThenByDescending(o => o.level).ThenBy(o => o.auth_idx).ToList();

        // Overwrites the rank field of the cached entries with their position in this order. Two
        // friends of equal grade with 1200 and 900 rp become ranks 1 and 2, whatever their season
        // ranks.
        for (int i = 0; i < friendRankList.Count; i++)
        {
            friendRankList[i].rank = i + 1;
        }

        CreateGrid(friendRankList);
    }

    void SetNoRankInfo(List<SubTopRanking> list, eRankTabType type)
    {
        // A null list counts as empty. The blank panel can show for either tab, but only the label
        // of the tab passed in can appear.
        var isZeroList = (list == null || list.Count == 0);
        _blankRankOffset.SetActive(isZeroList);
        _noHaveInfoFriendLable.gameObject.SetActive((type == eRankTabType.friend) ? isZeroList : false);
        _noHaveInfoSeasonLable.gameObject.SetActive((type == eRankTabType.season) ? isZeroList : false);
    }

    private void CreateGrid(List<SubTopRanking> rankList)
    {
        // With nothing to show, the grid is hidden and keeps its previous data, and the blank
        // panel from SetNoRankInfo covers the empty case.
        if (rankList == null || rankList.Count == 0)
        {
            _grid.gameObject.SetActive(false);
            return;
        }

        _grid.gameObject.SetActive(true);

        var dataList = new ArrayList();
        rankList.ForEach(o => dataList.Add(o));

        _grid.SetData(dataList);
        
        SetChildModelCallback();
    }

    private void SetChildModelCallback()
    {
        var items = _grid.GetAllItemObject();
        if (items == null || items.Count == 0)
            return;

        for (int i = 0; i < items.Count; i++)
        {
            var item = items[i] as UIPVPSeasonRankModel;
            item._OnWisper = OnExit;
        }
    }

    public void OnExit()
    {
        Destroy(gameObject);
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnExit);
    }

    public enum eRankTabType
    {
        season,
        friend,
    }
}
