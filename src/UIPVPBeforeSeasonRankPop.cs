/*
 * Popup listing last season's PVP league results. Setup registers the back key, writes the title,
 * fills the player's own summary and builds the top-ranking grid from cached QueryData._Pvp data.
 * Each row's player-info callback is set to OnClickExit, which destroys the popup and removes the
 * back-key entry that Setup added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PacketModel;
using UnityEngine;

public class UIPVPBeforeSeasonRankPop : MonoBehaviour
{
    public UIBaseGrid _grid;
    public UISprite _myTier;
    public UILabel _myRank;
    public UILabel _myRankRate;
    public UILabel _myWinLose;
    public UILabel _myContinueWin;
    public UILabel _title;
    public GameObject _noHaveMyInfo;

    public void Setup(eBattleModeType modeType)
    {
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickExit);

        SetTitle(modeType);
        SetMyInfo();
        CreateGrid();
    }

    private void SetTitle(eBattleModeType modeType)
    {
        var now = QueryData._Pvp.GetLeagueSeasonTimeInfo(modeType);
        // The previous season is the current index minus one, so current season 5 puts 4 in the
        // title.
        _title.text = DataString.GetUIString("league_season_before_title", new[] { "<>value<>", (now.now_season_idx - 1).ToString() });
    }
    
    private bool HaveMyInfo()
    {
        // A stored rank of 0 means the player had no ranking last season, and the summary is then
        // replaced by _noHaveMyInfo.
        return QueryData._Pvp._pvpLeagueBeforeMineInfo.before_season_rank != 0;
    }

    private void SetMyInfo()
    {
        var have = HaveMyInfo();
        _noHaveMyInfo.SetActive(!(have));

        if (have == false)
            return;

        var info = QueryData._Pvp._pvpLeagueBeforeMineInfo;
        BLUtils.SetTierIcon(info.before_season_tier, _myTier);
        _myRank.text = string.Format("{0}", info.before_season_rank);
        _myRankRate.text = BLUtils.GetRankPersentString(BLUtils.GetRankPersent(info.before_season_rank, info.total_user_count));
        _myWinLose.text = DataString.GetUIString("Pvp_contents_WinLose", new [] { "<>win<>", info.before_season_win.ToString() , " <>lose<>", info.before_season_lose.ToString() });
        _myContinueWin.text = DataString.GetUIString("Pvp_contents_WinningStreak_AccumSum", new [] { "<>value<>", info.before_season_max_continue_win.ToString() });
    }

    private void CreateGrid()
    {
        var dataList = new ArrayList();
        var rankList = new List<SubTopRanking>();

        var topRanking = QueryData._Pvp._leagueBeforeSeasonTopRank;
        // Sorts the shared cached list in place by rank, lowest first, so rank 1 comes first and
        // the cache keeps this order afterwards.
        topRanking.Sort((x, y) => x.season_rank.CompareTo(y.season_rank));

        // Copies each league entry into a SubTopRanking, the type UIPVPSeasonRankModel rows read.
        // Here tier becomes rank_grade and teamlevel becomes level.
        QueryData._Pvp._leagueBeforeSeasonTopRank.ForEach(o => rankList.Add(new SubTopRanking()
        {
            server_idx = o.server_idx, auth_idx = o.auth_idx, rank = o.season_rank, nickname = o.nickname, guild_name = o.guild_name, delegate_hero_index = o.delegate_hero_idx, rank_grade = o.tier, rp = o.rp, level = o.teamlevel, vip_level = o.vip_level
        }));

        rankList.ForEach(o=> dataList.Add(o));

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
            // Lets a row close this popup through the callback it hands to the friend info popup.
            item._OnWisper = OnClickExit;
        }
    }

    public void OnClickExit()
    {
        Destroy(gameObject);
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickExit);
    }
}
