/*
 * Drives the arena lobby popup: it shows the player's rank, weekly change, best rank, challenge
 * tickets, refresh cost and reward tier, keeps a three-slot hero roster, and lists either
 * challengers or ranking rows in two grids. Setup builds the hero icons and fills every label from
 * QueryData and GameData, then a one-second coroutine counts down the battle cooldown. Tab
 * callbacks and button handlers call the server, and each server callback rebuilds a grid from the
 * lists cached in QueryData._BestHeroInfo. A challenge passes ticket, roster and cooldown checks,
 * possibly through buy popups, before CallbackImmediateOk starts the battle and loads the play
 * scene.
 */
using DataForm;
using DataTable;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPopPvpArenaLobby : UIBaseModel
{
    [HideInInspector]
    public static int pvpArenaMapIdx = 202001;

    public UILabel _refreshCost;
    public UILabel _challengeCount;
    public UILabel _weeklyScore;
    public UILabel _bestScore;
    public UILabel _warPoint;

    public RankingBase _rankInfo;
    public List<GameObject> _heroIconSlotParent;
    public GameObject _heroSlotIcon;

    public GameObject _tabObjectRanking;

    public UIButtonToogle _heroSlotIconToogle;
    public UIButtonToogle _refreshBtnToogle;
    public UIButtonToogle _refreshBuyBtnToogle;

    public UIButtonToogle _vipBuyToogle;

    public GameObject _challengePrefab;
    public GameObject _rankingPrefab;

    public GameObject _rewarditemObj;
    public GameObject _noRewardObj;
    public UIRewardBase _rewardItem;

    public UILabel _buyTicketCost;
    public UILabel _coolTime;

    public GameObject _timeObject;
    public GameObject _refreshGem;

    public GameObject _blankObject;
    public GameObject _blankNoFriend;
    public GameObject _blankNoGuild;
    public GameObject _blankNoUseList;

    public UIBaseGrid _rankGrid;
    public UIBaseGrid _challengeGrid;

    public UITabButton_Control _rootTapControl;
    public UITabButton_Control _detailTabControl;

    public UISkillIconModel _leaderSkill;

    private PvpBestHeroMatchRule _ruleTable;

    /// <summary>
    /// Built once in CreateEmptyHeroSlot, one icon per entry of _heroIconSlotParent; SetSlot
    /// indexes this list and _playerSlots with the same index.
    /// </summary>
    private List<UIDataModel.UnitIconModelBase> _heroIcons = new List<UIDataModel.UnitIconModelBase>();
    /// <summary>
    /// Roster of chosen heroes, with eUnitName.none marking an empty slot; slot 0 is treated as the
    /// leader by GetLeaderHeroNo.
    /// </summary>
    private List<eUnitName> _playerSlots = new List<eUnitName>();

    /// <summary>
    /// Row picked in BtnChallenge, kept so CallbackImmediateOk can read the opponent after the buy
    /// or cooldown popups return.
    /// </summary>
    private UIArenaGridData _gridData;

    /// <summary>
    /// Sent to the server as 1 or 0 in BestPVPHeroBattleStart to say the cooldown is being skipped
    /// with gems.
    /// </summary>
    bool _useCoolTime = false;
    /// <summary>
    /// Selected sub tab, compared against eTabType: 0 top ranking, 1 friends, 2 guild.
    /// </summary>
    int _currentDetail = 0;
    /// <summary>
    /// Selected root tab: 0 shows the ranking grid, any other value the challenge grid; it starts
    /// at 1, so the lobby opens on challengers.
    /// </summary>
    int _currentRoot = 1;
    int _enableSlotCount = 3;

    /// <summary>
    /// Captured once in Setup; InitUserOnceSetupChallengeTabInfo uses it to fetch challengers after
    /// a user who started with no heroes has registered some.
    /// </summary>
    bool _isEmptyHeroSlot = false;

    /// <summary>
    /// Values are cast to int and sent to the server by ReflashChallengeList; auto is used after
    /// rank-change battle errors.
    /// </summary>
    public enum eReflashType {
        useGem = 1,
        freeGem = 2,
        auto = 71
    }

    public enum eTabType {
        rank,
        friend,
        guild
    }

    void Start()
    {
        Setup();
    }

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so _ruleTable is still null then and
    /// SetData starts the countdown instead; on later re-enables (for example after BtnHeroSelect
    /// hid the object, which stops its coroutines) this restarts it.
    /// </summary>
    void OnEnable()
    {
        SetContentTitle(eBattleModeType.Arena_Expert);
        SetUpLeaderSkill();

        if (_ruleTable != null)
            StartCoroutine("IEnum_StartCoolTime");
    }

    public override void Show()
    {
        base.Show();

        // Turns the chat overlay on for the scene SceneLoader is targeting.
        UIManager._Instance.ChattingActvice(true, SingletonMono<SceneLoader>.Instance.GetTargetScene(), eBLChatTargetAnchor.None);
    }

    public void Setup()
    {
        // _isEmptyHeroSlot is set only when the server info exists; otherwise it keeps its false
        // default.
        if (QueryData._BestHeroInfo._myInfo != null)
            _isEmptyHeroSlot = 0 == QueryData._BestHeroInfo._myInfo._heroes.Count; // true 면 등록된 히어로가 없는 상태의 유저임

        SetTaps();
        // The rule table must be loaded before SetData, because SetRefreshCost reads refresh
        // values from it.
        _ruleTable = GameData.GetTable<PvpBestHeroMatchRule>();

        // Icons must exist before SetData, since SetSlot indexes _heroIcons.
        CreateEmptyHeroSlot();

        SetData();
    }

    /// <summary>
    /// Called after the hero selector changes the roster: rebuilds slots from server hero data,
    /// redraws icons and, for a first-time user, loads challengers.
    /// </summary>
    public override void RefreshUI()
    {
        base.RefreshUI();
        SetHero();
        SetSlot();
        InitUserOnceSetupChallengeTabInfo();
    }

    #region 탭 세팅
    /// <summary>
    /// The root tab control reports to TabRanking and the detail control to TabChallenge; each
    /// stores the pressed button's unique index and reloads the grid.
    /// </summary>
    void SetTaps()
    {
        _rootTapControl.Setup(TabRanking);
        _detailTabControl.Setup(TabChallenge);

        SetTabObj(_rootTapControl, _currentRoot);
        SetTabObj(_detailTabControl, _currentDetail);
    }

    public void TabRanking(UITabButton sc)
    {
        _currentRoot = sc.GetUniqueIndex();
        SetGridData();
    }

    public void TabChallenge(UITabButton sc)
    {
        _currentDetail = sc.GetUniqueIndex();
        SetGridData();
    }

    /// <summary>
    /// Shows every button, enables only the one at startTabIndex and stores each button's list
    /// position as its unique index, which the tab callbacks read back.
    /// </summary>
    void SetTabObj(UITabButton_Control control, int startTabIndex)
    {
        List<UITabButton> tabButtons = control.GetTabObjects();

        for(int i = 0; i < tabButtons.Count; i++)
        {
            tabButtons[i].Show();
            if (i == startTabIndex)
                tabButtons[i].EnableTab();
            else
                tabButtons[i].DisableTab();

            tabButtons[i].SetUniqueIndex(i);
        }
    }
    #endregion

    /// <summary>
    /// The challenge grid is drawn from the already cached challenge list when the root tab is 1;
    /// no ranking request is made here.
    /// </summary>
    void SetData()
    {
        if (_currentRoot == 1)
            CreateChallengeGrid();

        SetupRank();
        SetChallengeCount((GameData._PVPInfo.max_play_count - GameData._PVPInfo.contents_count), GameData._PVPInfo.max_play_count);
        SetRefreshCost(_ruleTable.GetValue(PvpBestHeroMatchRule.eMatchRule.Refresh_NeedGem));
        SetWeeklyRankChange();
        SetBestScore();
        SetHero();
        SetSlot();
        SetRefreshButton();
        SetRefreshBuyButton();
        SetRewardItem();


        StartCoroutine("IEnum_StartCoolTime");
    }

    /// <summary>
    /// Runs once per second while the cooldown lasts, lowering next_battle_time locally by one each
    /// tick rather than asking the server again.
    /// </summary>
    IEnumerator IEnum_StartCoolTime()
    {
        float waitTime = 1f;
        WaitForSeconds wait = new WaitForSeconds(waitTime);
        
        while (true)
        {
            bool isCoolTime = QueryData._BestHeroInfo.IsCoolTime();
            _timeObject.SetActive(isCoolTime);

            if (!isCoolTime)
            {
                // Clamps the stored seconds to zero so the label and later GetRemainTime calls
                // show 00:00.
                QueryData._BestHeroInfo._myInfo.next_battle_time = 0;
                _coolTime.text = GetRemainTime(QueryData._BestHeroInfo._myInfo.next_battle_time);

                // Rebuilds the challenge list when the cooldown ends, so rows reflect that battles
                // are available again.
                if (_currentRoot == 1)
                    CreateChallengeGrid();

                yield break;
            }

            _coolTime.text = GetRemainTime(QueryData._BestHeroInfo._myInfo.next_battle_time);
            yield return wait;
            QueryData._BestHeroInfo._myInfo.next_battle_time--;
        }
    }

    /// <summary>
    /// Converts seconds to a TimeSpan (10,000,000 ticks per second) and fills the two placeholders
    /// with its minute and second parts; for 125 seconds the values are "02" and "05". Whole hours
    /// are not shown, since TimeSpan.Minutes stays within 0 to 59.
    /// </summary>
    public string GetRemainTime(int second)
    {
        System.DateTime now = System.DateTime.Now;

        System.TimeSpan remainTs = new System.TimeSpan(10000000L * second);

        return DataString.GetUIString("BHM_UI_CoolTime", new string[] { "<>Value1<>", remainTs.Minutes.ToString("00"), "<>Value2<>", remainTs.Seconds.ToString("00") });
    }

    void SetRewardItem()
    {
        // The reward table picks a tier from the current rank and its percentage; an index of 0
        // means no tier, which shows the no-reward object instead.
        int idx = GameData.GetTable<BestPVP_Reward>().FindRankIdx(QueryData._BestHeroInfo._myInfo.rank_now, GetRankPer(QueryData._BestHeroInfo._myInfo.rank_now, QueryData._BestHeroInfo._myInfo.rank_total_count));
        
        BLUtils.SetGameObjectActive(_rewarditemObj, idx != 0);
        BLUtils.SetGameObjectActive(_noRewardObj, idx == 0);

        if (idx != 0)
        {
            List<PacketModel.ItemInfo> list = GameData.GetTable<BestPVP_Reward>().GetRewardItemList(idx);

            List<int> itemIdxs = new List<int>();
            List<int> itemCounts = new List<int>();
            // With an empty item list the method returns before Setup, leaving the reward object
            // active but not refilled.
            if(list == null || list.Count == 0)
            {
                return;
            }
            _rewardItem.Setup(null);
            for(int i = 0; i < list.Count; i++)
            {
                itemIdxs.Add(list[i].item_index);
                itemCounts.Add(list[i].item_count);
            }
            // Item indexes and counts are passed as two parallel arrays built in the same order.
            _rewardItem.SetItem(itemIdxs.ToArray(), itemCounts.ToArray(), eBattleModeType.Non);
        }
        // 보상 아이템 셋팅
    }

    void SetRefreshBuyButton()
    {
        _refreshBuyBtnToogle.Setup(true);
        // Shows the VIP ticket price for arena with thousands separators; the button itself is
        // always enabled.
        _buyTicketCost.text = BLUtils.SetCommaString(SingletonMono<UIVipManager>.Instance.GetCost(eVIPContent.arena));
    }

    void SetRefreshButton()
    {
        // Refresh is enabled only when every roster slot holds a hero.
        _refreshBtnToogle.Setup(IsFullSlot());
    }

    /// <summary>
    /// Resets the roster to _enableSlotCount empty slots, then copies the server hero list in
    /// order; it expects at most _enableSlotCount heroes, since it writes by index.
    /// </summary>
    void SetHero()
    {
        CreateEmptySlot();
        for (int i = 0; i < QueryData._BestHeroInfo._myInfo._heroes.Count; i++)
        {
            int unitNo = QueryData._BestHeroInfo._myInfo._heroes[i];
            _playerSlots[i] = (eUnitName)unitNo;
        }
    }

    void InitUserOnceSetupChallengeTabInfo()
    {
        // Runs only on the challenge root tab and only for a user who had no heroes at Setup but
        // has some now.
        if (0 < QueryData._BestHeroInfo._myInfo._heroes.Count && _isEmptyHeroSlot && _currentRoot == 1)
            SetChallengeList();
    }

    void CreateEmptySlot()
    {
        _playerSlots.Clear();

        for (int i = 0; i < _enableSlotCount; i++)
        {
            _playerSlots.Add(eUnitName.none);
        }
    }

    /// <summary>
    /// Maps 0 to -1 and passes any other value through as a unit name.
    /// </summary>
    eUnitName GetUnitName(int unitName)
    {
        return (eUnitName)(unitName == 0 ? -1 : unitName);
    }

    bool IsPlayerSlotEnable()
    {
        // True when the roster holds exactly _enableSlotCount entries; its result enables the hero
        // slot toggle.
        return _playerSlots.Count == _enableSlotCount;
    }

    void CreateEmptyHeroSlot()
    {
        _heroIcons.Clear();
        for (int i = 0; i < _heroIconSlotParent.Count; i++)
        {
            // Each parent receives a fresh copy of the icon template, hidden until SetSlot fills
            // it.
            GameObject icon = BLUtils.CopyGameObjectWithParent(_heroSlotIcon, _heroIconSlotParent[i]);
            UIDataModel.UnitIconModelBase tmp = icon.GetComponent<UIDataModel.UnitIconModelBase>();
            tmp.Hide();
            _heroIcons.Add(tmp);
        }
    }

    // 새로고침 코스트 정보 
    public void SetRefreshCost(int cost)
    {
        // When free refreshes remain, the label shows remaining over maximum, e.g. maximum 3 with
        // 1 used gives "2/3"; otherwise it shows the gem cost, and the gem icon is shown only in
        // that paid case.
        int useCount = QueryData._BestHeroInfo.ChallengerRefreshCount();
        int max = _ruleTable.GetValue(PvpBestHeroMatchRule.eMatchRule.Refresh_Free_Count);

        int remainCount = max - useCount;
        bool isFreeRefresh = QueryData._BestHeroInfo.IsFreeRefresh();

        string resultString = isFreeRefresh ? string.Format("{0}/{1}", remainCount, max) : string.Format("{0}", cost);
        BLUtils.SetLabelText(_refreshCost, resultString);

        BLUtils.SetGameObjectActive(_refreshGem, isFreeRefresh == false);
    }

    // 도전 횟수
    void SetChallengeCount(int current, int max)
    {
        BLUtils.SetLabelText(_challengeCount, string.Format("{0} / {1}", current, max));
    }

    // 랭킹 정보 가져옴
    void SetupRank()
    {
        // Both the rank and its percentage come from the cached server info, so callers refresh
        // that info first.
        _rankInfo.SetupMyRank(QueryData._BestHeroInfo._myInfo.rank_now);
        _rankInfo.SetupMyRankPersent(QueryData._BestHeroInfo._myInfo.rank_now, QueryData._BestHeroInfo._myInfo.rank_total_count);
    }

    void SetUpLeaderSkill()
    {
        List<int> heroes = QueryData._BestHeroInfo._myInfo._heroes;
        // Uses the first registered hero as leader, or -1 when the player has none.
        eUnitName unitno = (eUnitName)(heroes.Count == 0 ? -1 : heroes[0]);
        _leaderSkill.SetLeaderSkill(unitno);
    }

    // 지난주랑 비교해서 순위 증감 알려줌
    void SetWeeklyRankChange()
    {
        // The label shows an up or down symbol from the helper plus the size of the move, e.g.
        // last week 10, now 7 gives "3"; no change shows only the symbol.
        int upDownRankChange = Mathf.Abs(QueryData._BestHeroInfo._myInfo.rank_before_weekly - QueryData._BestHeroInfo._myInfo.rank_now);
        string strUpDownRankChange = upDownRankChange != 0 ? upDownRankChange.ToString() : string.Empty;

        _weeklyScore.text = string.Format("{0} {1}", BLUtils.GetSimbolUpDownRankingWithSetColor(QueryData._BestHeroInfo._myInfo.rank_now, QueryData._BestHeroInfo._myInfo.rank_before_weekly), strUpDownRankChange);
    }

    void SetBestScore()
    {
        _bestScore.text = QueryData._BestHeroInfo._myInfo.best_rank.ToString();
    }

    /// <summary>
    /// Asks the server for new challengers; the callback rebuilds the grid and updates the refresh
    /// label, the top menu and the rank labels.
    /// </summary>
    void ReflashChallengeList(eReflashType type)
    {
        Network.ServerControl._RealServer.BestPVPChallengeListRefresh((int)type, (string result) =>
        {
            CreateChallengeGrid();

            SetRefreshCost(_ruleTable.GetValue(PvpBestHeroMatchRule.eMatchRule.Refresh_NeedGem));

            UIManager._Instance.UpdateTopMenu();

            SetupRank();
            SetWeeklyRankChange();
        });
    }

    public void BtnRefresh()
    {
        int useCount = QueryData._BestHeroInfo.ChallengerRefreshCount();
        // The refresh limit comes from the balance table, separately from the free-refresh count
        // used for the label.
        var maxRefreshCount = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Arena_Renewal_Max_Number);

        // 새로고침 가능 횟수가 max 같거나 높을 때 새로고침 불가 메세지 처리
        if (maxRefreshCount <= useCount)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Content_Refresh_Impossible_Info"));
            return;
        }

        // A free refresh costs 0, so the gem check below is made with that cost.
        int cost = QueryData._BestHeroInfo.IsFreeRefresh() ? 0 : _ruleTable.GetValue(PvpBestHeroMatchRule.eMatchRule.Refresh_NeedGem);

        if (UIContentChecker.EnoughtGem(cost) == false)
        {
            string uiString = DataString.GetUIString("Jam_Lack_Popup");
            UIContentChecker.EnoughtGemLessGemCreatePop(cost, uiString, null,null,null,null);
            return;
        }

        // Free refreshes go straight to the server; paid ones first show a confirmation with the
        // remaining refresh count and the gem price.
        if (QueryData._BestHeroInfo.IsFreeRefresh())
        {
            RefreshCallBack(cost);
        }
        else
        {
            BLUtils.CreateDialoguePopEtcItem(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("BHM_UI_TargetRefresh"),
                DataString.GetUIString("BHM_RefreshMember1", new string[] { "<>value<>", BLUtils.SetCommaString(maxRefreshCount - useCount) }),
                DataString.GetUIString("Dialogue_Yes"),
                DataString.GetUIString("Dialogue_No"),
                DataForm.ItemHeader.GetEtcItemByType(eItem_Type_Idx.Cash_Free),
                string.Format("{0}", cost), (bool isYes) =>
            {
                if (isYes)
                {
                    RefreshCallBack(cost);
                }
            });
        }
    }

    public void RefreshCallBack(int cost)
    {
        // The refresh type is chosen again at send time from the current free-refresh state.
        eReflashType type = QueryData._BestHeroInfo.IsFreeRefresh() ? eReflashType.freeGem : eReflashType.useGem;
        ReflashChallengeList(type);
    }

    public void BtnRewardList()
    {
    }

    public void BtnHeroSelect()
    {
        List<eUnitName> enableSlots = _playerSlots.FindAll((eUnitName o) => o.Equals(eUnitName.none));

        gameObject.SetActive(false);
        // The roster list is passed by reference so the selector can change it; the lobby hides
        // itself while the selector is open.
        UIManager._Instance.CreateHeroArenaSelector(ref _playerSlots);
    }

    /// <summary>
    /// Loops over the slot parents and indexes _playerSlots and _heroIcons with the same index, so
    /// the roster must hold at least as many entries as there are parents.
    /// </summary>
    public void SetSlot()
    {
        for (int i = 0; i < _heroIconSlotParent.Count; i++)
        {
            if (_playerSlots[i] == eUnitName.none)
            {
                _heroIcons[i].Hide();
                continue;
            }

            QueryForm.HeroInfoData userHero = QueryData._HeroInfo.FindHeroInfoUnitName((int)_playerSlots[i]);
            _heroIcons[i].Setup(userHero);
            _heroIcons[i].SetHeroFaceAni(_playerSlots[i]);
        }

        // The slot toggle follows IsPlayerSlotEnable, and the war point total is updated after the
        // icons are set.
        _heroSlotIconToogle.Setup(IsPlayerSlotEnable());

        SetWarPoint();
    }

    private void SetWarPoint()
    {
        int warpoint = 0;
        // Adds the _WarPoint of every icon, including hidden ones.
        _heroIcons.ForEach(
            (UIDataModel.UnitIconModelBase obj) => {
                warpoint += obj._WarPoint;
            });
        _warPoint.text = BLUtils.SetCommaString(warpoint);
    }

    private void SetGridData()
    {
        // Root tab 0 loads ranking rows; any other root tab loads challengers.
        if (_currentRoot == (int)eTabType.rank)
            SetRankingList();
        else
            SetChallengeList();
    }

    void SetChallengeList()
    {
        Network.ServerControl._RealServer.BestPVPChallengeList((string result) =>
        {
            // Hides the empty friend or guild notice left over from the ranking view before
            // drawing challengers.
            BLUtils.SetGameObjectActive(_blankNoUseList, false);

            CreateChallengeGrid();
            SetupRank();
            SetWeeklyRankChange();
            SetRefreshButton();
        });
    }

    void CreateChallengeGrid()
    {
        // Hides the ranking grid and the detail tabs, which belong only to the ranking view.
        BLUtils.SetGameObjectActive(_rankGrid.gameObject, false);
        BLUtils.SetGameObjectActive(_challengeGrid.gameObject, true);
        BLUtils.SetGameObjectActive(_detailTabControl.gameObject, false);
        ArrayList dataList = new ArrayList();

        QueryData._BestHeroInfo._challengeList.ForEach(
             (PacketModel.SubAsyncBestPvpChallengeList obj) => {
                 UIArenaGridData info = new UIArenaGridData();
                 info._DataType = eArenaGridType.challenge;
                 info._OnBtnAddFriend = this.BtnAddFriend;
                 info._OnBtnChallenge = this.BtnChallenge;
                 info._ChallengeData = obj;
                 // Challenge rows have no online check, so online state stays at -1.
                 info._OnLine = -1;
                 dataList.Add(info);
             }
             );

        _challengeGrid.itemPrefab = _challengePrefab.transform;
        _challengeGrid.SetData(dataList);

        BLUtils.SetGameObjectActive(_blankObject, dataList.Count == 0);
        BLUtils.SetGameObjectActive(_blankNoFriend, false);
        BLUtils.SetGameObjectActive(_blankNoGuild, false);
    }

    /// <summary>
    /// Each sub tab uses its own server request; friend and guild lists are then renumbered, and
    /// the players' online state is looked up by nickname before the grid is drawn.
    /// </summary>
    void SetRankingList()
    {
        if (_currentDetail == (int)eTabType.rank)
        {
            Network.ServerControl._RealServer.BestPVPTopList((string result) =>
            {
                CreateRankingGrid();
            });
        }
        else if (_currentDetail == (int)eTabType.friend)
        {
            Network.ServerControl._RealServer.BestPvPFriendRankList((string result) =>
            {
                // Passed by reference so the filtered, renumbered list replaces the cached one,
                // which CreateRankingGrid then reads.
                SetRankingListData(ref QueryData._BestHeroInfo._rankingList);

                List<string> nickNames = new List<string>();

                for (int i = 0; i < QueryData._BestHeroInfo._rankingList.Count; i++)
                {
                    nickNames.Add(QueryData._BestHeroInfo._rankingList[i]._info.nickname);
                }

                UIManager._Instance.RequestCheckUserOnLine(nickNames, (object resultObject) =>
                {
                    CreateRankingGrid(resultObject);
                });
            });
        }
        else if(_currentDetail == (int)eTabType.guild)
        {
            Network.ServerControl._RealServer.BestPvPGuildMemberRankList((string result) =>
            {
                SetRankingListData(ref QueryData._BestHeroInfo._rankingList);

                List<string> nickNames = new List<string>();

                for (int i = 0; i < QueryData._BestHeroInfo._rankingList.Count; i++)
                {
                    nickNames.Add(QueryData._BestHeroInfo._rankingList[i]._info.nickname);
                }

                UIManager._Instance.RequestCheckUserOnLine(nickNames, (object resultObject) =>
                {
                    CreateRankingGrid(resultObject);
                });
            });
        }
    }

    void CreateRankingGrid(object result = null)
    {
        BLUtils.SetGameObjectActive(_rankGrid.gameObject, true);
        BLUtils.SetGameObjectActive(_challengeGrid.gameObject, false);
        BLUtils.SetGameObjectActive(_detailTabControl.gameObject, true);

        // Online state is matched to rows by position, so the lookup result must list users in the
        // same order and at least as many as the ranking list.
        List<WebSocketChat.OnLineUserInfo> userOnLineInfo = result as List<WebSocketChat.OnLineUserInfo>;
        int userOnLineIndex = 0;

        ArrayList dataList = new ArrayList();
        QueryData._BestHeroInfo._rankingList.ForEach(
                (PacketModel.SubAsyncBestPvpTopList obj) => {
                    UIArenaGridData info = new UIArenaGridData();
                    info._DataType = eArenaGridType.ranking;
                    info._OnBtnAddFriend = this.BtnAddFriend;
                    info._OnBtnChallenge = this.BtnChallenge;
                    info._RankingData = obj;
                    info._OnLine = -1;
                    
                    if(userOnLineInfo != null && userOnLineInfo.Count > 0)
                    {
                        info._OnLine = userOnLineInfo[userOnLineIndex].onLine;
                        userOnLineIndex++;
                    }

                    dataList.Add(info);
                });

        _rankGrid.itemPrefab = _rankingPrefab.transform;
        _rankGrid.SetData(dataList);

        BLUtils.SetGameObjectActive(_blankNoFriend, false);

        // Empty top ranking shows the general blank; empty friends, or an empty guild list for a
        // guild member, show the no-list notice; an empty guild tab without a guild shows the
        // no-guild notice.
        BLUtils.SetGameObjectActive(_blankObject, _currentDetail == 0 && dataList.Count == 0);
        BLUtils.SetGameObjectActive(_blankNoUseList, ((_currentDetail == 2 && dataList.Count == 0 && QueryData._Guild.HaveGuild()) || (_currentDetail == 1 && dataList.Count == 0)));
        BLUtils.SetGameObjectActive(_blankNoGuild, _currentDetail == 2 && dataList.Count == 0 && QueryData._Guild.HaveGuild() == false);
    }

    /// <summary>
    /// Drops entries with rank 0 or less, sorts by rank and renumbers from 1; ranks 5, 0 and 2
    /// become 2 and 5, then 1 and 2. An empty or null list is left untouched.
    /// </summary>
    protected void SetRankingListData(ref List<PacketModel.SubAsyncBestPvpTopList> data)
    {
        if (data == null || data.Count == 0)
            return;

        data = data.FindAll((PacketModel.SubAsyncBestPvpTopList o) => o._info.rank_now > 0);
        data.Sort((x, y) => x._info.rank_now.CompareTo(y._info.rank_now));

        int rank = 1;
        data.ForEach(
            (PacketModel.SubAsyncBestPvpTopList obj) => {
                obj._info.rank_now = rank;
                rank++;                
            });
    }

    public void BtnAddFriend(UIArenaGridData data)
    {
        // Challenge rows and ranking rows keep the player id in different fields, so the row type
        // picks the source.
        long auth_idx = data._DataType == eArenaGridType.challenge ? data._ChallengeData._info.auth_idx : data._RankingData._info.auth_idx;

        // Fetches the other player's member, ranking and hero info and shows it in a profile popup
        // on layer 1.
        FriendControll._Instance._FriendSystem.RequestAnotherInfo(auth_idx, (PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos, PacketModel.AnotherMemberHeroInfo heroInfo) =>
        {
            AnotherUserInfoProtocolCallBack(anotherMemberInfo, rankingInfos, heroInfo);
        });
    }

    /// <summary>
    /// Installs a server-wide error handler for the battle request; CallbackImmediateOk clears it
    /// once the battle starts.
    /// </summary>
    void CheckBattleError()
    {
        Network.ServerControl._RealServer._OnError = (int errorKey)=>
        {
            //      -10321	비슷한 순위의 상대를 매칭할 수 없습니다. 나중에 다시 도전해주세요.				Failed to find similar rank opponent. Please, try later. 	
            //      -10462	상대방이 PVP를 진행중입니다. 다른 상대로 도전해주세요.				Opponent is in PVP. Please, challenge another.
            //      -10463	상대방의 순위변동이 발생했습니다. 리스트를 다시 불러옵니다.				Opponent rank has changed. Re-loading list.
            //      -10464	상대방의 정보 변경이 발생했습니다. 리스트를 다시 불러옵니다.				Opponent information has changed. Re-loading list.

            if (errorKey == -10321)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("BHM_Run_Error_NoToken"));
            }
            else if(errorKey == -10462 || errorKey == -10463 || errorKey == -10464)
            {
                // For rank or info changes the player is asked first, then shown the table's
                // message and the challenger list is refreshed with the auto type.
                CreatePopNotice.QuestionRankingDataChange(() =>
                {
                    DataForm.NetWorkError data = GameData.GetTable<DataTable.NetWorkError>().GetData(errorKey);
                    BLUtils.CreateDialoguePopInstance(data._errorMessage);
                    ReflashChallengeList(eReflashType.auto);
                });
            }
            else if(errorKey != 0)
            {
                Singleton<NetWorkErrorManager>._Instance.CreateDialogueErrorMsg(errorKey.ToString());
            }
        };
    }

    void AnotherUserInfoProtocolCallBack(PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos, PacketModel.AnotherMemberHeroInfo heroInfo)
    {
        UIManager._Instance.ShowFriendUserInfoPop(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), anotherMemberInfo, rankingInfos, heroInfo, false);
    }

    void OnUpdateTicket()
    {
        SetChallengeCount((GameData._PVPInfo.max_play_count - GameData._PVPInfo.contents_count), GameData._PVPInfo.max_play_count);
    }

    /// <summary>
    /// Checks run in order: tickets, then a full roster, then cooldown; each failure shows a popup
    /// and stops.
    /// </summary>
    public void BtnChallenge(UIArenaGridData data)
    {
        CheckBattleError();

        _gridData = data;

        if (EnoughtTicket() == false)
        {
            // With no tickets left, a player who can still buy tickets is offered one at a price
            // that depends on how many were already bought.
            int remainChallengeCount = SingletonMono<UIVipManager>.Instance.GetRemainContentBuyCount(eVIPContent.arena);
            if (remainChallengeCount == 0)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("BHM_Run_Error_NoToken"));
            }
            else
            {
                int useTickets = SingletonMono<UIVipManager>.Instance.GetSpendContentBuyCount(eVIPContent.arena);
                int cost = GameData.GetTable<DataTable.CumulativeSellItemPrice>().GetBuyCost(eVIPContent.arena, useTickets);
                BLUtils.CreateDialoguePopEtcItem(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("ui_item_buy"), DataString.GetUIString("BHM_UI_PopUp_Notice_1"), DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), DataForm.ItemHeader.GetEtcItemByType(eItem_Type_Idx.Cash_Free), string.Format("{0}", cost), (isOk) =>
                {
                    if (isOk == true)
                    {
                        BtnBuyArenaTicket(cost);
                    }
                });
            }
            return;
        }

        if (IsFullSlot() == false)
        {
            CreatePopNotice.LessArenaEnterHero();
            return;
        }

        // During cooldown the player may pay gems to skip it: too few gems shows the lack popup,
        // otherwise a confirmation whose OK starts the battle.
        if (QueryData._BestHeroInfo.IsCoolTime())
        {
            _useCoolTime = true;

            if (IsAbleFill() == false)
            {
                UIContentChecker.EnoughtGemLessGemCreatePop(QueryData._BestHeroInfo.GetNeedJamCount(), DataString.GetUIString("Jam_Lack_Popup"), null, null, null, null);
            }
            else
            {
                CreateBuyImmediatePopup();
            }
        }
        else
        {
            _useCoolTime = false;
            CallbackImmediateOk();
        }
    }

    bool IsAbleFill()
    {
        // Compares the member's gem count with the price of skipping the current cooldown.
        return QueryData._HeroInfo._MemberInfo.gem >= QueryData._BestHeroInfo.GetNeedJamCount();
    }

    void CreateBuyImmediatePopup()
    {
        GameObject popObj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopBuyImmediate);
        UI_Pop_BuyImmediate pop = popObj.GetComponent<UI_Pop_BuyImmediate>();
        // The popup text includes the remaining cooldown formatted by GetRemainTime, and its OK
        // button calls CallbackImmediateOk.
        pop.Setup(QueryData._BestHeroInfo.GetNeedJamCount(),
                  CallbackImmediateOk,
                  DataString.GetUIString("BHM_UI_Popup_1"),
                  DataString.GetUIString("BHM_UI_Popup_2", new string[] { "<>Value<>", GetRemainTime(QueryData._BestHeroInfo._myInfo.next_battle_time) }),
                  eImmediateType.bestPvp);
    }

    void CallbackImmediateOk()
    {
        // Reads the opponent from the challenge data of the stored row, so the row must come from
        // the challenge list.
        Network.ServerControl._RealServer.BestPVPHeroBattleStart(QueryData._BestHeroInfo._myInfo.rank_now, _gridData._ChallengeData._info.auth_idx, _gridData._ChallengeData._info.rank_now, Convert.ToInt32(_useCoolTime), (string resultStart) =>
        {
            // On success the error handler and popups are cleared before the game is set up and
            // the play scene is loaded.
            Network.ServerControl._RealServer._OnError = null;
            UIManager._Instance.ReleasePops();
            SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
            GameData.SetupGameInfo(pvpArenaMapIdx, GetLeaderHeroNo(), GetPlayerList());
            SceneLoader.LoadScene(eBLSceneName.PVPArenaPlay);
            // Marks a rank change when the player's rank number is larger than the opponent's,
            // i.e. the opponent stands higher.
            QueryData._BestHeroInfo._isRankChange = QueryData._BestHeroInfo._myInfo.rank_now > _gridData._ChallengeData._info.rank_now;
        }
        );
    }

    public void BtnBuyArenaTicket(int cost)
    {
        // The helper shows the gem-lack popup itself and returns false when gems are short.
        if (UIContentChecker.EnoughtGemLessGemCreatePop(cost, DataString.GetUIString("Jam_Lack_Popup"), null,null,null,null) == false)
        {
            return;
        }

        Network.ServerControl._RealServer.ArenaBuy((string result) =>
        {
            // After a purchase the message shows the number of battles gained, then the ticket
            // label, buy button and top menu are refreshed.
            int maxBuyCount = SingletonMono<UIVipManager>.Instance.GetGainCount(eVIPContent.arena);
            int useCount = SingletonMono<UIVipManager>.Instance.GetSpendContentBuyCount(eVIPContent.arena);
            int remainCount = SingletonMono<UIVipManager>.Instance.GetMaxContentBuyCount(eVIPContent.arena);
            string msg = DataString.GetUIString("Arena_Battle_Count_Buy_Info", new string[] { "<>Value<>", maxBuyCount.ToString() });
            BLUtils.CreateDialoguePopInstance(msg);
            OnUpdateTicket();
            SetRefreshBuyButton();
            UIManager._Instance.UpdateTopMenu();
        });
    }

    public void BtnMoveVip()
    {
        SingletonMono<UIVipManager>.Instance.MoveVip();
    }

    public void BtnShowReward()
    {
        GameObject obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.ResName._resPopPvpWrankingReward);
        UIPopWRankingReward popWRanking = obj.GetComponent<UIPopWRankingReward>();
        // The reward popup opens on layer 3 with the mode type, rank and rank percentage.
        popWRanking.Setup(GetBattleModeType(), QueryData._BestHeroInfo._myInfo.rank_now, GetRankPer(QueryData._BestHeroInfo._myInfo.rank_now, QueryData._BestHeroInfo._myInfo.rank_total_count));
    }

    bool EnoughtTicket()
    {
        // Tickets left are the maximum play count minus the count used; at zero or below no battle
        // is allowed.
        return (GameData._PVPInfo.max_play_count - GameData._PVPInfo.contents_count) > 0;
    }

    bool IsFullSlot()
    {
        // List.Find returns the enum's default when no slot matches, so this is true only when no
        // slot is none, and it relies on none not being the enum's zero value.
        return _playerSlots.Find((eUnitName obj) => obj == eUnitName.none) != eUnitName.none;
    }

    float GetRankPer(float rank, float totalRankers)
    {
        // Rank 0 counts as unranked and gives 0; otherwise e.g. rank 25 of 500 gives 5.
        return rank != 0 ? (rank / totalRankers) * 100f : 0f;
    }

    long GetLeaderHeroNo()
    {
        // Slot 0 is the leader; its hero must exist in the player's hero data.
        QueryForm.HeroInfoData heroData = QueryData._HeroInfo.FindHeroInfoUnitName((int)_playerSlots[0]);
        return heroData._heroInfo.hero_no;
    }

    protected List<QueryForm.HeroInfoData> GetPlayerList()
    {
        List<QueryForm.HeroInfoData> heroInfoDatas = new List<QueryForm.HeroInfoData>();

        foreach (eUnitName unitName in _playerSlots)
        {
            // Slots whose unit has no hero data, such as empty ones, are left out, so the list can
            // be shorter than the roster.
            QueryForm.HeroInfoData heroInfoData = QueryData._HeroInfo.FindHeroInfoUnitName((int)unitName);

            if(heroInfoData!=null)
            heroInfoDatas.Add(heroInfoData);
        }

        return heroInfoDatas;
    }

    // 배틀필드 진입 로딩
    void LoadBattleField(eBLSceneName sceneName, long playerNo, List<QueryForm.HeroInfoData> startPlayerInfoList)
    {
        // Sets up the arena map with the given leader and roster, then loads the given scene.
        GameData.SetupGameInfo(pvpArenaMapIdx, playerNo, startPlayerInfoList);
        SceneLoader.LoadScene(sceneName);
    }
}
