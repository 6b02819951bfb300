/*
 * Drives the in-battle HUD for PvE stages, from the start banner through the wave, timer, star
 * rating and hero-tag swaps to the clear or fail result. CreateBattleBaseUi builds everything
 * while the stage is Ready, and SetUIStarter later calls StartStage. StartStage sets the stage to
 * Play, starts a 0.1-second UpdateInfos loop that refreshes bars, indicators and the countdown,
 * and starts the timer whose expiry runs RunTimeOver. Several methods are gated on _StageStatus,
 * which clear, fail and revival methods change. The hero list _heroInfos and the current _player
 * are shared by the tag methods, which move hero panels between the leader slot and the ally
 * slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataForm;
using DataTable;
using UnityEngine;
using ZeroFormatter;

/// <summary>
/// PvE form of the battle HUD; it overrides the UIBattleInfo hooks with stage-specific UI for
/// escort, DeathRoom and Destroyer modes and the hero panels.
/// </summary>
public class UIBattleInfoPve : UIBattleInfo
{
    public DropItemManager _dropItemManager;

    public List<GameObject> _allyParents = new List<GameObject>();

    public GameObject _objDifficulty;
    /// <summary>
    /// Filled in the inspector; the class itself never reads this list.
    /// </summary>
    public List<GameObject> _diffcultyList;
    public GameObject _leaderParent;

    /// <summary>
    /// Seconds between UpdateInfos refreshes; it is read once when the loop builds its
    /// WaitForSeconds, so later changes have no effect on a loop that is already running.
    /// </summary>
    private float _updateTimerInterVal = 0.1f;

    public enum StageStatus
    {
        Ready,
        Play,
        Clear,
        FailTimeOver,
        FailPlayerDie
    }

    public PVEWaveInfo _waveInfo;

    public DataForm.StageInfo _stageInfo;

    /// <summary>
    /// Number of heroes still standing; SetClearStar sets it to ally count plus one, SetDead lowers
    /// it, and the HeroCount star compares against it.
    /// </summary>
    private int _currentPlayerCount = 1;

    /// <summary>
    /// Gates SetAutoPlay, BtnPause and UpdateGameTimer, which act only while this is Play.
    /// </summary>
    public UIBattleInfoPve.StageStatus _StageStatus { get; set; }
    /// <summary>
    /// Wave total from SetWaveInfo; UpdateWaveInfo treats any wave above it as finished and
    /// OnClearStage divides stage gold by it.
    /// </summary>
    private float _maxWave;

    /// <summary>
    /// Leader panel first, then one panel per AI ally in slot order; the tag and cooldown methods
    /// iterate or search this list.
    /// </summary>
    private List<UIDataModel.UIPVEHeroInfo> _heroInfos = new List<UIDataModel.UIPVEHeroInfo>();

    // 가이드 위치 표시 인디게이터
    public GameObject indicatorLeftGo;
    public GameObject indicatorRightGo;

    /// <summary>
    /// One indicator per AI ally, created in CreateIndicator, hidden at setup and shown when the
    /// stage starts.
    /// </summary>
    private List<UIDataModel.UIBattleIndicatorPVE> _indicators = new List<UIDataModel.UIBattleIndicatorPVE>();

    public GameObject IndicatorLeftMon;
    public GameObject IndicatorRightMon;

    // 스테이지 시작 연출
    public GameObject normal_stage_start;
    public GameObject stage_end_boss;
    public GameObject stage_end_elite;
    public GameObject stage_end_normal;
    public GameObject stage_end_timeOver;
    public GameObject stage_last_attack;
    public GameObject stage_end;
    public AnimatorEventControllor normalAnimStageStart;
    public AnimatorEventControllor otherAnimStageStart;
    public UILabel labelStartStage_Area;
    public UILabel labelStartStage_Stage;

    public GameObject anchorOnAutoPlay;
    public GameObject anchorOffAutoPlay;

    public GameObject _baseOffset;
    public NumberDisCounter _disCounter;

    public TimeCountDownPVE _timeCountDown;

    public GameObject _escortMode;

    public GameObject _deathRooomObj;
    public DeathroomIngameKillInfo _deathRoomKillInfo;
    public SimpleLabel _deathRoomKillCount;

    public GameObject _destroyerObj;
    public DestroyerWaveInfo _destroyerWaveCount;
    /// <summary>
    /// Last kill count passed to UpdateMonsterKillCount; the Kill and Wave star conditions both
    /// compare against it.
    /// </summary>
    private int _currentMonsterKill;

    public List<UIPVEBossInfo> _bossHpBarList;

    public SimpleLabel _timeAddAnimation;

    public StageGoldDropManager _stageGoldDropManager;

    public UIPopPveEscortPopupMsg _escortPopMsg;
    public UIPopPveEscortPopupMsg _escortDeathPopMsg;

    /// <summary>
    /// Set by SetDead; while false the HeroCount star is granted regardless of how many heroes
    /// remain.
    /// </summary>
    private bool _isPlayerDead;

    /// <summary>
    /// Time.time of the last escort warning, used to hold the popup back for 3 seconds after each
    /// showing.
    /// </summary>
    private float _escortTakeDameageTime;

    /// <summary>
    /// Weather effects created so far, keyed by weather type, so asking again for the same weather
    /// reuses the existing object instead of loading a new one.
    /// </summary>
    private Dictionary<ePveWeather, WeatherEffect> _wetherInfoDic = new Dictionary<ePveWeather, WeatherEffect>();

    public GameObject _autoBattleBtn;

    /// <summary>
    /// Once set, CreateRevivalPop answers false at once when a callback is given and opens no
    /// popup.
    /// </summary>
    private bool _isNotOpeNRevivalPopUp;

    public UIBattleInfoPve_Component _component;

    /// <summary>
    /// Weather last shown by CreateWeather; ReseumeWeather shows it again if it is in the cache.
    /// </summary>
    private ePveWeather _currentWeather;

    /// <summary>
    /// Setup order matters: SetArenaTime must change Stage_Time before InitGameTimer reads it, and
    /// SetHeroInfo stores _aiPlayers before SetClearStar counts them.
    /// </summary>
    public override void CreateBattleBaseUi(eStage_Type type, int stageIndex, Unit player, List<Unit> aiPlayers)
    {
        InitHud();

        _stageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(stageIndex);

        // Stays Ready until StartStage, so SetAutoPlay calls made during setup are ignored and the
        // auto button is drawn directly with SetupAutoPlayButton.
        _StageStatus = StageStatus.Ready;

        _isAutoPlay = UIManager._Instance._IsAutoPlay;

        CreateIndicator(aiPlayers, player);

        SetHeroInfo(aiPlayers, player);

        SetArenaTime(type, stageIndex);
        this.InitGameTimer();
        _dropItemManager.PreLoad();
        _stageGoldDropManager.PreLoad();

        player.InitHPMPBar();
        aiPlayers.ForEach(obj =>
                          {
                              obj.InitHPMPBar();
                          });

        HideHpMpBar(aiPlayers);
        _comboManager.Setup(type);

        _disCounter.Hide();

        CheckMoninViewPort();

        ShowUI();
        // Indicators were shown by ShowUI's chain or created visible; they stay hidden until
        // StartStage calls ShowPlayerAIIndicator.
        HidePlayerAIIndicator();

        SetupEscortMode(type);
        SetDeathRoomObject();
        SetDestroyerObject();

        SetClearStar();

        SetupAutoPlayButton(_isAutoPlay);

        SetWeather();

        // Hero, Destroyer and DeathRoom stages use their own progress display, so the standard
        // wave counter is hidden for them.
        if (IsNoUseDefaultWave(_stageInfo))
        {
            this.HideWaveInfo();
        }

        StatisticsInit(player, aiPlayers);
    }

    /// <summary>
    /// Only the BestHero PvP type is changed: its play time comes from the match rule table's
    /// "Battle_Play_Time" value and overwrites the value loaded from StageInfo.
    /// </summary>
    private void SetArenaTime(eStage_Type type, int stageIndex)
    {
        if (type == eStage_Type.NSPVP_BestHero)
        {
            DataTable.PvpBestHeroMatchRule pvpBestHero = GameData.GetTable<DataTable.PvpBestHeroMatchRule>();
            this._stageInfo.Stage_Time = pvpBestHero.GetValue("Battle_Play_Time");
        }
    }

    /// <summary>
    /// Records a zero-damage entry for the player and every ally, so each hero has a row in the
    /// battle statistics even if it never deals damage.
    /// </summary>
    private void StatisticsInit(Unit player, List<Unit> aiPlayers)
    {
        BattleStatisticsManager._Instance.AddSendDameage(player, 0.0f, false);
        aiPlayers.ForEach(obj =>
                          {
                              BattleStatisticsManager._Instance.AddSendDameage(obj, 0.0f, false);
                          });
    }

    private void SetWeather()
    {
        // A weather index of 0 means the stage has no weather.
        if (_stageInfo == null || _stageInfo.Screen_Weather_Idx == 0)
            return;

        this.CreateWeather((ePveWeather)_stageInfo.Screen_Weather_Idx);
    }

    /// <summary>
    /// Used on revival: a fresh countdown starts from Stage_Time, and the time-over banner from the
    /// failed attempt is hidden again.
    /// </summary>
    public override void ResetAndBeginGameTimer()
    {
        InitGameTimer();

        if (stage_end_timeOver != null)
        {
            stage_end_timeOver.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses how a revival offer is answered: during a tutorial a tutorial popup is shown, in
    /// Story Normal, Story Elite and hero dungeons the normal popup is shown, and in other modes
    /// the callback gets false at once.
    /// </summary>
    public override void CreateRevivalPop(Action<bool> onCallback)
    {
        if (_isNotOpeNRevivalPopUp && onCallback != null)
        {
            _isNotOpeNRevivalPopUp = true;
            onCallback(false);
            return;
        }

        if (SingletonMono<TutorialManager>.Instance.IsPlaying())
        {
            // FindObjectOfType stops a second popup from opening while one is already on screen;
            // in that case the callback is not called here.
            var findPop = GameObject.FindObjectOfType<UIPopRevivalTutorial>();

            if (findPop == null)
            {
                var parent = UIManager._Instance._tutorialUpParent;
                var pop = BLUtils.CreateGameObjectWithParent(parent, ConstValues.PopsNames._revivalPopTutorial);
                var comp = pop.GetComponent<UIPopRevivalTutorial>();
                comp.Setup(onCallback);
            }
        }
        else if (IsNormalDungeon(this._stageInfo) || IsEliteDungeon(_stageInfo) || IsHeroDungeon(_stageInfo)) //2018-02-23
        {
            var findPop = GameObject.FindObjectOfType<UIPopRevival>();

            if(findPop == null)
            {
                var parent = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2);
                var pop = BLUtils.CreateGameObjectWithParent(parent, ConstValues.PopsNames._revivalPop);
                var comp = pop.GetComponent<UIPopRevival>();
                // The cancel callback sets the flag, so later revival requests in the same battle
                // decline at once without a popup.
                comp.Setup(onCallback, RevivalPopupCancelCallBack);
            }
        }
        else if(onCallback != null)
        {
            _isNotOpeNRevivalPopUp = true;
            onCallback(false);
        }
    }

    private void RevivalPopupCancelCallBack()
    {
        _isNotOpeNRevivalPopUp = true;
    }

    /// <summary>
    /// Resets the HeroCount star state: all heroes standing (allies plus the player) and nobody
    /// dead yet; called at setup and on revival.
    /// </summary>
    private void SetClearStar()
    {
        _currentPlayerCount = _aiPlayers.Count + 1;
        _isPlayerDead = false;
    }

    public override void HideDropBox()
    {
        _dropItemManager.HideDropBox();
    }

    /// <summary>
    /// DeathRoom stages show the kill-info panel and hide the drop box; the panel is turned on only
    /// when both its object and kill-info component are assigned.
    /// </summary>
    private void SetDeathRoomObject()
    {
        if(this._stageInfo.Stage_Type_Idx != eStage_Type.Daily_DeathRoom)
            return;

        HideDropBox();

        if(_deathRooomObj != null && _deathRoomKillInfo != null)
        {
            _deathRooomObj.SetActive(true);
        }
    }

    /// <summary>
    /// Destroyer stages show the wave counter starting at 1, matching the kill-count + 1 that
    /// UpdateMonsterKillCount later passes in.
    /// </summary>
    private void SetDestroyerObject()
    {
        if (this._stageInfo.Stage_Type_Idx != eStage_Type.Daily_Destroyer)
        {
            return;
        }
        if (_destroyerObj != null)
        {
            _destroyerObj.SetActive(true);
            _destroyerWaveCount.SetLabel(1);
        }
    }

    private void SetupEscortMode(eStage_Type type)
    {
        if(_escortMode != null)
        {
            _escortMode.SetActive(type == eStage_Type.Single_Escort);
        }
    }

    public void HidePlayerAIIndicator()
    {
        _indicators.ForEach(obj =>
                            {
                                obj.HideIndicator();
                            });
    }

    public void ShowPlayerAIIndicator()
    {
        _indicators.ForEach(obj =>
        {
            obj.ShowIndicator();
        });
    }

    /// <summary>
    /// Each NPC gets an escort speech bubble at its head socket, and its death raises the
    /// escort-death message through NpcDead.
    /// </summary>
    public override void CreateNpcBaseUi(List<Unit> npcs)
    {
        if(npcs == null)
            return;

        npcs.ForEach(obj =>
                    {
                        obj.InitHPMPBar();
                        _hud.MakeHudDisplayPoint(eHudType.escort_bubble, obj.GetSocketTransHead());
                        obj._onDeadCallback += NpcDead;
                    });
    }

    /// <summary>
    /// Replaces the damage warning with the death message; the unit argument is not used.
    /// </summary>
    public void NpcDead(Unit unit)
    {
        _escortPopMsg.Hide();
        _escortDeathPopMsg.Show();
    }

    public override void ShowUI()
    {
        base.ShowUI();

        _baseOffset.SetActive(true);
    }

    public override void HideUI()
    {
        base.HideUI();

        _baseOffset.SetActive(false);
    }

    /// <summary>
    /// Resumes the stage after a revival: reloads the ally list, restarts the countdown from the
    /// full stage time, sets Play again and resets star tracking so deaths before revival no longer
    /// count.
    /// </summary>
    public override void ReplayByRevival()
    {
        _aiPlayers = SingletonScene<UnitManager>.Instance.FindAIPlayers();
        this.ResetAndBeginGameTimer(); //Revival시에 게임시간 초기화

        _timeCountDown.StartTimer(RunTimeOver);

        _StageStatus = StageStatus.Play;

        SetClearStar();

        if(_heroInfos != null)
        {
            foreach (UIDataModel.UIPVEHeroInfo each in _heroInfos)
            {
                each.SetupStatusRevival();
            }
        }

        foreach (var item in _aiPlayers)
        {
            HideHpMpBar(item);
        }
    }

    protected virtual void InitGameTimer()
    {
        _timeCountDown.Setup(_stageInfo.Stage_Time);
    }

    /// <summary>
    /// Besides the base and battle-mode handlers, damage to an NPC shows the escort warning at most
    /// once every 3 seconds; e.g. hits at 10.0 s, 12.5 s and 13.0 s show it at 10.0 s and 13.0 s
    /// only.
    /// </summary>
    public override void OnDamage(eDamageType damageType, int totalDamage, Unit defender, Unit attacker)
    {
        base.OnDamage(damageType, totalDamage, defender, attacker);
        var mode = BattleManager.GetBattleMode();
        mode.OnDamage(damageType, totalDamage, defender, attacker);

        if(defender._UnitType == eUnitType.NPC)
        {
            if(Time.time - _escortTakeDameageTime >= 3.0f)
            {
                _escortTakeDameageTime = Time.time;
                _escortPopMsg.Show();
            }
        }

        // Called for every damage event; it returns at once except on Destroyer stages.
        DestroyerModeGoldDrop(attacker, defender);
    }

    /// <summary>
    /// Adds time to the countdown; if the new remaining time is still inside the final-seconds
    /// countdown (e.g. 0:07 with a threshold of 10) the shown number is refreshed at once.
    /// </summary>
    public override void AddPlayTime(float time)
    {
        _timeCountDown.AddTime(time);

        var remainTime = _timeCountDown.GetRemainTime();
        if(remainTime.Seconds <= _disCounter._disCount && remainTime.Minutes == 0)
        {
            _disCounter.ForceDiscountValueUpdate(remainTime);
        }

        if(_timeAddAnimation != null)
        {
            // An active popup is turned off first, so Show always starts from an inactive object
            // with the new value.
            if (_timeAddAnimation.gameObject.activeInHierarchy)
            {
                _timeAddAnimation.gameObject.SetActive(false);
            }

            // The label shows the added time cut to whole seconds, e.g. 5.9 shows as 5.
            _timeAddAnimation.SetLabel(((int)time).ToString());
            _timeAddAnimation.Show();

            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Next_Go, 1.0f);
        }
    }

    private System.Action _onTimeOver;
    public override void SetupTimeOver(System.Action onTimeOver)
    {
        _onTimeOver = onTimeOver;
    }

    /// <summary>
    /// Endless refresh loop started by StartStage; it stops only when the coroutine is stopped or
    /// this object is disabled or destroyed.
    /// </summary>
    private IEnumerator UpdateInfos()
    {
        var delay = new WaitForSeconds(_updateTimerInterVal);

        while(true)
        {
            UpdateMpHp();
            CheckMoninViewPort();
            UpdateGameTimer();
            UpdateHpWarning();
            SortHpBarPosition();
            yield return delay;
        }
    }

    /// <summary>
    /// Passes the same kill count to both modes; the Destroyer label gets count + 1, so 0 kills
    /// shows wave 1.
    /// </summary>
    public override void UpdateMonsterKillCount(int monsterKill)
    {
        _currentMonsterKill = monsterKill;
        DeathRoomKillInfo(monsterKill);
        DestroyerWaveInfo(monsterKill + 1);
    }

    private void DeathRoomKillInfo(int monsterKill)
    {
        if(this._stageInfo.Stage_Type_Idx != eStage_Type.Daily_DeathRoom)
            return;

        _deathRoomKillInfo.SetCurrentKillInfo(monsterKill);

        // The kill-count popup appears on every multiple of 10, including 0, e.g. at 0, 10 and 20
        // kills.
        if(_deathRoomKillCount != null && (monsterKill % 10) == 0)
        {
            if (_deathRoomKillCount.gameObject.activeInHierarchy)
            {
                _deathRoomKillCount.gameObject.SetActive(false);
            }
            _deathRoomKillCount.SetLabel(monsterKill.ToString());
            _deathRoomKillCount.Show();
        }
    }

    private void DestroyerWaveInfo(int monsterkill)
    {
        if (this._stageInfo.Stage_Type_Idx != eStage_Type.Daily_Destroyer)
            return;

        _destroyerWaveCount.SetLabel(monsterkill);
    }

    /// <summary>
    /// Checks one star condition: Kill and Wave both compare kills with the value, Time needs
    /// elapsed seconds at or under the value, HeroCount passes if no hero died or enough are left,
    /// Clear always passes, and any other type fails.
    /// </summary>
    private bool CheckClearStarRate(int typeIdx, int typeValue)
    {
        var type = (eClearType)typeIdx;

        switch (type)
        {
            case eClearType.Kill:
            case eClearType.Wave:
                return _currentMonsterKill >= typeValue;
            case eClearType.Time:
                var playTime = _timeCountDown.GetElapsedTime();
                var totalSecond = playTime.TotalSeconds;
                return totalSecond <= typeValue;
            case eClearType.HeroCount:
                // For example, with two allies _currentPlayerCount starts at 3; after one death it
                // is 2, so a value of 3 fails and a value of 2 passes.
                return _isPlayerDead ? _currentPlayerCount >= typeValue : true;
            case eClearType.Clear:
                return true;
        }

        return false;
    }

    /// <summary>
    /// The HUD bar is shown only for the live controllable player, while the base ShowHpMpBar runs
    /// for every unit.
    /// </summary>
    public override void ShowUIIndicators(Unit unit)
    {
        if(unit._HPCurrent > 0 && unit.AmIControllablePlayer())
        {
            _hud.ShowHpMpBar(unit);
        }

        ShowHpMpBar(unit);
    }

    /// <summary>
    /// Checks the final-seconds countdown only while the stage is in Play and the timer is running.
    /// </summary>
    private void UpdateGameTimer()
    {
        var status = _StageStatus  == StageStatus.Play;
        var isRun = _timeCountDown._IsRun;

        if(status)
        {
            if (isRun)
            {
                var remain = _timeCountDown.GetRemainTime();
                CheckTimeoutCountDown(remain);
            }
        }
    }

    /// <summary>
    /// Sets the fail status first, so with the stage-time-ignore cheat active the stage still
    /// leaves Play but skips the sound, banner and _onTimeOver callback.
    /// </summary>
    private void RunTimeOver()
    {
        _StageStatus = StageStatus.FailTimeOver;

        if (CheatManager.IsActive(eCheatType.stageTime_Ignore))
        {
            return;
        }

        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.TimeOver, 1.0f);

            if (stage_end_timeOver)
            {
                stage_end_timeOver.SetActive(true);
            }

            _timeCountDown.EndTime();

            if (SingletonScene<BattleManager>.Instance.IsDailyDungeon())
            {
                // Daily-dungeon stages also show an extra time-over effect from the component.
                _component._timeOverEff.SetActive(true);
            }

            if (_onTimeOver != null)
            {
                _onTimeOver();
            }
        }
    }

    /// <summary>
    /// Sets Clear so later timer checks, pause and auto-play toggles do nothing, and removes any
    /// time-over banner or final-seconds countdown.
    /// </summary>
    public override void SetStageClear()
    {
        _StageStatus = StageStatus.Clear;

        _disCounter.Hide();

        if(stage_end_timeOver)
        {
            stage_end_timeOver.SetActive(false);
        }

        RunClearVibrate();
    }

    /// <summary>
    /// Turning on the last-attack effect also turns on stage_end; turning it off leaves stage_end
    /// as it is.
    /// </summary>
    public override void SetStageLastAttack(bool active)
    {
        if(stage_last_attack == null)
        {
            return;
        }

        stage_last_attack.SetActive(active);

        if(active)
        {
            stage_end.SetActive(true);
        }
    }

    /// <summary>
    /// The timing pattern goes to VibratorWrapper unchanged with repeat -1; the fail pattern is the
    /// same values in reverse order.
    /// </summary>
    private void RunClearVibrate()
    {
        long[] pattern = { 0, 2000, 150, 50 };
        int repeat = -1;
        VibratorWrapper.Vibrate(pattern, repeat);
    }

    private void RunFailVibrate()
    {
        long[] pattern = { 0, 50, 150, 2000 };
        int repeat = -1;
        VibratorWrapper.Vibrate(pattern, repeat);
    }

    public override void SetStageFail()
    {
        _StageStatus = StageStatus.FailPlayerDie;

        BLUtils.SetGameObjectActive(stage_end_timeOver, false);
        
        if(_disCounter != null)
        {
            _disCounter.Hide();
        }

        RunFailVibrate();
    }

    /// <summary>
    /// Each of the three star conditions from StageInfo adds one star, so the result is 0 to 3, and
    /// the conditions met are listed in _pveClearTypeList; the tutorial hero dungeon gets 3 stars
    /// without filling the list.
    /// </summary>
    public override int GetStageStarRate()
    {
        if(SingletonMono<TutorialManager>.Instance.IsHeroDungeon(SingletonMono<TutorialManager>.Instance.tutorialBase))
            return 3;

        // Cleared first so only this call's results are listed.
        _pveClearTypeList.Clear();

        var starRate = 0;
        if (CheckClearStarRate((int)_stageInfo.Clear_Type_Idx1, _stageInfo.Clear_Type_StarVal1))
        {
            _pveClearTypeList.Add(_stageInfo.Clear_Type_Idx1);
            ++starRate;
        }
        
        if (CheckClearStarRate((int)_stageInfo.Clear_Type_Idx2, _stageInfo.Clear_Type_StarVal2))
        {
            _pveClearTypeList.Add(_stageInfo.Clear_Type_Idx2);
            ++starRate;
        }

        if (CheckClearStarRate((int)_stageInfo.Clear_Type_Idx3, _stageInfo.Clear_Type_StarVal3))
        {
            _pveClearTypeList.Add(_stageInfo.Clear_Type_Idx3);
            ++starRate;
        }

        return starRate;
    }

    /// <summary>
    /// For each AI ally, copies the indicator prefab under the anchor and links it to the player,
    /// that ally and the UI camera; with no allies none are created.
    /// </summary>
    public override void CreateIndicator(List<Unit> aiPlayers, Unit player)
    {
        if (aiPlayers == null || aiPlayers.Count == 0)
            return;

        aiPlayers.ForEach(obj =>
        {
            var prefab = BLUtils.CopyGameObjectWithParent(prefabsIndicator, anchorPlayerIndicator);
            var component = prefab.GetComponent<UIDataModel.UIBattleIndicatorPVE>();
            component.Set(player, obj, uiCamera);
            _indicators.Add(component);
        });
    }

    /// <summary>
    /// On the last kill, boss bars are cleared and the final drop box is placed; with coin drops
    /// on, the gold is the stage reward divided by the wave total, using integer division, e.g.
    /// 1000 over 3 waves gives 333.
    /// </summary>
    public override bool OnClearStage(Unit monster)
    {
        AllClearBossHpBar();
        _dropItemManager.SetLastMonsterDropBox(_player, monster);

        if(SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Drop_Coin))
        {
            var tb = GameData.GetTable<DataTable.Stage_Reward>();
            // _maxWave is cut to an int here, so a wave total below 1 makes the divisor 0 and the
            // division throws.
            int stageGold = tb.GetStageRewardGold(_stageInfo.Stage_Idx) / (int)_maxWave;
            _stageGoldDropManager.CreateGold(stageGold, _player, monster);
        }

        // Always false, so this override never reports the clear as handled.
        return false;
    }

    private void AllClearBossHpBar()
    {
        _bossHpBarList.ForEach(o =>
                                {
                                    o.Clear();
                                });
    }

    public void ClearBossHpBar(Unit unit)
    {
        if(IsShowBossHPBar(unit))
        {
            AllClearBossHpBar();
        }
    }

    /// <summary>
    /// Bosses and Destroyer units both get a large HP bar.
    /// </summary>
    private bool IsShowBossHPBar(Unit unit)
    {
        return (unit.AmIBoss() == true || unit.AmIDestroyer() == true) ? true : false;
    }

    public override bool OnDeadDestroyer(Unit monster)
    {
        _dropItemManager.SetDestroyerDropBox(_player, monster);
        return false;
    }

    public void DestroyerModeGoldDrop(Unit attacker, Unit defender)
    {
        if (this._stageInfo.Stage_Type_Idx != eStage_Type.Daily_Destroyer)
            return;

        // Fixed gold amount created on every hit during a Destroyer stage.
        int dailyDestoryerGold = 48;
        _stageGoldDropManager.CreateGold(dailyDestoryerGold, attacker, defender);
    }

    /// <summary>
    /// Marks that a hero died and lowers the standing count for the HeroCount star, hides the
    /// unit's HUD bar and greys out its panel if it has one.
    /// </summary>
    public override void SetDead(Unit unit)
    {
        _isPlayerDead = true;

        _currentPlayerCount--;

        _hud.HideHpMpBar(unit);

        var info = GetHeroInfo(unit);

        if(info != null)
        {
            info.SetupStatusDead();
        }
    }

    /// <summary>
    /// Matches panels by entity ID, not by reference; returns null when the unit has no panel.
    /// </summary>
    private UIDataModel.UIPVEHeroInfo GetHeroInfo(Unit unit)
    {
        if (_heroInfos == null || unit == null)
        {
            return null;
        }

       var unitNum = _heroInfos.Find(obj => obj != null && 
                                            obj._unit != null && 
                                            obj._unit._EntityID == unit._EntityID);

        return unitNum;
    }

    public override void UpdateMpHp()
    {
        foreach(var each in _heroInfos)
        {
            each.UpdateHpMp();
        }

        // Only bars currently shown in the hierarchy are refreshed.
        this._bossHpBarList.ForEach(o =>
                                    {
                                        if(o.gameObject.activeInHierarchy)
                                        {
                                            o.UpdateHp();
                                        }
                                    });
    }

    public override void HideWaveInfo()
    {
        _waveInfo.Hide();
    }

    /// <summary>
    /// Stores the wave total and sets up drops even when the wave display is not used.
    /// </summary>
    public override void SetWaveInfo(float MaxWave, eStage_Type stageType)
    {
        if(!IsNoUseDefaultWave(this._stageInfo) && _waveInfo != null)
        {
            _waveInfo.SetWaveInfo((int)MaxWave);
        }

        _maxWave = MaxWave;

        _dropItemManager.InitPVE((int)MaxWave);
    }

    /// <summary>
    /// A wave number past the total means all waves are done: the timer is paused, the remaining
    /// time is saved as the clear time, and the drop manager is not told about the extra wave. For
    /// example, with 3 waves, wave 4 does this.
    /// </summary>
    public override void UpdateWaveInfo(float curWave)
    {
        var isWaveCountOver = curWave > _maxWave;

        if (isWaveCountOver)
        {
            _timeCountDown.PauseTime();
            GameData._battleResultData._cleatTime = _timeCountDown.GetRemainTime();
            return;
        }
        else
        {
            _waveInfo.UpdateWaveInfo((int)curWave);
        }

        _dropItemManager.SetCurrentWave((int)curWave);
    }

    public override void OnClearWave()
    {
        base.OnClearWave();
        HeroSayClearWave();
    }

    /// <summary>
    /// Shows a random clear-wave line over the player, picked from the hero's text range in the
    /// table; skipped when the speech optimisation flag is off.
    /// </summary>
    private void HeroSayClearWave()
    {
        if (SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.UI_Hero_Move_Speak) == false)
        {
            return;
        }

        var unitKey = _player._UnitName;
        var table = GameData.GetTable<HeroWaveClearTextRange>();
        var range = table.GetData(unitKey);

        // Random.Range with int arguments leaves out the upper bound, hence the +1, so a range of
        // 1 to 5 can pick 1 through 5.
        int tableIdx = UnityEngine.Random.Range(range.Hero_GroupClear_Text_Min, range.Hero_GroupClear_Text_Max + 1);

        var dataString = DataString._BaseString;
        var text = dataString.GetString(eStringTableName.String_Hero_GroupClear_Text, tableIdx);

        _hud.MakeHudDisplayPoint(eHudType.clearwave_bubble, _player.GetSocketTransHead(), text);
    }

    /// <summary>
    /// Ignored outside Play; otherwise it updates the button and turns the controllable player's
    /// auto-play on or off, clearing combo buffs either way.
    /// </summary>
    public override void SetAutoPlay(bool isOn)
    {
        if(_StageStatus != StageStatus.Play)
        {
            return;
        }

        SetupAutoPlayButton(isOn);

        if (isOn)
        {
            OnAutoPlay();
        }
        else
        {
            OffAutoPlay(false);
        }
    }

    protected void SetupAutoPlayButton(bool isOn)
    {
        anchorOnAutoPlay.SetActive(isOn);
        anchorOffAutoPlay.SetActive(!isOn);
    }

    /// <summary>
    /// Flips both the global auto-play setting and this HUD's copy, so the choice carries into
    /// later battles; a hidden button does nothing.
    /// </summary>
    public void BtnAutoPlay()
    {
        if (_autoBattleBtn.activeInHierarchy == false)
        {
            return;
        }

        UIManager._Instance._IsAutoPlay = !UIManager._Instance._IsAutoPlay;

        _isAutoPlay = !_isAutoPlay;
        SetAutoPlay(_isAutoPlay);
    }

    private void OnAutoPlay()
    {
        var unit = SingletonScene<UnitManager>.Instance._ControllablePlayer as UnitPlayer;

        if(unit == null)
        {
            return;
        }

        _comboManager.ClearComboBuff();
        unit.AutoPlayOn(true);
    }

    private void OffAutoPlay(bool checkButtonFlag)
    {
        var unit = SingletonScene<UnitManager>.Instance._ControllablePlayer as UnitPlayer;

        if (unit == null)
        {
            return;
        }

        _comboManager.ClearComboBuff();
        unit.AutoPlayOff(checkButtonFlag);
    }

    /// <summary>
    /// The PvP arena map gets the PvP pause popup and every other stage the PvE one; pausing is
    /// possible only during Play.
    /// </summary>
    public void BtnPause()
    {
        if(_StageStatus != StageStatus.Play)
        {
            return;
        }

        var stageType = GameData._currentStageIdx;

        if(stageType == UIPopPvpArenaLobby.pvpArenaMapIdx)
        {
            UIManager._Instance.CreateUI(eUIPopUpContent.PVPPause, null);
        }
        else
        {
            UIManager._Instance.CreateUI(eUIPopUpContent.PVEPause, null);
        }
    }

    /// <summary>
    /// Picks the panel after the current leader, wrapping at the end, e.g. with 3 panels and the
    /// leader at index 2 it picks 0; if no panel is found (-1), index 0 is picked. The tag still
    /// needs CanTag to allow it.
    /// </summary>
    public void BtnNextHero()
    {
        var currentIndex = _heroInfos.FindIndex(o => o.IsAi() == false);
        var nextIndex = currentIndex + 1;

        if (nextIndex >= _heroInfos.Count)
        {
            nextIndex = 0;
        }

        ChangePlayer(_heroInfos[nextIndex]);
    }

    /// <summary>
    /// Picks the panel before the current leader, wrapping at the start; a leader at 0, or no
    /// leader found (-1), picks the last panel.
    /// </summary>
    public void BtnBeforeHero()
    {
        var currentIndex = _heroInfos.FindIndex(o => o.IsAi() == false);
        var beforeIndex = currentIndex - 1;

        if (beforeIndex < 0)
        {
            beforeIndex = _heroInfos.Count - 1;
        }

        ChangePlayer(_heroInfos[beforeIndex]);
    }

    /// <summary>
    /// GO UI를 출력함
    /// </summary>
    /// <param name="isRight">true: go 방향, false : return 방향 </param>
    public override void ShowGoIndicator(bool isRight)
    {
        indicatorRightGo.SetActive(isRight);
        indicatorLeftGo.SetActive(!isRight);

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Next_Go, 1.0f);
    }

    public override void HideGoIndicator()
    {
        indicatorRightGo.SetActive(false);
        indicatorLeftGo.SetActive(false);
    }

    /// <summary>
    /// Sets the left or right arrows if any monster other than disturb or summoned ones is
    /// off-screen on that side; both arrows are always off in DeathRoom mode.
    /// </summary>
    protected void CheckMoninViewPort()
    {
        var monsters = SingletonScene<UnitManager>.Instance._Monsters;

        if(monsters == null || monsters.Count == 0)
        {
            BLUtils.SetGameObjectActive(IndicatorLeftMon, false);
            BLUtils.SetGameObjectActive(IndicatorRightMon, false);
            return;
        }

        bool show_left = false;
        bool show_right = false;
        monsters.ForEach(obj =>
                          {
                              if (obj.AmIDisturb() || obj.AmISummoned())
                              {
                                  return;
                              }

                              var viewportDirect = obj.CheckViewportX();

                              if (viewportDirect == Unit.eViewPortDirect.OutLeft)
                              {
                                  show_left = true;
                              }
                              else if (viewportDirect == Unit.eViewPortDirect.OutRight)
                              {
                                  show_right = true;
                              }
                          });

        if(_stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Daily_Dungeon_DeathRoom)
        {
            show_left = false;
            show_right = false;
        }

        IndicatorLeftMon.SetActive(show_left);
        IndicatorRightMon.SetActive(show_right);
    }

    /// <summary>
    /// Hero dungeons get no last-wave effect; when a boss is in the wave no banner is shown here,
    /// but the last-battle sound still plays.
    /// </summary>
    public override void ShowLastWaveDirect(List<BaseStats> monList)
    {
        if(IsHeroDungeon(this._stageInfo))
            return;

        if (monList == null || monList.Count == 0)
            return;

        if (!IsBossLastWave(monList))
        {
            if(IsEliteLastWave(monList))
            {
                stage_end_elite.SetActive(true);
            }
            else
            {
                stage_end_normal.SetActive(true);
            }
        }

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Last_Battle, 1.0f);
    }

    private bool IsEliteLastWave(List<BaseStats> monList)
    {
        return monList.Find(obj => obj.UnitType == eUnitType.elite) == null ? false : true;
    }

    private bool IsBossLastWave(List<BaseStats> monList)
    {
        return monList.Find(obj => obj.UnitType == eUnitType.boss) == null ? false : true;
    }

    /// <summary>
    /// Shows the area and stage numbers, then either plays the start animation, which calls
    /// StartStage from its animator callback, or, for tutorials with no start effect, waits 1.5
    /// seconds and starts without animation.
    /// </summary>
    public override void SetUIStarter(Action onExit, int StageIdx)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Battle_Start, 1.0f);
        
        var table = GameData.GetTable<DataTable.StageInfo>();
        var tableItem = table.GetData(StageIdx);
        labelStartStage_Area.text = tableItem.Area_Front_Idx.ToString();
        labelStartStage_Stage.text = tableItem.Area_Stage_Idx.ToString();

        var stageEffectCheck = !SingletonMono<TutorialManager>.Instance.CheckNoStartEffectTutorial(StageIdx);

        if (stageEffectCheck)
        {
            normal_stage_start.SetActive(true);
            // The full battle-start animation plays only outside a running tutorial; during one
            // just the stage-start effect plays.
            normalAnimStageStart._OnCallback = () => StartStage(onExit, !SingletonMono<TutorialManager>.Instance.IsPlaying(), true);
        }
        else
        {
            StartCoroutine(IEnum_TutorialStartStage(onExit));
        }
    }

    private IEnumerator IEnum_TutorialStartStage(Action onExit)
    {
        float waitTime = 1.5f;
        yield return new WaitForSeconds(waitTime);
        StartStage(onExit, false, false);
    }

    public override void SetupMonsterUI(Unit unit)
    {
        SetUIBossGague(unit);
    }

    /// <summary>
    /// Finds the bar already linked to this unit by entity ID and sets it up again; a bar must
    /// exist for the unit.
    /// </summary>
    public override void ResetMonsterUI(Unit unit)
    {
        if (IsShowBossHPBar(unit))
        {
            var hpBar = _bossHpBarList.Find(o => o._unit._EntityID == unit._EntityID);
            hpBar.Setup(unit);
            hpBar.Show();
        }
    }

    /// <summary>
    /// Uses the first free bar; a Destroyer takes the first bar in the list even if it is in use.
    /// </summary>
    private void SetUIBossGague(Unit unit)
    {
        if (IsShowBossHPBar(unit))
        {
            foreach (var each in _bossHpBarList)
            {
                if (each._CanUse || unit.AmIDestroyer())
                {
                    each.Setup(unit);
                    each.Show();
                    break;
                }
            }
        }
    }

    private bool IsNormalDungeon(DataForm.StageInfo stageInfo)
    {
        return stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Normal; 
    }

    private bool IsHeroDungeon(DataForm.StageInfo stageInfo)
    {
        return (stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon_Book ||
               stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Hero_Dungeon);
    }

    /// <summary>
    /// These modes do not use the standard wave counter, and CreateBattleBaseUi and SetWaveInfo
    /// check this before using it.
    /// </summary>
    private bool IsNoUseDefaultWave(DataForm.StageInfo stageInfo)
    {
        return IsHeroDungeon(stageInfo) ||
               stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Daily_Dungeon_Destroyer ||
               stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Daily_Dungeon_DeathRoom;
    }

    private bool IsEliteDungeon(DataForm.StageInfo stageInfo)
    {
        return stageInfo.Battle_Mode_Type_Idx == eBattleModeType.Story_Elite; 
    }

    /// <summary>
    /// Order matters: the status must be Play before SetAutoPlay, or the saved auto-play choice is
    /// ignored; the refresh loop and timer start only after it.
    /// </summary>
    private void StartStage(Action onExit, bool playAllAnimation, bool isUseStartEffect)
    {
        if (playAllAnimation)
        {
            BLUtils.PlayAnimationControl(eAnimationControlUnitLoop.BattleStart);
        }
        else if (isUseStartEffect)
        {
            BLUtils.PlayAnimationControl(eAnimationControlUnitLoop.StageStartEffect);
        }

        _StageStatus = StageStatus.Play;

        SetAutoPlay(_isAutoPlay);

        StartCoroutine(UpdateInfos());

        ShowPlayerAIIndicator();

        StartCoroutine(IEnum_StartTimer());

        if(onExit != null) onExit();
    }

    /// <summary>
    /// Waits until the countdown object is active itself and in the hierarchy before starting it,
    /// so the timer does not start while it is hidden.
    /// </summary>
    IEnumerator IEnum_StartTimer()
    {
        yield return new WaitWhile(() => _timeCountDown.gameObject.activeSelf == false);
        yield return new WaitWhile(() => _timeCountDown.gameObject.activeInHierarchy == false);
        _timeCountDown.StartTimer(RunTimeOver);
    }

    /// <summary>
    /// Does nothing when weather is turned off for performance; otherwise it loads the effect from
    /// a path built from the weather name the first time, caches it, and shows it.
    /// </summary>
    public override void CreateWeather(ePveWeather weatherIdx)
    {
        if(SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Map_Weather) == false)
        {
            return;
        }

        WeatherEffect weatherEffect = null;

        if(_wetherInfoDic.ContainsKey(weatherIdx))
        {
            weatherEffect = _wetherInfoDic[weatherIdx];
        }
        else
        {
            var path = "UI/Effect/weather/" + weatherIdx.ToString();
            var parent = _baseOffset.transform.parent.gameObject;
            var go = BLUtils.CreateGameObjectWithParent(parent, path);
            weatherEffect = go.GetComponent<WeatherEffect>();

            // The cache entry is added whatever GetComponent returned, so the path is loaded only
            // once per weather type.
            _wetherInfoDic.Add(weatherIdx, weatherEffect);
        }

        if (null != weatherEffect)
        {
            this.SetupWeather(weatherEffect);
            _currentWeather = weatherIdx;
        }
    }

    public override void ReseumeWeather()
    {
        if (this._wetherInfoDic.ContainsKey(this._currentWeather))
        {
            this.SetupWeather(this._wetherInfoDic[this._currentWeather]);
        }
    }

    private void SetupWeather(WeatherEffect weatherEffect)
    {
        weatherEffect.SetupEffect();
        weatherEffect.Show();
    }

    public override void HideWeather()
    {
        foreach(var item in _wetherInfoDic.Values)
        {
            item.Hide();
        }
    }

    /// <summary>
    /// Starts the final-seconds counter when less than a minute remains and the seconds are at or
    /// under the threshold, and hides it if added time pushes the value back above, e.g. with a
    /// threshold of 10, 0:08 starts it and 0:38 after AddPlayTime hides it.
    /// </summary>
    private void CheckTimeoutCountDown(System.TimeSpan now)
    {
        if(_disCounter._isRun)
        {
            if(now.Seconds > _disCounter._disCount && now.Minutes == 0)
            {
                _disCounter.Hide();
            }
        }
        else
        {
            if(now.Seconds <= _disCounter._disCount && now.Minutes == 0)
            {
                _disCounter.StartDisCounter(() => {}, true);
            }
        }
    }

    public override float GetRemainTime()
    {
        return (float)_timeCountDown.GetRemainTime().TotalSeconds;
    }

    public override void Close()
    {
        base.Close();
        _comboManager.Close();
    }

    #region HERO INFO
    /// <summary>
    /// Puts the player's panel in the leader slot, then gives AI ally i the parent _allyParents[i]
    /// and slot value i + 2; there must be at least as many ally parents as AI players.
    /// </summary>
    public void SetHeroInfo(List<Unit> aiPlayers, Unit player)
    {
        _aiPlayers = aiPlayers;
        _player = player;

        var leaderHero = SetupHeroInfo(_player, _leaderParent, true, eUnitSlotPos.Leader);
        _heroInfos.Add(leaderHero);

        for (var i = 0; i < _aiPlayers.Count; i++)
        {
            var hero = SetupHeroInfo(_aiPlayers[i], _allyParents[i], false, (eUnitSlotPos)(i + 2));
            _heroInfos.Add(hero);
        }
    }

    /// <summary>
    /// Maps a slot to its parent transform; any other slot, including None, falls back to the
    /// leader parent.
    /// </summary>
    private Transform GetHeroSlotPosition(eUnitSlotPos posType)
    {
        switch(posType)
        {
            case eUnitSlotPos.Leader:
                return _leaderParent.transform;
            case eUnitSlotPos.Ally1:
                return _allyParents[0].transform;
            case eUnitSlotPos.Ally2:
                return _allyParents[1].transform;
        }

        return _leaderParent.transform;
    }

    private UIDataModel.UIPVEHeroInfo SetupHeroInfo(Unit unit, GameObject parent, bool leader, eUnitSlotPos pos)
    {
        var infoGo = BLUtils.CreateGameObjectWithParent(parent, ConstValues.ResName._heroInfo);
        var heroInfo = infoGo.GetComponent<UIDataModel.UIPVEHeroInfo>();
        heroInfo.Setup(unit, leader, pos);
        RegistButton(heroInfo);
        return heroInfo;
    }

    /// <summary>
    /// Reloads _player and _aiPlayers from the UnitManager and hands the battle control's dash to
    /// the new player.
    /// </summary>
    private void ChangePlayers()
    {
        _player = SingletonScene<UnitManager>.Instance._ControllablePlayer;

        SingletonScene<BattleManager>.Instance._UIBattleControl._dash.Setup(_player);
        _player._SkillManager._Dash = SingletonScene<BattleManager>.Instance._UIBattleControl._dash;
        _aiPlayers = SingletonScene<UnitManager>.Instance.FindAIPlayers();
    }
    #endregion

    #region PLAYER TAG

    public void ChangePlayer(UIDataModel.UIPVEHeroInfo hero)
    {
        if(hero.CanTag(_player))
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Hero_Tag, 1.0f);
            SetupTagPlayer(hero._unit, false);
        }
    }

    /// <summary>
    /// A panel click tags in that hero with the same CanTag check and sound as ChangePlayer.
    /// </summary>
    private void RegistButton(UIDataModel.UIPVEHeroInfo obj)
    {
        obj.RegistButton(() =>
        {
            if(obj.CanTag(_player))
            {
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Hero_Tag, 1.0f);
                SetupTagPlayer(obj._unit, false);
            }
        });
    }

    /// <summary>
    /// Swaps panels: the chosen hero moves to the leader slot and the old player's panel takes the
    /// slot it left. If the chosen hero has no panel, the slot stays None and the old leader's
    /// panel goes back under the leader parent.
    /// </summary>
    public void SetupTagPlayer(Unit unit, bool InitCoolTime)
    {
        if(unit == null)
        {
            return;
        }

        var clickedHeroInfo = GetHeroInfo(unit);
        var emptySlot = eUnitSlotPos.None;

        if (clickedHeroInfo != null)
        {
            emptySlot = clickedHeroInfo.GetSlotPos();
            BLUtils.UIAddChild(GetHeroSlotPosition(eUnitSlotPos.Leader).gameObject, clickedHeroInfo.gameObject);
            clickedHeroInfo.ChangeSlot(eUnitSlotPos.Leader);
            clickedHeroInfo.SetLeader();
        }

        // _player still holds the old leader here; it is replaced only by ChangePlayers at the
        // end.
        var lastHeroInfo = GetHeroInfo(_player);

        if(lastHeroInfo != null)
        {
            BLUtils.UIAddChild(GetHeroSlotPosition(emptySlot).gameObject, lastHeroInfo.gameObject);
            lastHeroInfo.ChangeSlot(emptySlot);
            lastHeroInfo.SetAiPlayer();
        }

        // A forced swap after a death resets every hero's tag cooldown, while a chosen tag starts
        // the cooldowns.
        if (InitCoolTime)
        {
            InitCoolTimeAll();
        }
        else
        {
            StartCoolTimeHeroTag();
        }
        
        _hud.HideHpMpBar(_player);

        _hud.ShowHpMpBar(unit);
        _hud.ReflashHpMpBar(unit);
        _hud.ReStartTweenHpMpBar(unit);

        SingletonScene<BattleManager>.Instance.ChangeControllPlayer(unit);
        SingletonScene<CameraDirecter>.Instance.PlayCameraEffectFade(eCameraEffType.layer_fade, 0.0f, 0.0f, Color.black);
        // Runs last, after control moves to the new unit, so it reads the new controllable player;
        // the earlier steps need the old _player.
        ChangePlayers();
    }

    /// <summary>
    /// Only the death of the hero being controlled causes an automatic tag.
    /// </summary>
    public override void SetupNextTagHero(Unit deadUnit)
    {
        if (deadUnit.AmIControllablePlayer())
        {
            SetupTagPlayer(GetNextTagPlayer(), true);
        }
    }

    /// <summary>
    /// Returns the first living hero in panel order, or null when all have fallen, in which case
    /// SetupTagPlayer does nothing.
    /// </summary>
    private Unit GetNextTagPlayer()
    {
        var alivePlayers = _heroInfos.FindAll(obj => obj._unit.IsAlive());
        return alivePlayers.Count == 0 ? null : alivePlayers[0]._unit;
    }

    #region COOL TIME
    private void InitCoolTimeAll()
    {
        _heroInfos.ForEach(o =>
                            {
                                o.InitCoolTime();
                            });
    }

    private void StartCoolTimeHeroTag()
    {
        _heroInfos.ForEach(o =>
                            {
                                o.StartCoolTime();
                            });
    }
    #endregion
    #endregion
}
