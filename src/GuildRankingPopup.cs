/*
 * Shows a two-tab popup of guild survival rankings: one tab lists guilds and the other lists
 * individual players, and each tab has its own grid and its own "my entry" panel. Setup registers
 * TabChange with the tab control and numbers the tabs 1 and 2, so a tab's unique index casts
 * directly to eGuildSurvivalRankingType. It then fills the grid and the panel for the default
 * Guild type. Each tab switch stores the new type in _rankingType and reruns CreateGrid and
 * SetRank, which both read that field and the data cached on QueryData._Guild. When no own rank
 * record exists, SetRank falls back to the player's guild or member info, a not-found rank text
 * and a GSP of 0.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PacketModel;
using UIDataModel;
using UnityEngine;
using static GuildHelper;

public class GuildRankingPopup : GuildPopBase
{
    #region 초기화
    /// <summary>
    /// Guild (1) and Persnal (2) match the unique indexes that SetTapObject gives the tabs (i + 1).
    /// No tab is given None.
    /// </summary>
    public enum eGuildSurvivalRankingType : int
    {
        None = 0,
        Guild = 1,
        Persnal
    }

    public UITabButton_Control _rankingTab;
    public GameObject _guildGridObj;
    public GameObject _userGridObj;

    public UIBaseGrid _guildGrid;
    public UIBaseGrid _userGrid;

    public GameObject _myGuildInfoObj;
    public GameObject _myInfo;

    public GuildEmblem _emblem;
    public UILabel _guildLv;
    public UILabel _guildName;
    public UILabel _guidGSP;
    public UILabel _guildRank;

    public UIHeroFaceAnimation _heroIcon;
    public List<GameObject> _guildGrade;

    public UILabel _myLv;
    public UILabel _myNickName;
    public UILabel _myGSP;
    public UILabel _myRank;

    #region parameter
    /// <summary>
    /// Starts at Guild to match the first tab, which SetTapObject enables. CreateGrid and SetRank
    /// both read it.
    /// </summary>
    eGuildSurvivalRankingType _rankingType = eGuildSurvivalRankingType.Guild;
    #endregion

    #region OnEnable
    /// <summary>
    /// The callback is registered before the tabs are numbered, and the grid and panel are then
    /// built for the current _rankingType.
    /// </summary>
    public void Setup()
    {
        _rankingTab.Setup(TabChange, null);
        SetTapObject();
        CreateGrid();
        SetRank();
    }

    void SetTapObject()
    {
        var list = _rankingTab.GetTabObjects();

        for (int i = 0; i < list.Count; i++)
        {
            list[i].Show();

            // Only the first tab starts enabled, which matches the initial Guild value of
            // _rankingType.
            if (i == 0)
                list[i].EnableTab();
            else
                list[i].DisableTab();

            // Tab i gets index i + 1, so the first tab becomes 1 (Guild) and the second becomes 2
            // (Persnal).
            list[i].SetUniqueIndex(i + 1);
        }

    }

    public void SetRank()
    {
        // Only one "my entry" panel is visible at a time, but both are filled below whichever tab
        // is active.
        BLUtils.SetGameObjectActive(_myGuildInfoObj, _rankingType == eGuildSurvivalRankingType.Guild);
        BLUtils.SetGameObjectActive(_myInfo, _rankingType == eGuildSurvivalRankingType.Persnal);

        var guildData = QueryData._Guild._guildSurvivalMyGuildRank;
        if (guildData != null)
        {
            // The comma-formatted rank replaces the <>value<> token in the localized template; for
            // example, rank 1234 is inserted as "1,234".
            SetGuildData(DataString.GetUIString("Guild_Survival_Ranking", "<>value<>", BLUtils.SetCommaString(guildData.rank))
                        ,BLUtils.GetLevelString(guildData.level)
                        , GuildHelper.GetDisplayGuildName(guildData.name,_guildName)
                        , BLUtils.SetCommaString(guildData.gsp)
                        , guildData.color_idx, guildData.emblem_idx, guildData.bg_idx);
        }
        else
        {
            // No guild rank record exists, so the player's own guild info supplies the level, name
            // and emblem, and the GSP is shown as 0.
            var myGuildData = QueryData._Guild._guildInfo;
            SetGuildData(DataString.GetUIString("user_info_ranking_info_not_found")
                        , BLUtils.GetLevelString(myGuildData.level)
                        , GuildHelper.GetDisplayGuildName(myGuildData.name,_guildName)
                        , BLUtils.SetCommaString(0)
                        , myGuildData.color_idx, myGuildData.emblem_idx, myGuildData.bg_idx);
        }

        var rankData = QueryData._Guild._guildSurvivalMyRank;
        if (rankData != null)
        {
            // permission_idx is 1-based, and subtracting 1 turns it into an index into
            // _guildGrade: permission 1 lights _guildGrade[0].
            SetUserData(rankData.delegate_hero_idx
                      , rankData.permission_idx - 1
                      , DataString.GetUIString("Guild_Survival_Ranking", "<>value<>", BLUtils.SetCommaString(rankData.rank))
                      , BLUtils.GetLevelString(rankData.level)
                      , rankData.nickname
                      , BLUtils.SetCommaString(rankData.gsp));
        }
        else
        {
            // Fallback: grade index 0 and the player's own member info are used, with the GSP
            // shown as 0.
            SetUserData(QueryData._HeroInfo._MemberInfo.delegate_hero_idx
                      , 0
                      , DataString.GetUIString("user_info_ranking_info_not_found")
                      , BLUtils.GetLevelString(QueryData._HeroInfo._MemberInfo.level)
                      , QueryData._HeroInfo._MemberInfo.nickname
                      , BLUtils.SetCommaString(0));

        }

    }

    void SetGuildData(string rank, string lv, string nick ,string gsp ,int color, int emblem, int bg)
    {
        BLUtils.SetLabelText(_guildRank, rank);
        BLUtils.SetLabelText(_guildLv, lv);
        BLUtils.SetLabelText(_guildName, nick);
        BLUtils.SetLabelText(_guidGSP, gsp);

        _emblem.SetEmblem(color, emblem, bg);
    }

    void SetUserData(int heroIdx, int permission_idx ,string rank, string lv, string nick, string gsp)
    {
        // Every grade object is hidden first, so only the chosen one stays visible when the data
        // changes between calls.
        _guildGrade.ForEach(obj => { obj.SetActive(false); });
        _guildGrade[permission_idx].SetActive(true);

        HeroIcon(heroIdx);

        BLUtils.SetLabelText(_myRank, rank);
        BLUtils.SetLabelText(_myLv, lv);
        BLUtils.SetLabelText(_myNickName, nick);
        BLUtils.SetLabelText(_myGSP, gsp);
    }

    void HeroIcon(int heroSeq)
    {
        _heroIcon.SetHero((eUnitName)(heroSeq), true);
    }

    void TabChange(UITabButton sc)
    {
        // The tab's index (1 or 2) becomes the ranking type that CreateGrid and SetRank read next.
        _rankingType = (eGuildSurvivalRankingType)sc.GetUniqueIndex();
        CreateGrid();
        SetRank();
    }

    void CreateGrid()
    {
        // The grid takes untyped items, so the cached list is copied into an ArrayList.
        ArrayList list = new ArrayList();


        if (_rankingType == eGuildSurvivalRankingType.Guild)
        {
            _guildGridObj.SetActive(true);
            _userGridObj.SetActive(false);

            var guildSurvivalTops = QueryData._Guild._guildSurvivalGuildTopRank;

            // OrderBy sorts ascending, so rank 1 comes first whatever order the cached list has.
            foreach (var guildSurvivalTop in guildSurvivalTops.OrderBy(item => item.rank))
            {
                list.Add(guildSurvivalTop);
            }
            _guildGrid.SetData(list);
        }
        else
        {
            // Only the grid for the chosen type is shown, and only that grid gets new data.
            _guildGridObj.SetActive(false);
            _userGridObj.SetActive(true);

            var userSurvivalRanks = QueryData._Guild._guildSurvivalUserTopRank;

            foreach (var guildSurvivalRank in userSurvivalRanks.OrderBy(item => item.rank))
            {
                list.Add(guildSurvivalRank);
            }
            _userGrid.SetData(list);
        }
    }

    #endregion

    #endregion

    #region userAciton
    public void OnClickClose()
    {
        Exit();
    }
    #endregion

}
