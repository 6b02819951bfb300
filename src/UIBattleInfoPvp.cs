/*
 * Drives the battle HUD for a PvP match: it builds per-unit minimap icons, HP bars, indicators and
 * rankings, then reacts to match events delivered through the PVP.NetWorker callback table.
 * CreateBattleBaseUi must run first, since it fills _player, _aiPlayers, _allUnits, _pvpBaseInfo
 * and _pvpSprites, which every later step reads. A 0.1-second coroutine polls the play timer and
 * vision each tick, while network callbacks push HP, kills, time and the final result. When a
 * result arrives, _isPvpEnd freezes the timer and exit button, and the end animation chain runs
 * until LoadBattleResultScene leaves the stage. Many virtual no-op hooks let mode-specific
 * subclasses add behavior.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Share.Standard.NGame.NLogic.NGroup;
using Network;
using DataTable;

public class UIBattleInfoPvp : UIBattleInfo
{
    #region Setting
	/// <summary>
	/// Per-unit HUD entries searched by entity id through FindUIUnit; HP updates for units without
	/// an entry are dropped.
	/// </summary>
	public List<UIDataModel.UIUnitPvpMoba> _unitInfos = new List<UIDataModel.UIUnitPvpMoba>();

    public UnityEngine.GameObject anchorKillInfo;
    public UnityEngine.GameObject prefabsKillInfo;
    public UnityEngine.GameObject objDeathCounter;
    public UILabel labelDeathCounter;
    public UnityEngine.GameObject objStartAni;
    public UnityEngine.Animator animatorStart;
    public AnimatorEventControllor animStartEvt;
    public UnityEngine.GameObject _reslutVictory;
    public UnityEngine.GameObject _reslutDefeat;
    public UnityEngine.GameObject objWaitingPlayer;
    public UILabel labelWaitingPlayer;
    public UIPvpCommunityPanel _communityPanel;
    public NumberDisCounter _disCounter;
    public TimeCountDownPVP _playTimeCounter;
    /// <summary>
    /// When true, the end sequence waits an extra _leaveWinWaitTime seconds before PlayEvent runs.
    /// </summary>
    public bool _IsLastOnePlayWin;
    /// <summary>
    /// Static match settings shared by every instance; _PvPModeIndex selects the PvpBase row, and
    /// _PvPGameTime is overwritten by each server time sync.
    /// </summary>
    public static eBattleModeType _PvPModeIndex;
    public static int _mapIndex = 0;
    public static float _PvPGameTime;
    protected List<Unit> _allUnits;
    protected Model.Pvp_Base _pvpBaseInfo;
    /// <summary>
    /// Kill banners waiting to be shown; RunKillInfo shows one at a time and destroys the one shown
    /// before it.
    /// </summary>
    protected Queue<UnityEngine.GameObject> _killQueue = new Queue<UnityEngine.GameObject>();
    protected List<RankingData> _rankingList = new List<RankingData>();
    /// <summary>
    /// Maps each unit to the parent object of its minimap face icon so visibility can be toggled
    /// without searching the hierarchy again.
    /// </summary>
    protected Dictionary<Unit, UnityEngine.GameObject> _miniMapIcon = new Dictionary<Unit, UnityEngine.GameObject>();
    /// <summary>
    /// One screen-edge indicator per AI unit; the key check in CreateIndicator keeps repeated calls
    /// from adding duplicates.
    /// </summary>
    protected Dictionary<Unit, UIDataModel.UIBattleIndicator> _aiIndicators = new Dictionary<Unit, UIDataModel.UIBattleIndicator>();

    protected bool _IsTimeOver;
    protected int _hpOffsetCount;
    /// <summary>
    /// Set once the result callback fires; afterwards UpdateTimer stops and BtnExit does nothing.
    /// </summary>
    protected bool _isPvpEnd;
    protected float _leaveWinWaitTime = 2f;

    UnityEngine.Sprite[] _pvpSprites;
    /// <summary>
    /// These private counters only grow, by 2 for each non-owned unit, so each enemy's icon layers
    /// sort below the previous enemy's.
    /// </summary>
    int _pvpMiniMapIconRefCounter = 0;
    int _teamRoundColorRefCount = 0;

    UnityEngine.GameObject _prvKillInfoObj;

    #endregion

	#region Struct
    /// <summary>
    /// Empty hooks for subclasses; of these, CBKillInfo is driven by the kill-score callback and
    /// CheckTimeNotice by UpdateTimer on each tick.
    /// </summary>
    protected virtual void InitStructs()
    {
    }

    protected virtual void OnStartGame()
    {
    }

    protected virtual void CBKillInfo(UInt16 owner, UInt16 target, int killCnt, int respawnTime)
    {
    }

    protected virtual void SetMineDeadCount(int deadCount, int spawnTime)
    {
    }

    protected virtual void SetMineKillCount(UInt16 owner, int killCnt)
    {
    }

    protected virtual void CheckTimeNotice(TimeSpan now)
    {
    }
    #endregion

    #region Create

    /// <summary>
    /// The order matters: sprites and base info must be loaded before icons are built, and
    /// SetupAllPlayer must fill the unit lists before the icon, HP bar, level and emotion steps
    /// iterate them.
    /// </summary>
    public override void CreateBattleBaseUi(eStage_Type type, int stageIndex, Unit player, List<Unit> aiPlayers)
    {
        InitHud();
        InitAnimation();
        InitKillCount();
        SetPvpBaseInfo();
        LoadPVPIconSprites();

        SetupAllPlayer(player, aiPlayers);
        SetupComboManager();
        CreatePvpMapFaceIcon();
        CreateHpMapBar();
        InitAllUnitLevel();

        CreateRanking(player, aiPlayers);
        // The counter is seeded from the static game time here but is only started later, when the
        // start animation finishes in SetUIStarter.
        _playTimeCounter.Setup(_PvPGameTime);
        SetWaitPlayer(true);
        SetPvpMode();
        RegistAllCallback();
    }

    /// <summary>
    /// Builds an indicator for each AI unit that lacks one, so calling it again with overlapping
    /// lists only adds the new units; a null or empty list does nothing.
    /// </summary>
    public override void CreateIndicator(List<Unit> aiPlayers, Unit player)
    {
        if (aiPlayers == null || aiPlayers.Count == 0)
        {
            return;
        }

        aiPlayers.ForEach(obj =>
        {
            if (false == _aiIndicators.ContainsKey(obj))
            {
                UnityEngine.GameObject obj_go = BLUtils.CopyGameObjectWithParent(prefabsIndicator, anchorPlayerIndicator);
                UIDataModel.UIBattleIndicator comp = obj_go.GetComponent<UIDataModel.UIBattleIndicator>();
                comp.Set(player, obj, uiCamera);
                _aiIndicators.Add(obj, comp);
            }
        });
    }

    /// <summary>
    /// Creates one HUD health gauge per well on the current map, keyed by the well's UID so later
    /// OnWellHP updates can find it; a null well list creates none.
    /// </summary>
    protected void CreateWellHpGague()
    {
        List<PVP.Well> list = SingletonMono<PVP.NetWorker>.Instance._Match._MapControl._Wells;

        if (null == list)
        {
            return;
        }

        foreach (var item in list)
        {
            _hud.CreateWellHealthGague(item._UID, item.GetBottom().transform);
        }
    }
    #endregion

    #region pvp
    /// <summary>
    /// Registers the condition and kill-event handlers on the network callback table; OnKillEvent
    /// is a subclass hook.
    /// </summary>
    protected virtual void RegistNetWorkCallBack()
    {
        OnCondition();
        OnKillEvent();
    }

    protected virtual void OnKillEvent()
    {

    }

    /// <summary>
    /// The server's remaining tick count replaces the static game time, so the on-screen timer
    /// follows the server rather than drifting locally.
    /// </summary>
    protected void OnTimeSync()
    {
        SingletonMono<PVP.NetWorker>.Instance._CallbackControl.Add(PVP.CallbackName.OnSnTimeSync, (o) =>
        {
            PVP.TimeSync data = (PVP.TimeSync)o;
            _PvPGameTime = data.dwRemainTick;
            _playTimeCounter.UpdatePlayAbleTime(_PvPGameTime);
        });
    }

    public override void UpdateHpMpBar(float sliderCurrentValue, Unit unit)
    {
        UIDataModel.UIUnitPvpMoba obj = FindUIUnit(unit);
        if (obj != null)
        {
            obj.SetHp(sliderCurrentValue);
        }
    }

    /// <summary>
    /// Forwards each well HP packet to the matching HUD gauge, passing both the previous and
    /// current values.
    /// </summary>
    protected void OnWellHP()
    {
        SingletonMono<PVP.NetWorker>.Instance._CallbackControl.Add(PVP.CallbackName.OnWellHP, (o) =>
        {
            PVP.WellHP wellHP = (PVP.WellHP)o;
            _hud.UpDateWellHPGague(wellHP.id, wellHP.before, wellHP.current, wellHP.max);
        });
    }

    /// <summary>
    /// On a condition packet, pops a floating HP-recovery number at the unit's position using the
    /// packet's addHP amount, then plays the recovery sound.
    /// </summary>
    protected void OnCondition()
    {
        SingletonMono<PVP.NetWorker>.Instance._CallbackControl.Add(PVP.CallbackName.OnCondition, (o) =>
        {
            PVP.ConditionData data = (PVP.ConditionData)o;
            Unit unit = data.unit;
            unit.MakeHudDisplayPoint(
                _hud,
                eHudType.hp_recovery,
                null,
                data.unit.GetGameObject().transform,
                data.addHP);

            data.unit.PlayRecovryHPSound();
        });
    }

    /// <summary>
    /// Plays the emotion on every AI indicator whose unit matches the entity id; the local player
    /// has no indicator here, so emotions for it are not shown by this method.
    /// </summary>
    protected void onEmotionShow(int targetEntityId, string res)
    {
        foreach (var item in _aiIndicators)
        {
            if (item.Key._EntityID == targetEntityId)
            {
				item.Value._emotion.PlayAnimation(res);
			}
        }
    }

	
    #endregion

    #region Gague

    protected void HideAllTeamInfo()
    {
		_unitInfos.ForEach(obj =>
        {
            obj.Hide();
        });
    }
    #endregion

    #region Animation
    void InitAnimation()
    {
        objStartAni.SetActive(false);
        SetDeathCounterActive(false);
        hpWarning.SetActive(false);
    }
    #endregion

    #region UI
    /// <summary>
    /// Clears the waiting overlay and plays the start animation; the match clock begins only in the
    /// animation's completion callback.
    /// </summary>
    public override void SetUIStarter(Action onExit, int stageIdx)
    {
        UIManager._Instance.SetForceLoadingDone();
        SetWaitPlayer(false);

        objStartAni.SetActive(true);
        animatorStart.Play("Play");

        // Runs once the start animation signals its end: it tells the server the animation
        // finished, starts the local and server-side play timers, runs the caller's exit action,
        // then the OnStartGame hook.
        animStartEvt._OnCallback = () =>
        {
            SingletonMono<PVP.NetWorker>.Instance.CN_StartAnimationFinsh();
            _playTimeCounter.StartTimer();
            Network.ServerControl._RealServer.StartCheckPlayTime();

            if (null != onExit)
            {
                onExit();
            }

            OnStartGame();
        };
    }

    /// <summary>
    /// The counter is shown only for a positive revival time, and the label shows the time
    /// truncated to whole seconds, so 3.7 displays as 3.
    /// </summary>
    public override void SetDeathCounter(float revivalTime)
    {
        int value = (revivalTime <= 0f) ? 0 : 1;

        SetDeathCounterActive(value != 0);
        labelDeathCounter.text = DataString.GetUIString(
            "PVP_hero_death_count",
            new string[] { "<>value<>", string.Format("{0}", (int)revivalTime) });
    }

    public override void Close()
    {
        _comboManager.Close();
    }

    /// <summary>
    /// Shows a popup naming the player who left, substituted into the localized Pvp_User_Leave
    /// text.
    /// </summary>
    public override void SetLeaveUser(PVP.PlayerInfo playerInfo)
    {
        string content = DataString.GetUIString(
            "Pvp_User_Leave",
            new string[] { "<>Nickname<>", playerInfo.name });
        BLUtils.CreateDialoguePopInstance(content);
    }

    /// <summary>
    /// Final step of the result chain: it exits the stage, then opens the PvP result popup with the
    /// same result data.
    /// </summary>
    protected virtual void LoadBattleResultScene(PVP.ResultData result)
    {
        SingletonScene<BattleManager>.Instance.StageExit();
        UIPopPvPResult.Setup(result);
    }

    protected virtual void SetPvpMode()
    {
        EmotionManager.Create(_allUnits);
    }

    protected void AddAllPlayer(Unit unit)
    {
        if (!_allUnits.Contains(unit))
        {
            _allUnits.Add(unit);
        }
    }
    void InitKillCount()
    {
        _killQueue.Clear();
    }

    /// <summary>
    /// Acts only on a real change of state; hiding a visible counter also plays the recovery sound,
    /// so calling it with an unchanged value plays nothing.
    /// </summary>
    void SetDeathCounterActive(bool isActive)
    {
        if (objDeathCounter.activeSelf != isActive)
        {
            if (!isActive)
            {
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.RecoveryHP, 1);
            }
            objDeathCounter.SetActive(isActive);
        }
    }

    /// <summary>
    /// Starts the closing countdown once, when the minute component is zero and the seconds fall to
    /// _disCount or below; with _disCount at 10, a span of 0:09 starts it, while 1:09 does not.
    /// Only the Seconds and Minutes fields are read, not the total time.
    /// </summary>
    void CheckTimeoutCountDown(TimeSpan now)
    {
        if (false == _disCounter._isRun && now.Seconds <= _disCounter._disCount && now.Minutes == 0)
        {
            _disCounter.StartDisCounter(() =>
            {
                // Set when the countdown completes, alongside the time-over sound.
                _IsTimeOver = true;
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.TimeOver, 1);
            }, true);
        }
    }

    void SetupComboManager()
    {
        _comboManager.Setup(eStage_Type.None);
    }

    /// <summary>
    /// Initializes each unit's HP/MP bar and labels it with the nickname found through the unit's
    /// network UID.
    /// </summary>
    protected virtual void CreateHpMapBar()
    {
        _allUnits.ForEach(obj =>
        {
            obj.InitHPMPBar();
            PVP.NetworkPlayer networkPlayer = obj.GetComponent<PVP.NetworkPlayer>();
            string Name = FindPlayers(networkPlayer._UID).name;
            _hud.SetNickNameWithLevel(Name, obj);
        });
    }

    protected virtual void InitAllUnitLevel()
    {
    }

    /// <summary>
    /// Scans every match player and returns the last one whose uID matches, or null if none does.
    /// </summary>
    protected PVP.PlayerInfo FindPlayers(uint uID)
    {
        PVP.PlayerInfo findUnit = null;
        SingletonMono<PVP.NetWorker>.Instance._Match.ForEachPlayerInfos(p =>
        {
            if (p.uID == uID)
                findUnit = p;
        });

        return findUnit;
    }

    void SetPvpBaseInfo()
    {
        _pvpBaseInfo = GameData.GetTable<PvpBase>().GetData((int)_PvPModeIndex);
    }

    /// <summary>
    /// Unlocks input so the player can use the end screens, then hands off to the end animation
    /// sequence.
    /// </summary>
    protected virtual void SetUIFinsh(PVP.ResultData result, Action onExit)
    {
        SingletonMono<InputManager>.Instance.UnLock();
        SetAnimationDirector(result, onExit);
    }

    protected virtual void SetAnimationDirector(PVP.ResultData result, Action onExit)
    {
        _disCounter.Hide();
        StartCoroutine(PlayGameEndAnimation(result, onExit, _IsLastOnePlayWin));
    }

    /// <summary>
    /// Polls every 0.1 seconds until the local PvP loading reports done, optionally waits
    /// _leaveWinWaitTime (2 seconds by default), then hands the result to PlayEvent.
    /// </summary>
    IEnumerator PlayGameEndAnimation(PVP.ResultData result, Action onExit, bool waitTime)
    {
        while (true)
        {
            if (UIManager._Instance.IsPVPMyLoadingDone() == true)
                break;

            yield return new UnityEngine.WaitForSeconds(0.1f);
        }

        if (waitTime == true)
        {
            yield return new UnityEngine.WaitForSeconds(_leaveWinWaitTime);
        }

        PlayEvent(result, onExit);

        yield return null;
    }

    protected virtual void PlayEvent(PVP.ResultData result, Action onExit)
    {

    }

    /// <summary>
    /// Shows the victory animation when the winning team matches the local player's team color,
    /// otherwise defeat; onExit runs only after the animation's finish event, which continues the
    /// chain into LoadBattleResultScene.
    /// </summary>
    protected void PlayWinLose(PVP.ResultData result, Action onExit)
    {
        UnityEngine.GameObject ani = result.eWinTeam == _player._UnitTeamColor ? _reslutVictory : _reslutDefeat;
        ani.SetActive(true);
        ani.GetComponent<UnityEngine.Animator>().Play("Play");
        ani.GetComponent<AnimationEventFunction>()._OnFinsh = () =>
        {
            ani.SetActive(false);

            if (onExit != null)
                onExit();
        };
    }
    #endregion

    #region 랭킹
    /// <summary>
    /// Seeds the ranking with the player first and then each AI unit, all at score 0.
    /// </summary>
    void CreateRanking(Unit player, List<Unit> aiPlayer)
    {
        _rankingList.Clear();
        _rankingList.Add(new RankingData(player._EntityID, 0));
        aiPlayer.ForEach(obj =>
        {
            _rankingList.Add(new RankingData(obj._EntityID, 0));
        });
    }

    /// <summary>
    /// The loading text is set only when showing; hiding leaves the label as it was.
    /// </summary>
    void SetWaitPlayer(bool isActive)
    {
        objWaitingPlayer.SetActive(isActive);

        if (isActive)
        {
            labelWaitingPlayer.text = DataString.GetUIString("PVP_hero_loading_text");
        }
    }
    #endregion

    #region minimap
    void CreatePvpMapFaceIcon()
    {
        SetPlayerPvpIcon(_player);
        _aiPlayers.ForEach(obj =>
        {
            SetPlayerPvpIcon(obj);
        });
    }

    /// <summary>
    /// Builds one unit's minimap marker: the face icon from the unit's stats row, the team ring,
    /// the state icons and their sprites, then records the icon's parent for later show and hide.
    /// </summary>
    void SetPlayerPvpIcon(Unit unit)
    {
        UnityEngine.Transform trans = unit._Transform.Find(ConstValues.ObjectName._namePvpIconOffset);
        trans.gameObject.SetActive(true);
        UnityEngine.Transform sprPvpIcon = unit._Transform.Find(ConstValues.ObjectName._namePvpIcon);

        DataForm.BaseStats stat = GameData.GetTable<Stats>().GetData(unit._UnitName);
        SetPvpIconSprite(sprPvpIcon, stat.Hero_FaceIcon_Res, unit);

        SetUnitTeamRoundColor(unit);

        UIPvpMinimapUnitStateInfo layerPvpUnitStateIcon = trans.GetComponent<UIPvpMinimapUnitStateInfo>();
        SetLayerPvpUnitStateIcon(layerPvpUnitStateIcon.GetList(), unit);

        // 미니맵 마커 리소스 지정하는 부분
        layerPvpUnitStateIcon.SetMiniMapIconResources(
            GetSpriteRenderSprMuti("Icon_point_01"),
            GetSpriteRenderSprMuti("Icon_kill_01"),
            GetSpriteRenderSprMuti("Icon_revenge_01"));

        // Only the local player's marker keeps its state icons active; every other unit starts
        // with them deactivated.
        if (unit == _player)
        {
            layerPvpUnitStateIcon.SetMyUnit();
        }
        else
        {
            layerPvpUnitStateIcon.DeactiveStateIcons();
        }

        _miniMapIcon.Add(unit, sprPvpIcon.parent.gameObject);
    }

    /// <summary>
    /// Guardians and both turret types count as structures; they get a fixed icon layer, no team
    /// ring or state icons, and a minimap HP bar when shown.
    /// </summary>
    public bool IsStructUnit(Unit unit)
    {
        return unit._UnitType == eUnitType.guardian || unit._UnitType == eUnitType.topturret || unit._UnitType == eUnitType.bottomturret;
    }

    public bool IsNeutralMob(Unit unit)
    {
        return GameData.GetTable<PvpTeamMatchRule>().IsTeamMatchNeutralMob(unit._UnitName);
    }

    public override void HideUIIndicators(Unit unit)
    {
        base.HideUIIndicators(unit);
        HideMiniMapIcon(unit);
    }

    /// <summary>
    /// Units at zero or less HP stay hidden even when in view.
    /// </summary>
    public override void ShowUIIndicators(Unit unit)
    {
        if (unit._HPCurrent <= 0)
        {
            return;
        }
        ShowMiniMapIcon(unit);
        ShowHpMpBar(unit);
        if (IsStructUnit(unit))
        {
            ShowMinimapHpBar(unit);
        }
    }

    protected void ShowMiniMapIcon(Unit unit)
    {
        if (_miniMapIcon.ContainsKey(unit))
        {
            _miniMapIcon[unit].SetActive(true);
        }
    }

    protected void HideMiniMapIcon(Unit unit)
    {
        if (_miniMapIcon.ContainsKey(unit))
        {
            _miniMapIcon[unit].SetActive(false);
        }
    }
    void ShowMinimapHpBar(Unit unit)
    {
        _hud.ShowMinimapHpBar(unit);
    }

    protected void HideMinimapHpBar(Unit unit)
    {
        _hud.HideMinimapHpBar(unit);
    }

    /// <summary>
    /// In Warrior_Hall_Main the ring uses the unit's actual team color; in other categories it uses
    /// the default color for mine versus not mine.
    /// </summary>
    protected void SetUnitTeamRoundColor(Unit unit)
    {
        if (IsStructUnit(unit))
        {
            return;
        }

        eBattleModeType arenaType = (eBattleModeType)_pvpBaseInfo.Pvp_Category_Idx;
        UnityEngine.Transform sprPvpTeamColor = unit._Transform.Find(ConstValues.ObjectName._namePvpTeamColor);
        LoadPvpTeamRoundColor(sprPvpTeamColor,
            arenaType == eBattleModeType.Warrior_Hall_Main ? GetPvpColorName(unit._UnitTeamColor) : GetPvpColorName(BLUtils.GetDefaultTeamColor(unit._isMine)), unit);
    }

    /// <summary>
    /// Only Red and Blue map to a sprite name; any other team color throws KeyNotFoundException
    /// from the dictionary lookup.
    /// </summary>
    protected string GetPvpColorName(E_Team.Enum teamColor)
    {
        Dictionary<E_Team.Enum, string> colors = new Dictionary<E_Team.Enum, string>() {
            { E_Team.Enum.Red, "Indicator_red" },
            { E_Team.Enum.Blue, "Indicator_blue" }
        };

        return colors[teamColor];
    }
    #endregion

    #region Update
    /// <summary>
    /// Skips all timer checks once the play timer reports time over or the result has arrived.
    /// </summary>
    void UpdateTimer()
    {
        if (_playTimeCounter.IsTimeOver() || _isPvpEnd)
        {
            return;
        }
        TimeSpan calcTime = _playTimeCounter.CalcPassTime();

        CheckTimeoutCountDown(calcTime);
        CheckTimeNotice(calcTime);
    }

    void OnEnable()
    {
        StartCoroutine(CoUpdate());
    }

    /// <summary>
    /// Single polling loop for timer, HP warning and subclass updates, every 0.1 seconds; the
    /// WaitForSeconds object is created once and reused.
    /// </summary>
    IEnumerator CoUpdate()
    {
        UnityEngine.WaitForSeconds delay = new UnityEngine.WaitForSeconds(0.1f);

        while (true)
        {
            UpdateTimer();
            UpdateHpWarning();
            UpdateOther();

            yield return delay;
        }
    }

    protected virtual void UpdateOther()
    {

    }

    protected virtual void UpdatePlayersFieldOfVision()
    {
        if (_allUnits == null)
        {
            return;
        }

        _allUnits.ForEach(obj =>
        {
            CheckFieldOfVision(obj);
        });
    }

    /// <summary>
    /// The local player is excluded, so only other units have their indicators toggled by
    /// visibility.
    /// </summary>
    protected void CheckFieldOfVision(Unit unit)
    {
        if (unit != null && unit._EntityID != _player._EntityID)
        {
            if (IsShowUIIndicators(unit))
            {
                ShowUIIndicators(unit);
            }
            else
            {
                HideUIIndicators(unit);
            }
		}
    }

    /// <summary>
    /// A unit is shown only when it is both not hidden by stealth or forest rules and alive.
    /// </summary>
    protected virtual bool IsShowUIIndicators(Unit unit)
    {
        return !IsHideEnemyUnit(unit) && !unit.IsDead();
    }

    protected virtual void UpdateScore(UInt16 owner, int score)
    {

    }

    protected virtual void SetRankingList()
    {

    }

    protected bool IsMineUnit(int entityID)
    {
        return _player._EntityID == entityID;
    }
    #endregion

    #region killInfo
    /// <summary>
    /// Banners are made only for kills whose owner, after summon resolution, is a hero; each is
    /// queued hidden and shown at once, so it replaces any banner still on screen.
    /// </summary>
    protected void CreateKillInfo(UInt16 owner, UInt16 target)
    {
        Unit ownerUnit = GetUnit(owner);
        if (ownerUnit._UnitType == eUnitType.hero)
        {
            Unit targetUnit = GetUnit(target);
            
            UnityEngine.GameObject go = BLUtils.CopyGameObjectWithParent(prefabsKillInfo, anchorKillInfo);
            go.GetComponent<UIDataModel.UIPvpKillInfoObj>().Set(ownerUnit, targetUnit, RunKillInfo);
            go.SetActive(false);

            _killQueue.Enqueue(go);
            RunKillInfo();
        }
    }

    /// <summary>
    /// Destroys the banner shown last before showing the next; for example, kill A shows A, then
    /// kill B destroys A and shows B, and B's finish callback finds the queue empty and does
    /// nothing.
    /// </summary>
    protected void RunKillInfo()
    {
        if (_killQueue.Count > 0)
        {
            if (_prvKillInfoObj != null)
            {
                UnityEngine.Object.Destroy(_prvKillInfoObj);
            }

            UnityEngine.GameObject go = _killQueue.Dequeue();
            _prvKillInfoObj = go;
            go.SetActive(true);
        }
    }
    #endregion

    #region Create Unit

    /// <summary>
    /// AI units are added before the player, and AddAllPlayer skips duplicates; every unit then
    /// takes its nickname from the match player list by network UID.
    /// </summary>
    void SetupAllPlayer(Unit player, List<Unit> aiPlayer)
    {
        _player = player;
        _aiPlayers = aiPlayer;
        _allUnits = new List<Unit>();

        _aiPlayers.ForEach(obj =>
        {
            AddAllPlayer(obj);
        });

        AddAllPlayer(_player);

        _allUnits.ForEach(obj =>
        {
            PVP.NetworkPlayer networkPlayer = obj.GetComponent<PVP.NetworkPlayer>();
            obj._UnitNickName = FindPlayers(networkPlayer._UID).name;
        });
    }

    /// <summary>
    /// Resolves a network UID to a unit, replacing summoned units with their spawner so kills by a
    /// summon are credited to its owner.
    /// </summary>
    protected Unit GetUnit(UInt16 UID)
    {
        PVP.NetworkObject netObj = SingletonMono<PVP.NetWorker>.Instance._Match.Find(UID);
        if (true == netObj._Unit.AmISummoned())
        {
            return netObj._Unit._SummonComponent._Spawner;
        }

        return netObj._Unit;
    }
    #endregion

    #region LoadResources

    /// <summary>
    /// Sorting orders: the local player's icon is 60, structures 40, and other units 50 minus a
    /// counter that grows by 2, so the first enemy gets 50, the next 48, then 46.
    /// </summary>
    protected void SetPvpIconSprite(UnityEngine.Transform trans, string sprName, Unit unit)
    {
        int mySortLayer = 60;
        int enemySortLayer = 50;
        int relicSortLayer = 40;

        UnityEngine.SpriteRenderer spr = SetSpriteRenderSprMuti(trans, sprName);
        if (unit._isMine)
        {
            spr.sortingOrder = mySortLayer;
        }
        else
        {
            if (IsStructUnit(unit))
            {
                spr.sortingOrder = relicSortLayer;
            }
            else
            {
                spr.sortingOrder = enemySortLayer - _pvpMiniMapIconRefCounter;
                _pvpMiniMapIconRefCounter += 2;
            }
        }
    }

    /// <summary>
    /// The ring sits one above the matching face icon: 61 for mine, and 51, 49, 47 for successive
    /// enemies; structures get no ring.
    /// </summary>
    protected void LoadPvpTeamRoundColor(UnityEngine.Transform trans, string sprName, Unit unit)
    {
        if (IsStructUnit(unit))
        {
            return;
        }

        int teamColorMeSortLayer = 61;
        int teamColorEnemySortLayer = 51;
        UnityEngine.SpriteRenderer spr = SetSpriteRenderSprMuti(trans, sprName);
        if (unit._isMine)
        {
            spr.sortingOrder = teamColorMeSortLayer;
        }
        else
        {
            spr.sortingOrder = teamColorEnemySortLayer - _teamRoundColorRefCount;
            _teamRoundColorRefCount += 2;
        }
    }

    int PvpUnitStateIconRefCount = 0;
    /// <summary>
    /// State icons sit one above the ring: 62 for mine, and 52, 50 for successive enemies. All
    /// icons of one unit share the same order, and the counter advances once per enemy unit after
    /// the loop.
    /// </summary>
    protected void SetLayerPvpUnitStateIcon(List<UnityEngine.GameObject> objList, Unit unit)
    {
        if (IsStructUnit(unit))
        {
            return;
        }

        int myStateIconSortLayer = 62;
        int enemyStateSortIconLayer = 52;

        foreach (var item in objList)
        {
            item.layer = 31;
            UnityEngine.SpriteRenderer spr = item.GetComponent<UnityEngine.SpriteRenderer>();
            if (unit._isMine)
            {
                spr.sortingOrder = myStateIconSortLayer;
            }
            else
            {
                spr.sortingOrder = enemyStateSortIconLayer - PvpUnitStateIconRefCount;
            }
        }

        if (!unit._isMine)
        {
            PvpUnitStateIconRefCount += 2;
        }
    }

    void LoadPVPIconSprites()
    {
        _pvpSprites = ResourceManager.LoadAll<UnityEngine.Sprite>("UI/pvpIcon/Pvp_Object");
    }

    /// <summary>
    /// Linear search of the loaded sprite sheet by exact name; the first match wins, and null is
    /// returned when no sprite has that name.
    /// </summary>
    protected UnityEngine.Sprite GetSpriteRenderSprMuti(string sprName)
    {
        UnityEngine.Sprite findSprite = null;
        for (int i = 0; i < _pvpSprites.Length; i++)
        {
            if (_pvpSprites[i].name.Equals(sprName))
            {
                findSprite = _pvpSprites[i];
                break;
            }
        }

        return findSprite;
    }

    protected UnityEngine.SpriteRenderer SetSpriteRenderSprMuti(UnityEngine.Transform trans, string sprName)
    {
        trans.gameObject.layer = 31;
        UnityEngine.SpriteRenderer spr = trans.GetComponent<UnityEngine.SpriteRenderer>();
        spr.sprite = GetSpriteRenderSprMuti(sprName);

        return spr;
    }
    #endregion

    #region Callback

    protected virtual void RegistAllCallback()
    {
        RegistResult();
        RegistKillCounter();
    }

    /// <summary>
    /// On the result packet, chat windows close and _isPvpEnd is set before the end sequence
    /// starts, so timer checks and the exit button stop at once.
    /// </summary>
    protected virtual void RegistResult()
    {
        SingletonMono<PVP.NetWorker>.Instance._CallbackControl.Add(
            PVP.CallbackName.OnResult,
            (o) =>
            {
                UIManager._Instance.ChatCloseAllStyle();
                UIManager._Instance.SetMiniChatWindow(false);
                _isPvpEnd = true;
                PVP.ResultData result = o as PVP.ResultData;
                SetUIFinsh(result, () => { LoadBattleResultScene(result); });
            });
    }

    /// <summary>
    /// Unpacks each kill-score packet into the CBKillInfo hook: owner, target, count and respawn
    /// time.
    /// </summary>
    protected virtual void RegistKillCounter()
    {
        SingletonMono<PVP.NetWorker>.Instance._CallbackControl.Add(PVP.CallbackName.OnKillScore, (o) =>
        {
            PVP.KillScore score = (PVP.KillScore)o;
            CBKillInfo(score.owner, score.target, score.count, score.respawnTime);
        });
    }
    #endregion
    #region IsMine
    /// <summary>
    /// Teammates are always visible. For an enemy, stealth hides it; being in the forest hides it
    /// unless the local player is in the same forest and the enemy is not stealthed. For example,
    /// an enemy in forest 3 is visible while the player is also in forest 3.
    /// </summary>
    protected bool IsHideEnemyUnit(Unit unit)
    {
        bool unitStaealth = unit.IsCondition(eUnitCondition.Stealth);
        bool unitForest = unit.IsCondition(eUnitCondition.Enter_Forest);

        if (IsIgnoreMyTeam(unit))
            return false;
        if (IsMyInForest() && IsSameForest(unit))
        {
            if (unitForest && !unitStaealth)
            {
                return false;
            }
        }

        return unitStaealth ? true : unitForest;
    }

    bool IsSameForest(Unit unit)
    {
        return unit.GetForestID(eUnitCondition.Enter_Forest) == _player.GetForestID(eUnitCondition.Enter_Forest_Me);
    }

    bool IsMyInForest()
    {
        return _player.IsCondition(eUnitCondition.Enter_Forest_Me);
    }

    bool IsIgnoreMyTeam(Unit unit)
    {
        return _player._UnitTeamColor == unit._UnitTeamColor;
    }
    #endregion

	#region Button
    /// <summary>
    /// Ignored after the match ends; otherwise blocks the community panel's input and opens the PvP
    /// pause popup.
    /// </summary>
    public void BtnExit()
    {
        if (_isPvpEnd)
            return;

        _communityPanel.InputBlock();
        UIManager._Instance.CreateUI(eUIPopUpContent.PVPPause, null);
    }
	#endregion
	
	/// <summary>
	/// The experience bar background uses the unit's team type in Arena_DeathMatch; in other modes
	/// Blue maps to team type 0 and every other color to 1.
	/// </summary>
	public override void SetupUnitHUD(Unit unit)
    {
		base.SetupUnitHUD(unit);

		eBattleModeType myType = (eBattleModeType)_pvpBaseInfo.Pvp_Type_Idx;
		eTeamType teamType = unit._UnitTeamType;
		eTeamType teamType2 = (eTeamType) ((unit._UnitTeamColor == E_Team.Enum.Blue) ? 0 : 1);

		_hud.SetupExpBackgroundColor(unit, BLUtils.GetTeamColor((myType == eBattleModeType.Arena_DeathMatch) ? teamType : teamType2));
	}

    protected override string GetGagueSpriteName(Unit unit)
    {
        return BLUtils.GetGagueSpriteName(unit._UnitTeamColor);
    }

    protected override string GetGagueDamageSpriteName(Unit unit)
    {
        return BLUtils.GetDameageGagueSpriteName(unit._UnitTeamColor);
    }

    /// <summary>
    /// Allies and the player get the None color. Enemies get color 1 in Arena_DeathMatch regardless
    /// of their team, and their own team color in other modes.
    /// </summary>
    protected override UnityEngine.Color GetTeamColor(Unit unit)
    {
        eBattleModeType myType = (eBattleModeType)_pvpBaseInfo.Pvp_Type_Idx;
        E_Team.Enum unitTeamColorByMode = (E_Team.Enum)((myType == eBattleModeType.Arena_DeathMatch) ? 1 : (int)unit._UnitTeamColor);
        E_Team.Enum UseTeamColor = (_player.IsEnemy(unit) == true) ? unitTeamColorByMode : E_Team.Enum.None;

        return BLUtils.GetTeamColor(UseTeamColor);
    }

    protected UIDataModel.UIUnitPvpMoba FindUIUnit(Unit unit)
    {
        return FindUIUnit(unit._EntityID);
    }

    /// <summary>
    /// Returns the first HUD entry whose IsFind accepts the id, or null when none does.
    /// </summary>
    protected UIDataModel.UIUnitPvpMoba FindUIUnit(int id)
    {
        return _unitInfos.Find((obj) =>
        {
            return obj.IsFind(id);
        });
    }
}
