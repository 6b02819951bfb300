/*
 * Runs the guild boss lobby popup. It builds seven day tabs, then fills the boss name and model,
 * HP bar, entry counts, party icons, weekly heroes and start button from whichever tab is marked
 * selected. Nearly every method reads that tab through GetSelectedElement together with the guild
 * data in QueryData._Guild, so a tab must be selected once CreateElementTabs has run. Pressing
 * start checks the saved party and picks a free entry, a gem-paid entry or a refusal, then sends
 * GuildBossStart, whose success loads the battle scene. For today's tab only, a countdown ticks
 * once a second and reloads the lobby when an awake boss times out.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using QueryForm;
using DataTable;
using Network;
using PacketModel;
using UIDataModel;
using DataTypes;
using DataForm;

/// <summary>
/// Lobby popup built on GuildContentBase; Setup fills it, and UpdateElementTabs and RefreshLobbyUI
/// redraw it when the selected day changes.
/// </summary>
public class UI_Pop_GuildBoss_Lobby : GuildContentBase
{
    /// <summary>
    /// CreateElementTabs indexes this from 0 through 6, so it needs at least seven anchors.
    /// </summary>
    public GameObject[] _tabAnchors;
    public GameObject _bossAnchor;
    public UILabel _difficulty;
    public UILabel _rank;
    public UILabel _guildPlayers;
    /// <summary>
    /// Indexed by party slot position in PlayerSetting, so it needs at least as many entries as
    /// there are saved slots; _heroWeeklyEffect is indexed the same way.
    /// </summary>
    public List<UnitIconModelBase> _PlayerHeroInfos;
    public List<GameObject> _heroWeeklyEffect;
    public UILabel _bossName;

    public UILabel _remainTime;
    public UIProgressBar _progressBossHp;
    public UISprite _weekSprite;
    public List<UIHeroFaceAnimation> _weeklyHeroLst;
    public UILabel _buff;
    public UILabel _warPoint;
    /// <summary>
    /// Every label gets the same free-entry text, for example "1/3".
    /// </summary>
    public UILabel[] _remainCount;
    /// <summary>
    /// Each position matches an eStartButtonState value (0 play, 1 Replay, 2 Disable), and
    /// SetButton activates only the matching button.
    /// </summary>
    public GameObject[] _startButtons;

    public UILabel _awakeItemCnt;
    public GameObject _clearImg;
    public GameObject _rewardNoti;

    /// <summary>
    /// The boss model currently shown; SetBossSpine destroys it before creating the next one, so
    /// only one model sits under _bossAnchor.
    /// </summary>
    private GameObject _monsterSpine;

    /// <summary>
    /// These are inclusive bounds, 0 through 6, giving seven tabs to match the size of
    /// _sideWeekTab.
    /// </summary>
    private const int _startUiIdx = 0;
    private const int _EndUiIdx = 6;

    private UI_Element_GuildBoss_Tab[] _sideWeekTab = new UI_Element_GuildBoss_Tab[7];

    /// <summary>
    /// Hero ids for the boss party, read from the save file. OnClickParty passes this list by ref
    /// to the hero selection popup.
    /// </summary>
    private List<eUnitName> _playerSlots = new List<eUnitName>();
    /// <summary>
    /// Local clock time at which the selected day's boss ends; GetRemainTime subtracts DateTime.Now
    /// from it.
    /// </summary>
    private DateTime _findCompleteTime;

    /// <summary>
    /// The order matters. Tabs come first because every later step reads the selected tab, and
    /// SetFindEndTime must run before RefreshRemainTime starts ticking against _findCompleteTime.
    /// </summary>
    public void Setup()
    {
        CreateElementTabs();
        SetFindEndTime();
        RefreshRemainTime();
        SetBossInfo();
        SetPlayers();
        SetWeeklyHeros();
        SetButton();
        AwakeningBoss();
        SetAwakeItemCount();
        UpdateRewardNoti();
        UpdateClearMark();
    }

    public void UpdateClearMark()
    {
        // The clear image shows only when the selected tab reports Success.
        eGuildBossResultState resultState = GetSelectedElement().GetResultState();
        BLUtils.SetGameObjectActive(_clearImg, resultState == eGuildBossResultState.Success);
    }

    /// <summary>
    /// Lights the reward notice when some normal boss has status 2 (the same value SetButton treats
    /// as cleared) on a difficulty that is not the last one, unless the boss for that day has
    /// boss_type 2.
    /// </summary>
    public void UpdateRewardNoti()
    {
        bool isClearNotReward = false;
        int lastBaseBossIdx = 0;

        List<Model.Guild_Boss_Clear_Reward> rewardTable = GameData.GetTable<Guild_Boss_Clear_Reward>().GetData();

        // distinct
        System.Collections.ArrayList distincModel = new System.Collections.ArrayList();
        foreach (Model.Guild_Boss_Clear_Reward c in rewardTable)
        {
            // Only reward rows with Boss_Type_Idx 2 feed the list.
            if (c.Boss_Type_Idx != 2)
                continue;

            // Rows are collapsed only when they are adjacent. For example, Base_Boss_Idx values 5,
            // 5, 7 add two entries, while 5, 7, 5 add three.
            if (lastBaseBossIdx != c.Base_Boss_Idx)
            {
                lastBaseBossIdx = c.Base_Boss_Idx;
                distincModel.Add(QueryData._Guild.GetClearReward(lastBaseBossIdx).Guild_Boss_Idx);
            }
        }
        
        foreach (int guildNormalBossIdx in distincModel)
        {
            PacketModel.GuildBossList guildBoss = QueryData._Guild.GetGuildBossByBattleIdx(guildNormalBossIdx);
            // Bosses with no server entry are skipped.
            if (guildBoss == null)
                continue;

            PacketModel.GuildBossList awakeGuildBoss = QueryData._Guild.GetGuildBossByDayIdx(guildBoss.day_idx);

            if (guildBoss.status == 2 && awakeGuildBoss.boss_type == 2)
                isClearNotReward = false;
            else 
                isClearNotReward = guildBoss.status == 2 && !BLUtils.IsLastDifficult(guildBoss.difficulty);
            
            // One matching boss is enough to show the notice, so the scan stops there.
            if (isClearNotReward)
                break;
        }

        BLUtils.SetGameObjectActive(_rewardNoti, isClearNotReward);
    }

    public override void RefreshUI()
    {
        // After the base refresh, the party is reloaded from the save file and the war point and
        // buff text are redrawn.
        base.RefreshUI();
        SetPlayers();
    }

    void SetAwakeItemCount()
    {
        _awakeItemCnt.text = QueryData._Guild._guildBossUserInfo.awakening_item_cnt.ToString();
    }
    
    void AwakeningBoss()
    {
        if (!QueryData._Guild.IsAwakeningBossAppear())
            return;

        // Stopping by name first means repeated calls restart the cut scene instead of running two
        // copies.
        StopCoroutine("StartAwakeningBoss");
        StartCoroutine("StartAwakeningBoss");
    }

    /// <summary>
    /// Plays the start sound, creates the awakening cut scene, waits for the length of its current
    /// animator state, and then destroys it.
    /// </summary>
    public IEnumerator StartAwakeningBoss()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.InGame_Eff_Battle_Start1, 1f);

        DataForm.BaseStats data = GetBossTable();
        float waittime = 0;
        GameObject anchor = this.gameObject;
        GameObject cutScene = CreateResource(data.Unit_Idx, out waittime);

        yield return new WaitForSeconds(waittime);

        GameObject.Destroy(cutScene);
    }

    private GameObject CreateResource(eUnitName guildBossIdx, out float delay)
    {
        string resourcePath = ConstValues.Guild._uI_Pop_GuildBossAwake;
        GameObject instance = BLUtils.CreateGameObjectWithParent(this.gameObject, resourcePath);
        Animator ani = instance.GetComponent<Animator>();
        UI_Pop_GuildBoss_Awake content = instance.GetComponent<UI_Pop_GuildBoss_Awake>();
        content.Setup(guildBossIdx);

        // The length is read on the frame the instance is created, from layer 0's current state.
        // That value decides how long StartAwakeningBoss keeps the cut scene alive.
        AnimatorStateInfo state = ani.GetCurrentAnimatorStateInfo(0);
        delay = state.length;
        return instance;
    }

    /// <summary>
    /// True only when both the free count and the gem-paid count are at zero.
    /// </summary>
    bool IsNotEnoughToken()
    {
        return (GuildBossEnterCnt() == 0 && GuildBossCashEnterCnt() == 0);
    }

    void SetButton()
    {
        eStartButtonState selectedButtonState = eStartButtonState.play;
        int week = (int)GetSelectedElement()._week;
        // _week holds a day idx. It is turned into a day order here, and IsToday turns it back to
        // compare with the server date.
        int dayOrder = GameData.GetTable<Guild_Boss_Table>().DayIdxTodayOrder(week);
        PacketModel.GuildBossList guildBoss = QueryData._Guild.GetGuildBossByDayIdx(week);

        // && binds tighter than ||, so the button is disabled when the boss has status 2, or
        // whenever no entries of either kind remain.
        if (guildBoss != null && guildBoss.status == 2 || IsNotEnoughToken())
        {
            selectedButtonState = eStartButtonState.Disable;
        }
        else
        {
            // A day with entries left that is not today shows Replay instead of play.
            if (IsToday(dayOrder))
                selectedButtonState = eStartButtonState.play;
            else
                selectedButtonState = eStartButtonState.Replay;
        }

        for (int i = 0; i < _startButtons.Length; i++)
        {
            BLUtils.SetGameObjectActive(_startButtons[i], (int)selectedButtonState == i);
        }
    }

    void SetWeeklyHeros()
    {
        // Exactly three recommended heroes are shown, so _weeklyHeroLst needs at least three
        // entries.
        _weeklyHeroLst[0].SetHero((eUnitName)QueryData._Guild._guildBossWeeklyRecommendHeroInfo.Hero_Idx1, true);
        _weeklyHeroLst[1].SetHero((eUnitName)QueryData._Guild._guildBossWeeklyRecommendHeroInfo.Hero_Idx2, true);
        _weeklyHeroLst[2].SetHero((eUnitName)QueryData._Guild._guildBossWeeklyRecommendHeroInfo.Hero_Idx3, true);
    }

    /// <summary>
    /// Takes a day order, not a day idx, and maps it through Guild_Boss_Table before comparing it
    /// with the server's current day_idx.
    /// </summary>
    private bool IsToday(int dayOrder)
    {
        int dayIdx = GameData.GetTable<Guild_Boss_Table>().DayOrderToDayIdx(dayOrder);
        return (dayIdx == QueryData._Guild._guildBossDateInfo.day_idx);
    }

    /// <summary>
    /// Tab i is given day order i, and the tab whose order is today starts selected. That is the
    /// selection the rest of Setup relies on.
    /// </summary>
    public void CreateElementTabs()
    {
        for (int i = _startUiIdx; i <= _EndUiIdx; i++)
        {
            GameObject instance = BLUtils.CreateGameObjectWithParent(_tabAnchors[i], ConstValues.Guild._uI_Element_GuildBoss_Tab);
            _sideWeekTab[i] = instance.GetComponent<UI_Element_GuildBoss_Tab>();
            _sideWeekTab[i].SetWeekInfo(i, this.gameObject.GetComponent<UI_Pop_GuildBoss_Lobby>(), IsToday(i));
        }
    }

    /// <summary>
    /// Marks only the tab with selectedDayOrder as selected, then redraws the boss panel and start
    /// button. The party and countdown are not touched here.
    /// </summary>
    public void UpdateElementTabs(int selectedDayOrder)
    {
        for (int i = _startUiIdx; i <= _EndUiIdx; i++)
        {
            _sideWeekTab[i].SetWeekInfo(i, this.gameObject.GetComponent<UI_Pop_GuildBoss_Lobby>(), selectedDayOrder == i);
        }

        SetBossInfo();
        SetButton();
    }

    private void SetBossInfo()
    {
        int week = (int)GetSelectedElement()._week;
        Model.Guild_Boss_Table models = QueryData._Guild.GetGuildBossTable(week);

        _bossName.text = DataString._BaseString.GetString(eStringTableName.String_Monster_Name, models.Guild_Boss_Idx);
        eUnitName unitName = (eUnitName)models.Guild_Boss_Idx;
        SetBossSpine(unitName.ToString());

        string spriteName = string.Format("ImgFont_Week_{0}", week);
        BLUtils.NGUISpriteChange(_weekSprite, spriteName, false);

        // These labels show free entries left out of the free maximum; gem-paid entries are not
        // counted.
        for(int i= 0; i < _remainCount.Length; i++)
            _remainCount[i].text = string.Format("{0}/{1}", GuildBossEnterCnt(), GuildBossEnterMaxCnt());
        
        PacketModel.GuildBossList bossList = QueryData._Guild.GetGuildBossByDayIdx(week);
        // With no server entry for the day, the panel falls back to grade string 1, an empty rank
        // and player count, and an empty HP bar.
        if (bossList == null)
        {
            _difficulty.text = DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, 1);
            _rank.text = string.Empty;
            _guildPlayers.text = string.Empty;
            _progressBossHp.value = 0;
        }
        else
        {
            _difficulty.text = GetSelectedElement()._grade.text;
            _rank.text = GetRankerNickName();
            _guildPlayers.text = bossList.now_combat_member_cnt.ToString();
            // Multiplying by 1f forces float division. For example, now_hp 300 and total_hp 1200
            // give 0.25 instead of the integer 0.
            _progressBossHp.value = bossList.now_hp / (bossList.total_hp * 1f);
        }
    }

    private string GetRankerNickName()
    {
        if (QueryData._Guild._guildBossDamageRank == null || QueryData._Guild._guildBossDamageRank.Count == 0)
            return string.Empty;

        // Returns the first rank entry whose day_idx matches the selected tab.
        PacketModel.GuildBossDamageRank rankInfo = QueryData._Guild._guildBossDamageRank.Find(obj => obj.day_idx == (int)GetSelectedElement()._week);

        if (rankInfo == null)
            return string.Empty;
        else
            return rankInfo.nickname;
    }

    /// <summary>
    /// Sums the war point over the saved slots, not over the owned heroes PlayerSetting returns.
    /// Only ids 1 through 36 are counted.
    /// </summary>
    private int GetHerosWarPoint()
    {
        int warpoint = 0;
        foreach (eUnitName name in _playerSlots)
        {
            eUnitName temp = name;

            if ((int)temp <= 0 || (int)temp >= 37)
                continue;

            warpoint += QueryData._HeroInfo.GetHeroWarPoint(temp);
        }
        return warpoint;
    }

    private void SetPlayers()
    {
        Model.Guild_Boss_Table bossTableModel = QueryData._Guild.GetGuildBossTable((int)GetSelectedElement()._week);
        // The party is re-read from the save file every time, so changes saved by the selection
        // popup show up here.
        LoadHeroListFromSaveFile();
        List<HeroInfoData> players = PlayerSetting(_playerSlots);
        // SetupGameInfo runs only when at least one slot resolved to an owned hero. The first such
        // hero's hero_no is passed along with the list.
        if (players != null && players.Count > 0)
        {
            GameData.SetupGameInfo(bossTableModel.Stage_Idx, players[0]._heroInfo.hero_no, players);
        }

        SetWarPoint();

        Model.Guild_Boss_Reinforce_Hero weeklyHeroTable = GameData.GetTable<Guild_Boss_Reinforce_Hero>().GetData(QueryData._Guild._guildBossWeeklyRecommendHeroInfo.Buff_Idx);
        // The weekly buff level comes from the Guild_Boss_Reinforce_Hero row named by Buff_Idx.
        _buff.text = DataString.GetUIString("guildboss_weekly_buff", new string[] { "<>Value<>", weeklyHeroTable.Buff_Lv.ToString() });
    }

    private void LoadHeroListFromSaveFile()
    {        
         _playerSlots = BLUtils.LoadUnitList(ConstValues.FileSave._file_save_select_guildBoss_Hero_Key);

        // An empty save is padded to three none slots, so PlayerSetting hides the first three
        // icons.
        if (_playerSlots.Count == 0)
        {
            _playerSlots.Add(eUnitName.none);
            _playerSlots.Add(eUnitName.none);
            _playerSlots.Add(eUnitName.none);
        }
    }

    /// <summary>
    /// Shows or hides one icon per slot and returns the owned heroes in slot order. Empty and
    /// unowned slots are hidden and left out.
    /// </summary>
    private List<HeroInfoData> PlayerSetting(List<eUnitName> _playList)
    {
        List<HeroInfoData> _modelList = new List<HeroInfoData>();

        for (int i = 0; i < _playList.Count; i++)
        {
            UnitIconModelBase icon = _PlayerHeroInfos[i];
            eUnitName heroName = _playList[i];

            // An empty slot is saved as player_min (UIPopSelectHero.SaveHeroSlot); none comes from a party never saved.
            if ((int)heroName <= 0)
            {
                icon.gameObject.SetActive(false);
            }
            else
            {
                icon.gameObject.SetActive(true);
                // The weekly-hero effect is toggled only for filled slots; hidden slots keep their
                // previous effect state.
                BLUtils.SetGameObjectActive(_heroWeeklyEffect[i], QueryData._Guild.IsWeeklyHero((int)heroName));

                // A slot holding a hero the player no longer owns yields a null entry here, which
                // hides its icon and is left out of the returned list.
                HeroInfoData _heroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)_playList[i]);
                if (_heroInfo == null)
                {
                    icon.gameObject.SetActive(false);
                    continue;
                }
                // UnitStatus supplies the promotion, star index and level used by the icon below.
                UnitStatus unitStatus = new UnitStatus(_heroInfo, heroName);

                icon.Setup(_playList[i], unitStatus._promotion, unitStatus._starIndex, unitStatus._level.ToString(), false, true);
                icon.SetHeroFaceAni(_playList[i], true);
                _modelList.Add(_heroInfo);
            }
        }

        return _modelList;
    }

    /// <summary>
    /// Returns the first tab flagged as selected, or null when none is. Callers dereference the
    /// result directly, so a selection has to exist.
    /// </summary>
    private UI_Element_GuildBoss_Tab GetSelectedElement()
    {
        for (int i = 0; i < _sideWeekTab.Length; i++)
        {
            if(_sideWeekTab[i]._isSelected == true)
                return _sideWeekTab[i];
        }

        return null;
    }

    private void SetBossSpine(string bossName)
    {
        // The previous model is destroyed first so that switching tabs leaves a single model.
        if(_monsterSpine)
            GameObject.Destroy(_monsterSpine);

        UI_Element_GuildBoss_Tab selectTabElement = GetSelectedElement();
        
        DataForm.BaseStats baseStat = GetBossTable();
        string[] nameSplits = bossName.Split('_');
        string removeUnderBarName = string.Empty;

        for (int i=0; i< nameSplits.Length; i++)
            removeUnderBarName += nameSplits[i];

        string bundleName = baseStat._MonsterState.BundleName;
        // Any awake state other than Normal loads the resource with a "_g" suffix; for example, a
        // resource "boss01" becomes "boss01_g".
        string resource_path = selectTabElement.GetAwakeState() != eGuildBossAwakeState.Normal ? "{0}_g" : "{0}";
        string resource_format = string.Format(resource_path, baseStat._MonsterState.resource);
        
        _monsterSpine = BLUtils.CreateGameObjectWithParent(bundleName, resource_format, _bossAnchor);
        // The model is moved onto the UI layer, including its children, so the UI camera renders
        // it.
        BLUtils.ChangeLayersRecursively(_monsterSpine.transform, "UI");

        Renderer character = _monsterSpine.GetComponent<Renderer>();
        if (character)
            character.sortingOrder = 1;

        SkeletonAnimation skeletonAni = _monsterSpine.GetComponent <SkeletonAnimation>();

        if (skeletonAni)
            skeletonAni.state.SetAnimation(0, eUnitAnimation.standing.ToString(), true);

        // Only the Awake state shrinks the first child particle system to a quarter of its scale.
        if (selectTabElement.GetAwakeState() == eGuildBossAwakeState.Awake)
        {
            float scale = 0.25f;
            ParticleSystem core = _monsterSpine.GetComponentInChildren<ParticleSystem>();
            if (null != core)
                core.gameObject.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    /// <summary>
    /// Resolves the selected day's Guild_Boss_Idx to its row in the Stats table.
    /// </summary>
    public DataForm.BaseStats GetBossTable()
    {
        var bossTableModel = QueryData._Guild.GetGuildBossTable((int)GetSelectedElement()._week);
        DataForm.BaseStats baseStat = GameData.GetTable<Stats>().GetData((eUnitName)bossTableModel.Guild_Boss_Idx);
        return baseStat;
    }

    /// <summary>
    /// True if any slot holds an id above zero, whether or not the player owns that hero.
    /// </summary>
    private bool IsSelectedPlayer()
    {
        foreach (eUnitName name in _playerSlots)
        {
            if ((int)name > 0)
                return true;
        }
        return false;
    }

    private void RefreshRemainTime()
    {
        int weekDay = (int)GetSelectedElement()._week;
        int dayOrder = GameData.GetTable<Guild_Boss_Table>().DayIdxTodayOrder(weekDay);

        // The running timer is cancelled first so tab changes never stack repeating invokes. Days
        // other than today get no timer at all.
        CancelInvoke("Repeat_RefreshRemainTime");
        if (!IsToday(dayOrder))
            return;

        // The first tick runs immediately, then one runs every second.
        InvokeRepeating("Repeat_RefreshRemainTime", 0, 1);
    }

    private void Repeat_RefreshRemainTime()
    {
        string result = GetRemainTime();

        _remainTime.text = result;
        // An empty result means time is up. The timeout popup and server reload happen only for an
        // awake boss that is not cleared.
        if (string.IsNullOrEmpty(result) && GetSelectedElement().GetResultState() != eGuildBossResultState.Success
            && GetSelectedElement().GetAwakeState() == eGuildBossAwakeState.Awake)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_boss_awakening_timeout"));
            RefreshLobbyUI();
        }
    }

    private void SetWarPoint()
    {
        int power = GetHerosWarPoint();
        _warPoint.text = BLUtils.SetCommaString(power);
    }

    /// <summary>
    /// Builds the label from the Hours, Minutes and Seconds parts, so whole days are dropped. For
    /// example, 3725 seconds left shows 01, 02, 05, and 26 hours shows as 02 hours.
    /// </summary>
    public string GetRemainTime()
    {
        DateTime now = DateTime.Now;
        TimeSpan remain = _findCompleteTime - now;

        // Returns an empty string once the end time is reached; Repeat_RefreshRemainTime uses that
        // as its timeout signal.
        if (remain.TotalSeconds <= 0)
            return string.Empty;

        return DataString.GetUIString("Under_CleanupComplete_Time", new string[] { "<>Value1<>", remain.Hours.ToString("00")
                                                                                    ,"<>Value2<>", remain.Minutes.ToString("00")
                                                                                    ,"<>Value3<>", remain.Seconds.ToString("00") });
    }

    public void SetFindEndTime()
    {
        int week = (int)GetSelectedElement()._week;
        _findCompleteTime = DateTime.Now;
        // The server's remaining seconds for the day are added to the current local time.
        _findCompleteTime = _findCompleteTime.AddSeconds(QueryData._Guild.GetGuildBossRemainTime(week));
    }

    void RefreshLobbyUI()
    {
        // Once the server reply arrives, this reselects the same day by converting its day idx
        // back to a day order, then resets the end time, countdown, cut scene and item count.
        ServerControl._RealServer.GuildBossLobbyInfo((string result) =>
        {
            int week = (int)GetSelectedElement()._week;
            int dayOrder = GameData.GetTable<Guild_Boss_Table>().DayIdxTodayOrder(week);
            UpdateElementTabs(dayOrder);
            SetFindEndTime();
            RefreshRemainTime();
            AwakeningBoss();
            SetAwakeItemCount();

        }, QueryData._Guild._guildInfo.guild_no);
    }
    
    /// <summary>
    /// gemCount is 0 for a free entry and the gem cost for a paid one.
    /// </summary>
    void StartCallback(int guildBossBattleIdx, int guildBossDayIdx, long bossIdx, int gemCount)
    {
        // The error handler is installed before the request. Codes -10589 and -10502 offer a
        // confirm popup that reloads the lobby on yes; any other code goes to the generic error
        // dialog.
        ServerControl._RealServer._OnError = (int errorKey) =>
        {
            if (errorKey == -10589)
            {
                BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("guild_boss_awakening_timeout"), (bool bYes) =>
                {
                    if (bYes == true)
                        RefreshLobbyUI();
                });
            }
            else if(errorKey == -10502)
            {
                BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("guild_boss_clear_boss_popup"), (bool bYes) =>
                {
                    if (bYes == true)
                        RefreshLobbyUI();
                });
            }
            else
                Singleton<NetWorkErrorManager>._Instance.CreateDialogueErrorMsg(errorKey.ToString());
        };

        ServerControl._RealServer.GuildBossStart((string result) =>
        {
            Model.Guild_Boss_Table baseBoss = QueryData._Guild.GetGuildBossTable((int)GetSelectedElement()._week);
            
            // The stage is set before the scene load so the battle scene starts on this boss's
            // stage.
            GameData._currentStageIdx = baseBoss.Stage_Idx;
            
            SceneLoader.LoadScene(eBLSceneName.GuildBossScene);
            
            UIManager._Instance.ReleasePops();
            UIPopUpStack.AllClearPopUps();
            SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();

            QueryData._Guild.SetGuildBossStartInfo(guildBossBattleIdx, guildBossDayIdx);

            // The custom error handler is cleared only on this success path.
            ServerControl._RealServer._OnError = null;
        }, QueryData._Guild._guildInfo.guild_no, guildBossBattleIdx, bossIdx, gemCount);
    }

    /// <summary>
    /// Looks only at free entries: other days give Replay, today with no free entries gives
    /// Disable, and otherwise it gives play.
    /// </summary>
    eStartButtonState GetStartAbleState(int dayOrder)
    {
        if (!IsToday(dayOrder))
            return eStartButtonState.Replay;

        if (GuildBossEnterCnt() == 0)
            return eStartButtonState.Disable;

        return eStartButtonState.play;
    }

    /// <summary>
    /// Declaration order doubles as the index into _startButtons.
    /// </summary>
    public enum eStartButtonState { play, Replay, Disable }

    int GetGemCount()
    {
        return (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Normal_Boss_Enter_Add_Jem);
    }

    int GuildBossEnterMaxCnt()
    {
        return (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Normal_Boss_Enter_Count);
    }

    int GuildBossCashEnterMaxCnt()
    {
        int roomEnterCnt = (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Normal_Boss_Enter_Add_Count);
        // Gem entries are the base count plus a bonus per guild level. For example, 2 plus 1 ×
        // level 5 gives 7.
        int bonusEnterCnt = (int)GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Boss_Guild_Lv_Add_Count) * QueryData._Guild._guildInfo.level;

        return roomEnterCnt + bonusEnterCnt;
    }
    
    int GuildBossEnterCnt()
    {
        // Clamped at zero. For example, a maximum of 3 with 5 battles used gives 0, not -2.
        return Math.Max(0, GuildBossEnterMaxCnt() - QueryData._Guild._guildBossUserInfo.battle_cnt);
    }

    int GuildBossCashEnterCnt()
    {
        return Math.Max(0, GuildBossCashEnterMaxCnt() - QueryData._Guild._guildBossUserInfo.battle_gem_cnt);
    }

    public void OnStartGameDisable()
    {
        string message = String.Empty;
        // Running out of entries takes priority over the cleared message.
        if (IsNotEnoughToken())
            message = DataString.GetUIString("Guild_Boss_NotEnough_Token");
        else
            message = DataString.GetUIString("Guild_Boss_Lobby_UI_Clear_Complete");

        BLUtils.CreateDialoguePopInstance(message);
    }

    public void OnStartGame()
    {
        // At least one slot must hold a hero id before anything is sent.
        if (IsSelectedPlayer() == false)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("heroset_pop_slot_leader_error"));
            return;
        }

        PacketModel.GuildBossList guildBoss = QueryData._Guild.GetGuildBossByDayIdx((int)GetSelectedElement()._week);
        // A day with no server boss entry does nothing.
        if (guildBoss == null)
            return;
        Model.Guild_Boss_Table bossTable = QueryData._Guild.GetGuildBossTable((int)GetSelectedElement()._week);
        int gemCount = GetGemCount();
        eStartButtonState startButtonState = GetStartAbleState(bossTable.Day_Order);

        // A free entry today starts the battle straight away with no gem cost.
        if (startButtonState == eStartButtonState.play)
        {
            StartCallback(guildBoss.boss_battle_idx, guildBoss.day_idx, guildBoss.boss_idx, 0);
            return;
        }
        else if (IsAbleFill(bossTable.Day_Order))
        {
            string day = BLUtils.GetWeekString((eWeek)bossTable.Day_Idx, true);
            string bossName = DataString._BaseString.GetString(eStringTableName.String_Monster_Name, bossTable.Guild_Boss_Idx);
            string message = string.Empty;

            if (startButtonState == eStartButtonState.Replay)
            {
                message = DataString.GetUIString("Guild_Boss_PopUp_Yesterday_Battle", new string[]{ "<>value1<>", day
                                                                                           ,"<>value2<>", bossName
                                                                                           ,"<>value3<>", GuildBossCashEnterCnt().ToString()
                                                                                           ,"<>value4<>", GuildBossCashEnterMaxCnt().ToString()});
            }
            else
            {
                message = DataString.GetUIString("Guild_Boss_Add_Count_Popup", new string[] { "<>value1<>", GuildBossCashEnterCnt().ToString()
                                                                                           ,"<>value2<>", GuildBossCashEnterMaxCnt().ToString()});
            }

            BLUtils.CreateDialoguePopEtcItem(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Guild_Boss_PopUp_Yesterday_Title"),
                message,
                DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"),
                DataForm.ItemHeader.GetEtcItemByType(eItem_Type_Idx.Cash_Free),
                string.Format("{0}", gemCount), (bool isYes) =>
                {
                    // A gem-paid start happens only after the player agrees.
                    if (isYes == true)
                        StartCallback(guildBoss.boss_battle_idx, guildBoss.day_idx, guildBoss.boss_idx, gemCount);
                });

            return;
        }
        else
            UIContentChecker.EnoughtGemLessGemCreatePop(gemCount, DataString.GetUIString("Jam_Lack_Popup"));
    }

    bool IsAbleFill(int dayOrder)
    {
        // Compares only the gem balance with the Guild_Rules cost; dayOrder plays no part.
        return (QueryData._HeroInfo._MemberInfo.gem >= GetGemCount());
    }

    public void OnClickRank()
    {
        // Ranking opens for the selected tab's day.
        UIManager._Instance.CreateGuildBossRanking(() =>{ return; }, GetSelectedElement()._week);
    }

    public void OnClickRewardItem(int curDay)
    {
        UIManager._Instance.CreateGuildBossRankReward(() => { return; }, this.gameObject.GetComponent<UI_Pop_GuildBoss_Lobby>());
    }

    public void OnClickAwakeItem()
    {
        UIManager._Instance.CreateGuildBossAwakeShield(() => { return; });
    }
    
    public void OnClickParty()
    {
        this.gameObject.SetActive(false);
        // The popup hides itself while heroes are chosen. On close, the countdown and party are
        // redrawn from the save file.
        UIManager._Instance.CreateGuildBossSelectHero(ref _playerSlots, () =>
        {
            RefreshRemainTime();
            SetPlayers();
        });
    }
}

/// <summary>
/// Pairs a ranking type with a normal-boss rank entry and an awakening-boss rank entry.
/// </summary>
public class GuildBossRankingData
{
    public eGuildBossRankingType bossType;
    public PacketModel.GuildBossDamageRank _guildBossRank;
    public PacketModel.GuildAwakeningBossDamageRank _awakeGuildBossRank;
}
