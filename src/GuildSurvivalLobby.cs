/*
 * Runs the guild survival lobby screen: it shows both sides' guild and player stats, the remaining
 * free and paid tries and enemy refreshes, and the two hero teams. Setup fills everything from the
 * cached QueryData guild state and the Guild_Rules table. The refresh and try handlers re-read the
 * same counters. When free uses are gone, they open a paid-confirm popup that calls back into
 * SendEnemyRefresh or StartGame. Those methods send the gem cost last computed into
 * _refreshCashValue or _tryCashValue. So SetEnemyRefreshCount and SetTryCount must run before a
 * paid action for the cost to be current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuildSurvivalLobby : GuildContentBase
{
    /// <summary>
    /// Shared lobby logic for hero slots, the enemy team and the auto-setting animator; most team
    /// work here is delegated to it.
    /// </summary>
    [SerializeField] public UISurvivalLobbyBase _surVivalLobbyBase = null; 

    /// <summary>
    /// One panel per side; SetMyInfo and SetEnemyInfo write into these through the Set* helpers
    /// below.
    /// </summary>
    [SerializeField] public GuildSurvivalUserInfo _myinfo = null;
    [SerializeField] public GuildSurvivalUserInfo _enemyInfo = null;

    [SerializeField] public Animator _enemyLabelRefreshAni = null;
    [SerializeField] public Animator _enemyRefreshAni = null;
    [SerializeField] public UIHeroSpine _heroSpine = null;
    [SerializeField] public UIHeroSpine _enemySpine = null;
    [SerializeField] public UILabel _tryCount = null;
    [SerializeField] public GameObject _tryDisableBtn = null;
    [SerializeField] public GameObject _tryNormalBtn = null;
    [SerializeField] public GameObject _tryCashBtn = null;
    [SerializeField] public UILabel _tryCost = null;

    [SerializeField] public UILabel _refreshCount = null;
    [SerializeField] public UILabel _guildCoin = null;

    [SerializeField] public UIButtonToogle _refreshBtn;
    /// <summary>
    /// Gem cost of the next paid try, written only in SetTryCount's paid branch and read by
    /// StartGame and the popup; it starts at 0, which StartGame treats as "no gem check".
    /// </summary>
    private int _tryCashValue = 0;
    /// <summary>
    /// Gem cost of the next paid refresh, written only in SetEnemyRefreshCount's paid branch;
    /// SendEnemyRefresh skips the gem check when it is 0.
    /// </summary>
    private int _refreshCashValue = 0;

    void Start()
    {
        // Starts the lobby music, then builds the screen; Setup runs after Create.
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_PVP_Lobby, 1.0f);
        Create();
        Setup();
    }

    protected override void SetTopMenuStyle()
    {
        UIManager._Instance._TopMenu.ChangeTopMenuStyle(eTopMenuStyle.GuildPopupMenu);
    }

    protected override void MoveLobby(bool powered = false)
    {
        UIPopUpStack.AllClearPopUps();
        SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
        SceneLoader.LoadScene(eBLSceneName.guild_lobby);
    }

    void OnEnable()
    {
        // Rewinds both "auto_select" animators whenever the object is enabled, so a half-played
        // selection effect doesn't carry over.
        AnimatorWrapper.ResetAnimaion(_surVivalLobbyBase._autoSettingAni, "auto_select");
        AnimatorWrapper.ResetAnimaion(_enemyRefreshAni, "auto_select");
    }

    /// <summary>
    /// Refills the whole lobby from cached data and is also rerun after the -10516 retry in
    /// StartGame. The player slots are loaded from save data before PlayerSetting draws them. The
    /// no-enemy check comes last, so the panels are already filled with their zero fallbacks when
    /// the popup sends the user back.
    /// </summary>
    public void Setup()
    {
        //도전 횟수
        SetTryCount();
        SetEnemyRefreshCount();
        _surVivalLobbyBase.SetHeroSlotToUserSaveData();
        SetMyInfo();
        SetEnemyInfo();
        _surVivalLobbyBase.PlayerSetting(_heroSpine);
        _surVivalLobbyBase.EnemySetting(_enemySpine, EnemyListToArrayList(), BtnPopUpBack);
        _surVivalLobbyBase.SetEnemyDeadLive();

        if (IsNoExistEnemy())
        {
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("guild_survival_matching_not"), (onClick) => { BtnPopUpBack(); });
            return;
        }
    }

    //새로고침..
    public override void RefreshUI()
    {
        _surVivalLobbyBase.RefreshUI(_heroSpine);
    }

    /// <summary>
    /// Chooses which of three try buttons is shown. Normal shows while free tries remain, cash
    /// shows when free tries are used up but paid ones remain, and disabled shows when both are
    /// gone.
    /// </summary>
    private void SetTryCount()
    {
        int maxTryCount = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Enter_Count_Free);
        int maxCashTryCount = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Enter_Count_charge);
        int tryCount = maxTryCount - QueryData._Guild._guildArenaInfo.challenge_cnt;

        // Free is counted as exhausted only at exactly zero remaining, e.g. max 3 with
        // challenge_cnt 3.
        bool isNotFreeCount = tryCount == 0;
        bool isNotCashCount = isNotFreeCount && (maxCashTryCount - QueryData._Guild._guildArenaInfo.challenge_use_gem_cnt <= 0);
        BLUtils.SetGameObjectActive(_tryNormalBtn, !isNotFreeCount && !isNotCashCount);
        BLUtils.SetGameObjectActive(_tryCashBtn, isNotFreeCount && !isNotCashCount);
        BLUtils.SetGameObjectActive(_tryDisableBtn, isNotCashCount);

        string tryCountText = string.Empty;

        if (!isNotFreeCount)
        {
            tryCountText = string.Format("{0}/{1}", tryCount, maxTryCount);
        }
        else
        {
            tryCount = maxCashTryCount - QueryData._Guild._guildArenaInfo.challenge_use_gem_cnt;
            int unitPrice = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_REnter_Count_jem);
            // The price grows with each paid try: (paid tries used + 1) × unit price, e.g. 2 used
            // at 50 gems each gives 150 for the next one.
            _tryCashValue = QueryData._Guild._guildArenaInfo.challenge_use_gem_cnt * unitPrice + unitPrice;
            // In the paid branch the label switches to paid tries left over the paid maximum.
            tryCountText = string.Format("{0}/{1}", tryCount, maxCashTryCount.ToString());
        }
        BLUtils.SetLabelText(_tryCount, tryCountText);
        BLUtils.SetLabelText(_tryCost, BLUtils.SetCommaString(_tryCashValue));
    }

    /// <summary>
    /// Same free-then-paid pattern for enemy refreshes. Here the label's numerator in the paid
    /// branch is the literal 0, not the remaining paid count.
    /// </summary>
    private void SetEnemyRefreshCount()
    {
        int maxRefreshCount = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Matching_Refresh_Count_Free);
        int maxCashRefreshCount = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Matching_Refresh_Count_Charge);
        int refreshCount = maxRefreshCount - (int)QueryData._Guild._guildArenaInfo.refresh_cnt;
        int cashRefreshCount = 0;

        bool isFreeCount = refreshCount == 0;

        string refreshCountText = string.Empty;

        if (!isFreeCount)
        {
            refreshCountText = string.Format("{0}/{1}", refreshCount, maxRefreshCount);
        }
        else
        {
            cashRefreshCount = maxCashRefreshCount - (int)QueryData._Guild._guildArenaInfo.refresh_use_gem_cnt;
            int unitPrice = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Matching_Refresh_Charge_jem);
            // Next refresh cost is (paid refreshes used + 1) × unit price, e.g. 0 used at 30 gems
            // costs 30.
            _refreshCashValue = (int)QueryData._Guild._guildArenaInfo.refresh_use_gem_cnt * unitPrice + unitPrice;
            refreshCountText = string.Format("{0}/{1}", 0, maxCashRefreshCount.ToString());
        }
        // The refresh toggle is on while either free or paid refreshes remain. cashRefreshCount
        // stays 0 outside the paid branch, so there the free count alone decides.
        _refreshBtn.Setup((cashRefreshCount != 0 || refreshCount != 0));
        BLUtils.SetLabelText(_refreshCount, refreshCountText);
    }

    private void SetMyInfo()
    {
        PacketModel.GuildInfoList my_guinfo = QueryData._Guild._guildInfo;
        PacketModel.GuildArenaMeAndEnemyNowRank myRank = QueryData._Guild._guildSurvivalRank;

        // With no survival points yet, rank and wins are zeroed so SetRank shows the not-found
        // text instead of a number.
        if (myRank.my_gsp == 0)
        {
            myRank.my_rank = 0;
            myRank.my_win = 0;
        }

        SetGuildName(_myinfo._guildName, my_guinfo.name);
        SetRank(_myinfo._ranking, myRank.my_rank);
        SetWin(_myinfo._win, myRank.my_win);
        SetGSP(_myinfo._gsp, myRank.my_gsp);
        SetLv(_myinfo._userLv, QueryData._HeroInfo._MemberInfo.level);
        SetUserName(_myinfo._userName, QueryData._HeroInfo._MemberInfo.nickname);

        SetGuildMark(_myinfo._guildEmblem, my_guinfo.color_idx, my_guinfo.emblem_idx, my_guinfo.bg_idx);

        string commaCoin = BLUtils.SetCommaString(QueryData._HeroInfo._MemberInfo.guild_coin);
        BLUtils.SetLabelText(_guildCoin, commaCoin);
    }

    /// <summary>
    /// Each enemy field falls back to 0 or an empty string when the enemy hero list is null or
    /// empty. An emblem index of 0 then hides the enemy emblem.
    /// </summary>
    private void SetEnemyInfo()
    {
        PacketModel.GuildInfoEnemyList ganemy_guinfo = QueryData._Guild._guildSurvivalEnemyGuildInfo;
        PacketModel.GuildArenaMeAndEnemyNowRank myRank = QueryData._Guild._guildSurvivalRank;
        PacketModel.GuildArenaEnemyMemberInfo ganemy_memberinfo = QueryData._Guild._guildSurvivalEnemyUserInfo;

        SetRank(_enemyInfo._ranking, IsNoExistEnemy() ? 0 : myRank.enemy_rank);
        SetWin(_enemyInfo._win, IsNoExistEnemy() ? 0 : myRank.enemy_win);
        SetGSP(_enemyInfo._gsp, IsNoExistEnemy() ? 0 : myRank.enemy_gsp);
        SetLv(_enemyInfo._userLv, IsNoExistEnemy() ? 0 : ganemy_memberinfo.level);
        SetUserName(_enemyInfo._userName, IsNoExistEnemy() ? string.Empty : ganemy_memberinfo.nickname);
        SetGuildName(_enemyInfo._guildName, IsNoExistEnemy() ? string.Empty : ganemy_guinfo.name);
        SetGuildMark(_enemyInfo._guildEmblem,
                     IsNoExistEnemy() ? 0 : ganemy_guinfo.color_idx,
                     IsNoExistEnemy() ? 0 : ganemy_guinfo.emblem_idx,
                     IsNoExistEnemy() ? 0 : ganemy_guinfo.bg_idx);
    }

    /// <summary>
    /// An emblem index of 0 means no emblem: the object is hidden and SetEmblem is not called.
    /// </summary>
    public void SetGuildMark(GuildEmblem emblem, int colorIdx, int markIdx , int bgIdx)
    {
        if (markIdx == 0)
        {
            BLUtils.SetGameObjectActive(emblem.gameObject, false);
            return;
        }
        emblem.SetEmblem(colorIdx, markIdx, bgIdx);
    }

    public void SetGuildName(UILabel label, string name)
    {
        BLUtils.SetLabelText(label, GuildHelper.GetDisplayGuildName(name, label));
    }

    public void SetRank(UILabel label, int rank)
    {
        // A rank of 0 shows the not-found string; otherwise the number is followed by the rank
        // suffix, e.g. 12 followed by the "BHM_UI_Rank" text.
        string rankText = (rank != 0)
            ? string.Format("{0}{1}", rank.ToString(), DataString.GetUIString("BHM_UI_Rank"))
            : DataString.GetUIString("user_info_ranking_info_not_found");

        BLUtils.SetLabelText(label, rankText);
    }

    public void SetWin(UILabel label, int winCount)
    {
        // The win count replaces the "<>value<>" token in the localized template.
        string winText = DataString.GetUIString("guild_survival_win_count", new string[]{"<>value<>", winCount.ToString()});
        BLUtils.SetLabelText(label, winText);
    }

    public void SetGSP(UILabel label, int point)
    {
        string gspText = BLUtils.SetCommaString(point);
        BLUtils.SetLabelText(label, gspText);
    }

    public void SetLv(UILabel label, int lv)
    {
        // The level replaces the "{0}" token in the level template.
        string lvText = DataString.GetUIString("ui_level_info_string", new string[]{"{0}", lv.ToString()});
        BLUtils.SetLabelText(label, lvText);
    }

    public void SetUserName(UILabel label, string name)
    {
        BLUtils.SetLabelText(label, name);
    }

    /// <summary>
    /// Re-reads the counters rather than trusting the button state. A free refresh goes straight to
    /// the server. A paid one opens a confirm popup that receives the remaining paid count, the
    /// paid maximum and the current _refreshCashValue. With nothing left, only a message is shown.
    /// </summary>
    public void OnClickRefresh()
    {
        int maxFreeRefreshCount = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Matching_Refresh_Count_Free);
        int maxRefreshCount = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Matching_Refresh_Count_Charge);
        int refreshCount = maxFreeRefreshCount - (int)QueryData._Guild._guildArenaInfo.refresh_cnt;
        if(refreshCount != 0) {
            SendEnemyRefresh();
        }
        else {
            refreshCount = maxRefreshCount - (int)QueryData._Guild._guildArenaInfo.refresh_use_gem_cnt;
            if(refreshCount <= 0) {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_survival_refresh_no"));
            }
            else {
                GameObject obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.Guild._uI_Pop_GuildSurvivalRefreshMsg);
                GuildSurvivalCashRefreshMsg refreshMsg = obj.GetComponent<GuildSurvivalCashRefreshMsg>();
                refreshMsg.Setup(SendEnemyRefresh, refreshCount, maxRefreshCount, _refreshCashValue);
            }
        }
    }

    /// <summary>
    /// Stops when the cost exceeds the gem balance and the gem check returns false. The server is
    /// sent the guild number and the cost.
    /// </summary>
    private void SendEnemyRefresh()
    {
        if (_refreshCashValue != 0 && _refreshCashValue > QueryData._HeroInfo._MemberInfo.gem &&
            !UIContentChecker.EnoughtGemLessGemCreatePop(_refreshCashValue, DataString.GetUIString("Jam_Lack_Popup")))
        {
            return;
        }

        Network.ServerControl._RealServer.GuildArenaEnemyRefresh((string result) =>
        {
            // The new enemy list is checked inside the server callback, so an empty match sends
            // the user back instead of showing stale enemies.
            if (IsNoExistEnemy())
            {
                BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("guild_survival_matching_not"), (onClick) => { BtnPopUpBack(); });
                return;
            }

            // The selection effect plays from the start, then counters, enemy panel and enemy team
            // are redrawn. The top menu is updated so the spent currency is reflected.
            AnimatorWrapper.Play(_enemyRefreshAni, "auto_select", 0, 0.0f, 1.0f);
            AnimatorWrapper.SetupSpeed(_enemyRefreshAni, 1.0f);
            SetEnemyRefreshCount();
            SetEnemyInfo();
            _surVivalLobbyBase.EnemySetting(_enemySpine, EnemyListToArrayList(), BtnPopUpBack);
            _surVivalLobbyBase.SetEnemyDeadLive();
            UIManager._Instance.UpdateTopMenu();

        }, QueryData._Guild._guildInfo.guild_no, _refreshCashValue);
    }

    private bool IsNoExistEnemy()
    {
        /*
            리스트를 초기화 하지 않고 값을 pop으로 넣어주기 때문에
            서버에서 에러 메세지가 전달되어도 이전 스테이지의 값을 가지고 있어 정상처럼 플레이를 하게 될 수 있기 때문에 버그를 .
            - 하단 소스 코드가 이전에는 length 로 체크함.
        */

        if (QueryData._Guild._guildArenaEnemyHeroList == null 
            || 0 == QueryData._Guild._guildArenaEnemyHeroList.Count)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Copies the enemy heroes into an ArrayList for EnemySetting, or returns null when there are
    /// none.
    /// </summary>
    private ArrayList EnemyListToArrayList()
    {
        if (IsNoExistEnemy())
        {
            return null;
        }

        ArrayList list = new ArrayList();
        QueryData._Guild._guildArenaEnemyHeroList.ForEach((obj) => {
            list.Add(obj);
        });

        return list;
    }

    /// <summary>
    /// Mirrors OnClickRefresh for battle tries: free tries start at once, paid ones go through a
    /// confirm popup that calls StartGame, and none left shows the no-token message.
    /// </summary>
    public void OnClickTry()
    {
        int maxTryCount = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Enter_Count_Free);
        int maxCashTryCount = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Survival_Enter_Count_charge);
        int tryCount = maxTryCount - QueryData._Guild._guildArenaInfo.challenge_cnt;
        if (tryCount != 0)
        {
            StartGame();
        }
        else
        {
            tryCount = maxCashTryCount - QueryData._Guild._guildArenaInfo.challenge_use_gem_cnt;
            if(tryCount <= 0)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("BHM_Run_Error_NoToken"));
            }
            else
            {
                GameObject obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.Guild._uI_Pop_GuildSurvivalTryMsg);
                GuildSurvivalCashTryMsg tryMsg = obj.GetComponent<GuildSurvivalCashTryMsg>();
                tryMsg.Setup(StartGame, tryCount, maxCashTryCount, _tryCashValue);
            }
        }
    }

    /// <summary>
    /// Needs the player's hero in the team first, then enough gems when a cost is set. It installs
    /// a temporary server error handler before sending the start request and clears that handler
    /// only in the success callback.
    /// </summary>
    private void StartGame()
    {
        if (!_surVivalLobbyBase.isCheckPlyaerIncludeTeam())
        {
            CreatePopNotice.LessSurvivalEnterHero();
            return;
        }

        if (_tryCashValue != 0 && _tryCashValue > QueryData._HeroInfo._MemberInfo.gem)
        {
            UIContentChecker.EnoughtGemLessGemCreatePop(_tryCashValue, DataString.GetUIString("Jam_Lack_Popup"));
            return;
        }

        Network.ServerControl._RealServer._OnError = (int errorKey) =>
        {
            //시즌이 아닌 서버에 들어가 있는 시간이 있기 때문에 8시 ~ 10시 에러 코드 조건 삽입.. 말도 안안됨 
            if (errorKey == -10516)
            {
                BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("guild_survival_matching_error_reflesh"), (bYes) =>
                {
                    if (bYes)
                    {
                        Network.ServerControl._RealServer.GuildArena_SurvivalInfo((string result) =>
                        {
                            Setup();
                        }, QueryData._Guild._guildInfo.guild_no);
                    }
                });
            }
            else if (errorKey != 0)
                Singleton<NetWorkErrorManager>._Instance.CreateDialogueErrorMsg(errorKey.ToString());
        };

        Network.ServerControl._RealServer.GuildArenaStart((string result) =>
        {
            UIManager._Instance.UpdateTopMenu();
            // The battle stage is picked at random from the survival map table and resolved
            // through the stage table to get its battle mode.
            int stageIdx = GameData.GetTable<DataTable.Guild_Survival_MapInfo>().FindRandomStageIdx();
            DataForm.StageInfo stage = GameData.GetTable<DataTable.StageInfo>().GetData(stageIdx);

            LoadBattleField(stage.Battle_Mode_Type_Idx, stage.Stage_Idx, _surVivalLobbyBase.GetLeaderHeroNo() , _surVivalLobbyBase.GetPlayerList());
            
            // After the battle scene load is requested, popups and back-key state are cleared and
            // the error handler is removed so it doesn't fire elsewhere.
            UIManager._Instance.ReleasePops();
            UIPopUpStack.AllClearPopUps();
            SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
            Network.ServerControl._RealServer._OnError = null;

        }, QueryData._Guild._guildInfo.guild_no, _tryCashValue);
    }

    private void SelectCallBack(List<eUnitName> names)
    {
        _surVivalLobbyBase.SelectCallBack(names, _heroSpine);
    }

    private void LoadBattleField(eBattleModeType mode, int stageIdx, long playerNo, List<QueryForm.HeroInfoData> startPlayerInfoList)
    {
        // Game info is stored before the scene load so the battle scene can read the stage, leader
        // and team.
        GameData.SetupGameInfo(stageIdx, playerNo, startPlayerInfoList);
        SceneLoader.LoadScene(UIManager._Instance.GetBattleScene(mode));
    }

    public void OnClickRanking()
    {
        // The ranking popup is created only after the rank request returns.
        Network.ServerControl._RealServer.GuildArenaRank((string result) =>
        {
            GameObject obj = BLUtils.CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.Guild._uI_Pop_GuildSurvivalRanking);
            GuildRankingPopup rankingPopup = obj.GetComponent<GuildRankingPopup>();
            rankingPopup.Setup();
            rankingPopup.Create( () => { } );
        }, QueryData._Guild._guildInfo.guild_no);
    }

    public void OnClickReward()
    {
        // Unlike ranking, the reward popup opens without a server request.
        GameObject obj = BLUtils.CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.Guild._uI_Pop_GuildSurvivalReward);
        GuildRankingRewardPopup rewardPopup = obj.GetComponent<GuildRankingRewardPopup>();
        rewardPopup.Setup();
        rewardPopup.Create( () => { });
    }

    //길드 재화 상점 이동
    public void OnClickMoveGuildStore()
    {
        // The guild shop list is fetched first, then the store popup opens on the guild category.
        Network.ServerControl._RealServer.ShopGuildList((int)ShopCode.GUILD, (string result1) =>
        {
            UIManager._Instance.CreateStorePopup(eStoreType.Contents, eStoreCategory.Guild, () =>
            {
            });
        });
    }

    public void OnClick_PlayerSlot()
    {
        _surVivalLobbyBase.OnClick_PlayerSlot();
    }
    
    public void OnClickAutoSetting()
    {
        _surVivalLobbyBase.OnClick_AutoSetting(_heroSpine);
    }
}

/// <summary>
/// Holds the label and emblem references for one side of the lobby; the lobby keeps one instance
/// for the player and one for the enemy.
/// </summary>
[Serializable]
public class GuildSurvivalUserInfo : MonoBehaviour
{
    [SerializeField] public UILabel _guildName;
    [SerializeField] public GuildEmblem _guildEmblem;
    [SerializeField] public UILabel _userLv;
    [SerializeField] public UILabel _userName;
    [SerializeField] public UILabel _ranking;
    [SerializeField] public UILabel _win;
    [SerializeField] public UILabel _lose;
    [SerializeField] public UILabel _gsp;
}
