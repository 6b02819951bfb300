/*
 * Runs one battle scene: it builds a BattleMode for the stage type, spawns hero units and
 * registers them with the UnitManager, and gives input, camera and UI control to the controllable
 * player. A coroutine started in Awake calls the swappable _update delegate every frame, and that
 * delegate does nothing until an Init call opens it. Player deaths, NPC deaths, time-over and the
 * last-attack effect all lead to StartShowResult. That method uses _stageResultRoutin so the
 * result sequence starts once per stage. The sequence then sends the result, waits, calls Close to
 * tear down units, events, input and time scale, and loads the result scene.
 */
using System.Collections;
using System.Collections.Generic;
using StaticFunction;
using DataForm;
using DataTable;
using UnityEngine;
using SkillSystem;
using QueryForm;
using ConstValues;
using SummonInfo = DataForm.SummonInfo;

public class BattleManager : SingletonScene<BattleManager>
{
    public float _deadAngle = 45;
    public float _deadForce = 55;
    private BattleMode _battleMode;
    private UIBattleControl _uiBattleControl;
    /// <summary>
    /// Static, so it is not reset by Init or by a new scene; CreateEntityID pre-increments it, so
    /// the first ID issued is 1.
    /// </summary>
    private static int _entityIssueID;
    /// <summary>
    /// Set when the result sequence starts and cleared by InitBase; IsEndBattle reports it.
    /// </summary>
    private bool _stageResultRoutin;
    private BattleEventManager _eventManager = new BattleEventManager();
    /// <summary>
    /// Starts as the no-op EmptyUpdate, so ProcessUpdate runs every frame without touching the
    /// missing battle mode; OpenUpdate swaps in OnUpdate and CloseUpdate swaps it back.
    /// </summary>
    private System.Action<float> _update = EmptyUpdate;
    private eBLSceneName _resultScene;
    /// <summary>
    /// Offsets added per hero index in CreatePlayers: hero 0 stands on the spawn point, hero 1 one
    /// unit to the left, hero 2 one unit to the right.
    /// </summary>
    private Vector3[] _spawnPoints = new Vector3[] { new Vector3(0f, 0f), new Vector3(-1f, 0f), new Vector3(1f, 0f) };
    /// <summary>
    /// Counts how many times each unit name has gone through counted order-layer assignment, so
    /// later units of the same name are drawn further back.
    /// </summary>
    private Dictionary<eUnitName, int> _dicUnitCounter = new Dictionary<eUnitName, int>(new EnumComparer.UnitNameComparer());

    public int _StageIndex { get; set; }
    public eStage_Type _StageType { get; set; }
    /// <summary>
    /// OpenScenarioFlag clears all three flags; CloseScenarioFlag sets ready and end and clears
    /// playing.
    /// </summary>
    public bool _IsReadyPlayScenario;
    public bool _IsScenarioEnd;
    public bool _IsScenarioPlaying;
    #region public methods
    // Properties
    public CameraDirecter _CameraDirecter { get { return SingletonScene<CameraDirecter>.Instance; } }
    public UnitManager _UnitManager { get { return SingletonScene<UnitManager>.Instance; } }
    public BattleEventManager _EventManager { get { return _eventManager; } }
    public BattleMode _BattleMode { get { return _battleMode; } }
    public UIBattleControl _UIBattleControl { get { return _uiBattleControl; } }
    #endregion

    // Methods
    void Awake()
    {
        // The UnitManager gets the same event manager instance that is later handed to the battle
        // mode, so both report through one event channel.
        _UnitManager.SetBattleEventManager(_eventManager);
        // Started by name; the loop never exits on its own, so it lasts as long as this component
        // runs coroutines.
        StartCoroutine("ProcessUpdate");

        // These hooks are static on Unit, so every unit reaches whichever BattleManager woke last.
        Unit._UnitManager = _UnitManager;
        Unit._CreateSummonUnit = CreateSummonUnit;
        // The lambda reads _ControllablePlayer on each call, so AI always sees the current player
        // after control switches.
        UnitAINC.SetControllablePlayerFunc(() => _UnitManager._ControllablePlayer);
    }

    public bool IsEndBattle()
    {
        return _stageResultRoutin;
    }

    public void OpenScenarioFlag()
    {
        _IsReadyPlayScenario = false;
        _IsScenarioEnd = false;
        _IsScenarioPlaying = false;
    }

    public void CloseScenarioFlag()
    {
        _IsReadyPlayScenario = true;
        _IsScenarioEnd = true;
        _IsScenarioPlaying = false;
    }

    IEnumerator ProcessUpdate()
    {
        while (true)
        {
            // Time.deltaTime is scaled by Time.timeScale, which SetBattleStart sets and Close
            // resets to 1.
            _update(Time.deltaTime);
            yield return null;
        }
    }

    Unit CreateSummonUnit(SummonInfo data, Unit spawner, int summonSkillLevel, Vector3 pos)
    {
        // Summoning is delegated to the current battle mode's spawner, so it depends on Init
        // having created a battle mode.
        return _battleMode._SummonSpawner.CreateSummonUnit(data, spawner, summonSkillLevel, pos);
    }

    #region init functions

    /// <summary>
    /// Order matters: the battle mode must exist before CreatePlayers, because GetStageObj reads
    /// its stage object for spawn points. A null main player then makes SetupAfterCreatePlayers use
    /// the hero chosen by playerNo.
    /// </summary>
    public void Init(long playerNo, List<HeroInfoData> heroInfoDataList, eStage_Type stageType, int stageIndex = 0, GameObject stageObj = null)
    {
        Init(stageType, stageIndex, stageObj);
        CreatePlayers(stageType, playerNo, heroInfoDataList);
        SetupAfterCreatePlayers(stageIndex, null);
    }

    public void Init(eStage_Type stageType, int stageIndex = 0, GameObject stageObj = null)
    {
        // Clears hero voices, BGM and statistics left over from the previous battle.
        SingletonMono<BLAudioPlayer>.Instance.ClearHeroVoiceIngame();
        SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
        BattleStatisticsManager._Instance.ClearData();

        InitBase(stageType, stageIndex);
        CreateBattleMode(stageType, stageIndex, stageObj);

        // The update delegate is opened last, so the first OnUpdate already has a battle mode to
        // drive.
        _CameraDirecter.SetStartCamera();
        OpenUpdate();
    }

    void InitBase(eStage_Type stageType, int stageIndex = 0)
    {
        SetStageType(stageType);
        _StageIndex = stageIndex;
        _stageResultRoutin = false;
    }

    void CreateBattleMode(eStage_Type stageType, int stageIndex = 0, GameObject stageObj = null)
    {
        this._battleMode = BattleMode.Create(stageType);
        // StageClearSuccess is passed in so the battle mode can end the stage as a win by itself.
        this._battleMode.Init(stageIndex, _EventManager, StageClearSuccess);
        this._battleMode._StageObj = stageObj;
    }

    public void SetupAfterCreatePlayers(int stageIndex = 0, Unit mainPlayer = null, bool aiFlag = true)
    {
        var aiPlayers = _UnitManager.FindAIPlayers();
        var players = _UnitManager._Players;

        // When no main player is given, the UnitManager's current controllable player is used.
        mainPlayer = mainPlayer != null ? mainPlayer : _UnitManager._ControllablePlayer;
        // StageTimeOverFailed is passed in so the battle mode can trigger the time-over path.
        _battleMode.Setup(stageIndex, mainPlayer, aiPlayers, players, aiFlag, StageTimeOverFailed);
        SetupBattleControlUI(players, mainPlayer);
    }

    void SetupBattleControlUI(List<Unit> players, Unit mainPlayer)
    {
        // If the scene has no UIBattleControl, _uiBattleControl keeps whatever value it already
        // held.
        var controlUI_tmp = FindObjectOfType<UIBattleControl>();
        if (controlUI_tmp != null)
        {
            _uiBattleControl = controlUI_tmp.GetComponent<UIBattleControl>();
        }

        // The Unity bool conversion is false for a null or destroyed component, so the UI setup is
        // skipped then.
        if (_uiBattleControl)
        {
            _uiBattleControl.Init(players, mainPlayer);
            _uiBattleControl.RegistSkillUseCallback(GetUIBattleInfo().CreateSkillCutScene);
        }
    }

    /// <summary>
    /// Unlike Init, this keeps audio and statistics, creates no heroes, uses the given unit as main
    /// player, disables AI setup (aiFlag false) and snaps the camera with SetLerpZeroPoint.
    /// </summary>
    public void Init_Scenario(int stageIndex, eStage_Type stageType, Unit unit)
    {
        InitBase(stageType, stageIndex);
        CreateBattleMode(stageType, stageIndex);
        SetupAfterCreatePlayers(stageIndex, unit, false);
        _CameraDirecter.SetLerpZeroPoint();
        OpenUpdate();
    }

    public void Init_Intro(int stageIndex, eStage_Type stageType, Unit unit)
    {
        // Behaves exactly like Init_Scenario.
        Init_Scenario(stageIndex, stageType, unit);
    }

    #endregion


    #region create units



    public void CreatePlayers(eStage_Type stageType, long playerNo, List<HeroInfoData> heroInfoDataList)
    {
        // Spawn points come from the battle mode's stage object, so a battle mode must already
        // exist.
        SpawnPointControl.SetSpawnPoint(GetStageObj());
        for (var i = 0; i < heroInfoDataList.Count; i++)
        {
            var heroInfoData = heroInfoDataList[i];

            var spawnPos = Vector3.zero;
            // In a hero dungeon each hero gets its own spawn point i+1; otherwise all heroes share
            // point 1. For example, hero i=2 in a normal stage lands at GetSpawnPoint(1) + (1,0).
            if (IsHeroDungeon(stageType))
            {
                spawnPos = SpawnPointControl.GetSpawnPoint(i + 1) + _spawnPoints[i];
            }
            else
            {
                spawnPos = SpawnPointControl.GetSpawnPoint(1) + _spawnPoints[i];
            }

            //host
            var isControllablePlayer = heroInfoData._heroInfo.hero_no == playerNo;

            //create
            CreatePlayer(heroInfoData, spawnPos, isControllablePlayer);
        }
    }

    /// <summary>
    /// Goes through the static GetBattleMode, which resolves the scene singleton instead of this
    /// object.
    /// </summary>
    GameObject GetStageObj() { return GetBattleMode() == null ? null : GetBattleMode()._StageObj; }

    public List<Unit> CreateEventPlayerUnit(List<HeroInfoData> heroDataList, List<Vector3> spawnPoint = null)
    {
        var unitList = new List<Unit>();
        SpawnPointControl.SetSpawnPoint(GetStageObj());
        for (var i = 0; i < heroDataList.Count; i++)
        {
            var heroInfoData = heroDataList[i];
            var isControllablePlayer = false;

            // When spawnPoint is given, it needs at least one entry per hero; otherwise hero i
            // uses spawn point i+1.
            var spawnPos = (spawnPoint == null) ? SpawnPointControl.GetSpawnPoint(i + 1) : spawnPoint[i];
            Unit unit = CreatePlayer(heroInfoData, spawnPos, isControllablePlayer);
            unitList.Add(unit);
        }
        return unitList;
    }

    bool IsHeroDungeon(eStage_Type mode) { return mode == eStage_Type.Single_HeroDungeon; }

    /// <summary>
    /// In these two daily dungeons, losing every hero or running out of time counts as success.
    /// </summary>
    bool IsDailyDungeonDeathRoomAndDestroyer()
    {
        return (this._StageType == eStage_Type.Daily_DeathRoom || this._StageType == eStage_Type.Daily_Destroyer);
    }

    public bool IsDailyDungeon()
    {
        return (this._StageType == eStage_Type.Daily_DeathRoom || this._StageType == eStage_Type.Daily_Destroyer || _StageType == eStage_Type.Daily_Destruction);
    }

    public Unit CreatePlayer(HeroInfoData heroInfoData, Vector3 pos, bool isControlabelPlayer = false)
    {
        var status = new DataTypes.UnitStatus(heroInfoData);
        return CreatePlayer(status, pos, isControlabelPlayer);
    }

    public Unit CreatePlayer(DataTypes.UnitStatus status, Vector3 pos, bool isControlabelPlayer = false)
    {
        Unit unit = EntityFactory.CreateUnitPlayer(status);

        // Control is assigned before positioning and Setup, so input, camera target and UI switch
        // to the unit as soon as it exists.
        if (isControlabelPlayer)
        {
            SetControlablePlayer(unit);
        }

        unit._Position = pos;
        unit.Setup();
        unit.SetupJumpInfoHero();
        unit.SetupDebug(false);
        // Passive skills are applied only after Setup has initialised the unit.
        unit._SkillManager.ApplyPassiveSkillEffective();
    
        _UnitManager.AddUnit(unit);
        // Each call with the default checkCount raises the counter for this unit name, including
        // the calls made inside SetControlablePlayer.
        SetPlayersOrderLayer(unit);

        SingletonMono<BLAudioPlayer>.Instance.LoadIngameSounds(unit._UnitName);
        return unit;
    }

    #endregion

    #region stage
    public void SetStageType(eStage_Type modeType)
    {
        _StageType = modeType;
    }
    public bool IsControllablePlayer(Actor actor)
    {
        return _UnitManager.IsControllablePlayer(actor);
    }
    #endregion

    #region control unit
    /// <summary>
    /// Handlers are added with +=, so calling this twice makes each death run its handler twice.
    /// </summary>
    public void SetDeadCallbackOfPlayers()
    {
        foreach (var player in _UnitManager._Players)
        {
            player._onDeadCallback +=  PlayerDeadCallback;
        }

        foreach (var npc in _UnitManager._Npcs)
        {
            npc._onDeadCallback += NpcDeadCallback;
        }
    }

    void PlayerDeadCallback(Unit unit)
    {
        // The UI is marked first; the unit is removed only afterwards in the branches below.
        GetUIBattleInfo().SetDead(unit);

        //result
        if (IsStageFailRule(unit))
        {
            // In DeathRoom and Destroyer a fatal death ends the stage as a success, and the dead
            // unit is not removed.
            if (this.IsDailyDungeonDeathRoomAndDestroyer())
            {
                StageClearSuccess();
            }
            else
            {
                _UnitManager.RemoveUnit(unit, true);
                StageClearFailed();
            }
        }
        else
        {
            // The UI tags in the next hero before the dead one is removed.
            SetNextHero(unit);
            _UnitManager.RemoveUnit(unit, true);
        }
    }

    void NpcDeadCallback(Unit unit)
    {
        // Any NPC death fails the stage, through the revival popup.
        _UnitManager.RemoveUnit(unit, true);
        StageClearFailed();
    }

    public void SetBattleStart(int stageIndex, System.Action callback = null)
    {
        //stage start
        SingletonMono<InputManager>.Instance.Lock();

        BLUtils.SetGameObjectActive(UIManager._Instance._scenarioCover, false);
        GetUIBattleInfo().SetUIStarter(()=> 
        {
            SingletonMono<InputManager>.Instance.UnLock();
            _battleMode.StartBattle();
            _CameraDirecter._StartGap = 0;
            // Game speed is applied only now, and Close puts it back to 1.
            Time.timeScale = GameData._CurrentTimeScale;
            Network.ServerControl._RealServer.StartCheckPlayTime();
            CreateLeaderSkillEffect();
            if (callback != null)
            {
                callback();
            }
        }, stageIndex);
    }

    public void PlayBgmStage(bool forceBGM = true)
    {
        var stageData = GameData.GetTable<DataTable.StageInfo>().GetData(_StageIndex);
        // Missing stage data or a BGM index of 0 means no stage music is played.
        if (stageData != null && stageData.Stage_Bgm_Idx != 0)
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(stageData.Stage_Bgm_Idx, 1.0f, forceBGM);
        }
    }

    #endregion
    #region routines
    void OnUpdate(float delta)
    {
        // Only reachable after OpenUpdate; Close swaps the delegate back before nulling
        // _battleMode, so no frame calls Update on null.
        _battleMode.Update(delta);

        if (_uiBattleControl != null)
        {
            _uiBattleControl.BLUpdate(delta);
        }
    }

    public void Close()
    {
        // The delegate is closed first, and the UI is closed before _battleMode is nulled, because
        // GetUIBattleInfo reaches the UI through the battle mode.
        CloseUpdate();
        GetUIBattleInfo().Close();

        this._battleMode = null;
        _UnitManager.Exit();
        _UnitManager.Clear();
        _eventManager.Exit();
        _eventManager.Clear();
        SingletonMono<InputManager>.Instance.CloseInputResponder();
        Time.timeScale = 1;
        SingletonMono<BLAudioPlayer>.Instance.ClearHeroVoiceIngame();
    }
    #endregion

    #region GetInfo UI

    void SetUIStageClear()
    {
        var uiBattleInfo = GetUIBattleInfo();
		// Star rate and clear types are copied into GameData before the clear UI shows, so the
		// result scene can read them.
		GameData._battleResultData._clearStar = uiBattleInfo.GetStageStarRate();
        GameData._battleResultData._clearTypeList = uiBattleInfo._pveClearTypeList;
        uiBattleInfo.SetStageClear();
    }

	void SetUIStageFail()
	{
		GetUIBattleInfo().SetStageFail();
	}

	public void SetUIStageLastAttack(bool active)
	{
		GetUIBattleInfo().SetStageLastAttack( active );
	}

	#endregion
    #region ControlablePlayer

    public void ChangeControllPlayer(Unit player)
    {
        // The old player's non-battle AI mode is read before it is switched to follow mode, and
        // the new player inherits that mode. A controllable player must already exist.
        var currOwner = _UnitManager._ControllablePlayer;
        var currMode = currOwner.GetAINonBattleModeType();
        SetFollowPlayerAI(currOwner);

        SetControlablePlayer(player);
        
        SetControlPlayerAI(player,currMode);
        SetControlPlayerAIReset(player);
    }

    /// <summary>
    /// Finds the current player by entity ID, tags it as AI and returns the next player, wrapping
    /// around. With three players and the current one at index 2, i becomes 3 % 3 = 0, so the first
    /// player is returned. If the current player is not found, it is returned unchanged.
    /// </summary>
    Unit FindControllablePlayer(Unit controllablePlayer, List<Unit> players)
    {
        var unit = controllablePlayer;
        for (int i = 0; i < players.Count; i++)
        {
            if (unit._EntityID == players[i]._EntityID)
            {
                //curr owner
                players[i]._HitBoxTag = "AIPlayer";

                //get next
                i++;
                i %= players.Count;
                unit = players[i];
                break;
            }
        }

        return unit;
    }

    public void SetControlPlayerAIReset(Unit player)
    {
        player.SetMoveDefault();
    }

    public void SetControlPlayerAI(Unit player, eAINonBattle mode)
    {
        player._HitBoxTag = "Player";
        SetupUnitAI(player, mode);
    }

    public void SetFollowPlayerAI(Unit player)
    {
        player._HitBoxTag = "AIPlayer";
        SetupUnitAI(player, eAINonBattle.playerFollow);
    }

    public void ResetUnitAI(Unit unit)
    {
        //target set, pos set etc
        var mode = unit.GetAINonBattleModeType();
        SetupUnitAI(unit, mode);
    }

    public void SetupUnitAI(Unit unit, eAINonBattle mode)
    {
        unit.SetupAI(mode);
    }

    public void SetControlablePlayer(Unit player, bool setCameraTarget = true)
    {
        // On the first assignment oldPlayer can be null; SetUnitOrderLayer ignores null.
        var oldPlayer = _UnitManager._ControllablePlayer;
        _UnitManager._ControllablePlayer = player;
        SingletonMono<InputManager>.Instance.SetupResponder(player.GetInputHandler());
        player._HitBoxTag = "Player";

        if (setCameraTarget)
        {
			_CameraDirecter.SetCameraTarget(player.gameObject);
        }

        if (null != _uiBattleControl)
        {
			_uiBattleControl.ChangePlayer( player );
        }

        // Both units are re-layered because the controllable player keeps the maximum order while
        // other heroes are pushed back.
        SetPlayersOrderLayer(player);
        SetPlayersOrderLayer(oldPlayer);
    }

    #endregion


    #region other method's
    public void SetPlayersOrderLayer()
    {
        foreach(var player in _UnitManager._Players)
        {
            SetUnitOrderLayer(player);
        }
    }

    public void SetPlayersOrderLayer(Unit unit, bool checkCount = true)
    {
        SetUnitOrderLayer(unit, checkCount, false);
    }
    public void SetMonsterOrderLayer(Unit unit, bool checkCount = true)
    {
        // Player units on the away team use hero-style ordering at half the maximum; every other
        // unit gets a fixed monster or boss order.
        if(unit.AmIPlayer() && unit._UnitTeamType == eTeamType.away)
        {
            SetUnitOrderLayer(unit, checkCount, true);
        }
        else
        {
            int order = unit.AmIBoss() ? ConstValues.GraphicOrderInLayer._bossMonster : ConstValues.GraphicOrderInLayer._monster;
            unit._AniControl.SetOrderInLayer(order, false);
        }
    }


    /// <param name="unit"></param>
    /// <param name="checkCount">for battle</param>
    /// <param name="isPlayerMob">false -> enemy's Mob, true -> player's summon</param>
    public void SetUnitOrderLayer(Unit unit, bool checkCount = true, bool isPlayerMob = false)
    {
		if( unit == null )
			return;
        var dic = _dicUnitCounter;
        var minOrder = GraphicOrderInLayer._minOrderPlayer;
        var maxOrder = GraphicOrderInLayer._maxOrderPlayer;
        var addOrder = GraphicOrderInLayer._addOrder;
        var addOrder_same = GraphicOrderInLayer._addOrderSame;
        var unitName = unit._UnitName;

        #region check same type
        // checkCount false wipes the counters for every unit name, not only for this one.
        if (checkCount)
        {
            if (dic.ContainsKey(unitName))
            {
                dic[unitName]++;
            }
            else
            {
                dic.Add(unitName, 1);
            }
        }
        else
        {
            dic.Clear();
        }
        #endregion

        // Player mobs start at half of maxOrder. Controllable players and non-player units keep
        // this base order.
        int order = isPlayerMob ? (maxOrder / 2): maxOrder;
        if (unit.AmIPlayer() && !unit.AmIControllablePlayer())
        {
            // Example: the second unit of a name with Display_Layer 2 gets maxOrder − 2·addOrder −
            // addOrder_same, clamped to the player range.
            order -= unit.GetTableBaseStatsData().Display_Layer * addOrder;
            if (dic[unitName] > 1)
            { 
                order -= (dic[unitName] - 1) * addOrder_same;
            }

            order = Mathf.Clamp(order, minOrder, maxOrder);
        }
        
        unit._AniControl.SetOrderInLayer(order, false);
    }

    bool IsStageFailRule(Unit unit)
    {
        // The stage fails when no hero is left to tag in, or when the dead unit is an NPC.
        return !_UnitManager.IsExistNextHero() || unit.AmINPC();
    }

    void SetNextHero(Unit deadUnit)
    {
        GetUIBattleInfo().SetupNextTagHero(deadUnit);
    }

    public static int CreateEntityID()
    {
        return (++_entityIssueID);
    }

    /*
     * battle end
     * - setup
     * - wait
     * - close
     */
    public void StageClearSuccess()
    {
        // In the intro tutorial the skip control is hidden before the clear UI appears.
        if (SingletonMono<TutorialManager>.Instance.IsIntroTutorial())
        {
            SingletonMono<TutorialManager>.Instance.HideSkip();
        }

        SetUIStageClear();
        StartShowResult(true);
    }

    /// <summary>
    /// Bypasses StartShowResult and its guard: it ends the battle mode directly, records a win and
    /// plays the scenario ending, with SetupClose as the follow-up.
    /// </summary>
    public void StageClearIntro()
    {
        SingletonMono<TutorialManager>.Instance.ShowDlg(false);
        SetUIStageClear();
        _battleMode.EndBattle();
        SendResult(eBattleResult.Win);
        QueryData._ScenarioInfo.check_complete();
        SingletonScene<ScenarioController>.Instance.PlayScenario_End(SetupClose, eBattleResult.Win);
    }

    public void StageClearFailed()
    {
        // AI is paused while the revival popup is open. Reviving resumes AI without showing a
        // result; declining shows the fail UI and result.
        _UnitManager.TurnAI(false, true);
        GetUIBattleInfo().CreateRevivalPop( onRevive => {
            if ( !onRevive )
            {
                SetUIStageFail();
                StartShowResult( false );
            }
            else
            {
                _UnitManager.TurnAI(true, true);
            }
        } );
    }

    public void StageTimeOverFailed()
    {
        _UnitManager.TurnAI(false, true);
        // In DeathRoom and Destroyer, time-over ends as a success with no revival offer.
        if (IsDailyDungeonDeathRoomAndDestroyer())
        {
            StartShowResult( true );
            SingletonMono<InputManager>.Instance.CloseInputResponder();
        }
        else
        {
            GetUIBattleInfo().CreateRevivalPop( onRevive => {
                if ( !onRevive )
                {
                    StartShowResult( false );
                    SingletonMono<InputManager>.Instance.CloseInputResponder();
                }
                else
                {
                    _UnitManager.TurnAI(true, true);
                }
            } );
        }

    }

    void StartShowResult(bool isSuccess)
    {
        // Several deaths or triggers can arrive together, and only the first starts the result
        // coroutine.
        if (_stageResultRoutin)
            return;
		
        _stageResultRoutin = true;

        EndBattle();

        StartCoroutine(!isSuccess ? ClearFailed() : ClearSuccess());
    }

    public void EndBattle()
    {
        this._battleMode.EndBattle();

        // The zoom plays only if this unit is the controllable player, as checked in
        // PlayCameraEffectZoom.
        PlayCameraEffectZoom(7, SingletonScene<UnitManager>.Instance.GetControllablePlayer());
        {
            SingletonMono<InputManager>.Instance.CloseInputResponder();
        }
    }

    IEnumerator ClearFailed()
    {
        SendResult(eBattleResult.Lose);
        // WaitForSeconds uses scaled time, so the delay stretches or shrinks with Time.timeScale.
        yield return new WaitForSeconds(2f);
        SetupClose(eBattleResult.Lose);
    }

    IEnumerator ClearSuccess()
    {
        SendResult(eBattleResult.Win);
        yield return new WaitForSeconds(2f);
        // After 2 seconds every living player plays the win state, and 3 more seconds pass before
        // closing.
        foreach (var player in _UnitManager._Players)
        {
            if (player.IsAlive())
            {
                player.ChangeState(eUnitStateType.win, false, false);
            }
        }
        yield return new WaitForSeconds(3f);


        // When a scenario is in use, its ending plays first and calls SetupClose with Win when
        // done.
        if (SingletonScene<ScenarioController>.Instance.IsUseScenario())
        {
            QueryData._ScenarioInfo.check_complete();
            SingletonScene<ScenarioController>.Instance.PlayScenario_End(SetupClose, eBattleResult.Win);
        }
        else
        {
            SetupClose(eBattleResult.Win);
        }
    }

    void SendResult(eBattleResult result)
    {
        GameData._battleResultData._battleResult = result;
        // The result scene comes from the battle mode, so SendResult must run before SetupClose
        // loads _resultScene.
        _resultScene = _battleMode.SetupResult(result);
    }

    void SetupClose(eBattleResult result)
    {
        // Close runs before loading, so the battle is torn down first. A win in the intro tutorial
        // goes to the main lobby instead of the result scene.
        Close();

        //result scene
        if (result == eBattleResult.Win && SingletonMono<TutorialManager>.Instance.IsIntroTutorial())
        {
            SingletonMono<TutorialManager>.Instance.StopTutorial(true);

            SingletonMono<TutorialManager>.Instance.ShowDlg(true);
            SceneLoader.LoadScene(eBLSceneName.main_lobby);
        }
        else
        {
            SceneLoader.LoadScene(_resultScene);
        }

        SingletonMono<TutorialManager>.Instance.SetVisibleCollAll();
    }

    public void StageExit()
    {
        Close();
    }

    public void PlayCameraEffectZoom(int index, Unit unit)
    {
        // Zoom is limited to the controllable player; shake below also allows destroyer and boss
        // units.
        if (!IsControllablePlayer(unit))
        {
            return;
        }

        _CameraDirecter.PlayCameraEffectZoom(index);
    }

    public void PlayCameraEffectShake(int index, Unit unit)
    {
        if (!IsControllablePlayer(unit)
            && !unit.AmIDestroyer()
            && !unit.AmIBoss()
            )
        { 
            return;
        }
        _CameraDirecter.PlayCameraEffectShake(index);
    }
    #endregion

    #region update ctrl
    static void EmptyUpdate(float delta) { }
    void OpenUpdate()
    {
        _update = OnUpdate;
    }

    void CloseUpdate()
    {
        _update = EmptyUpdate;
    }
    #endregion

    #region FrameAdjuster
    bool IsVaildEffect(GameObject tag1, string tag2)
    {
        // True when the object has the given tag or the common all-effects tag.
        return ( tag1.CompareTag( tag2 ) || tag1.CompareTag( ConstValues.EffectCommon._eff_all ) );
    }

    public void PlayFrameAdjuster(GameObject monster, float duration = 1f)
    {
        // Only starts when no adjuster is running and the battle mode reports that the stage's
        // monsters are cleared. It ends the battle without setting _stageResultRoutin.
        if (CanPlayFrameAdjuster())
        {
			SingletonScene<FrameAdjuster>.Instance.Play( monster );
			SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Last_Attack_Eff, 1f);
			EndBattle();
			SetUIStageLastAttack( true );
			StartCoroutine(EndFrameAdjuster(duration));
        }
    }

    bool CanPlayFrameAdjuster()
    {
        if (SingletonScene<FrameAdjuster>.Instance._IsPlaying)
        {
            return false;
        }

        //stage clear될때만 실행될 수 있도록
        return _battleMode != null && _battleMode.IsClearMonsterInStage();
    }

    IEnumerator EndFrameAdjuster(float delay)
    {
        yield return new WaitForSeconds(delay);

        SingletonScene<FrameAdjuster>.Instance.End();
        // The UI is reached through the scene singleton rather than this instance.
        SingletonScene<BattleManager>.Instance.SetUIStageLastAttack(false);
    }
    #endregion

    /// <summary>
    /// The static getters all resolve through the scene singleton and return null or defaults when
    /// no battle mode exists.
    /// </summary>
    public static UIBattleInfo GetUIBattleInfo()
    {
        var battleMode = GetBattleMode();
        return battleMode != null ? battleMode._UIInfo : null;
    }

    public static UIBattleInfoPve GetUIBattleInfo_Pve()
    {
        // The as-cast yields null when the UI info is not the PVE type.
        return GetUIBattleInfo() as UIBattleInfoPve;
    }

    public static BattleMode GetBattleMode()
    {
        return SingletonScene<BattleManager>.Instance._BattleMode;
    }

    public static eBattleModeType GetBattleModeType()
    {
        var battleMode = GetBattleMode();
        return battleMode == null ? eBattleModeType.Non : battleMode.GetBattleModeType();
    }

    public bool IsTutorialDeath(bool checkBattleMode = true)
    {
        // With the check on, this is true only in a PVP_Death stage while the tutorial plays; with
        // it off, only the tutorial state counts.
        if (checkBattleMode)
        {
            if (GetBattleMode() == null || !GetBattleMode().IsStageType(eStage_Type.PVP_Death))
            {
                return false;
            }
        }

        return SingletonMono<TutorialManager>.Instance.IsPlaying();
    }

    public bool IsGuildBossStage()
    {
        var mode = GetBattleMode();
        if (mode == null)
        {
            return false;
        }

        return mode.IsStageType(eStage_Type.GuildBoss);
    }

    public static bool IsReadyToBattle()
    {
        var battleMode = GetBattleMode();
        if (battleMode == null)
        {
            // With no battle mode, nothing blocks readiness, so this reports true.
            return true;
        }

        return battleMode.IsReadyToBattle();
    }

    public static bool IsStageType_PvpMoba()
    {
        var battleMode = GetBattleMode();
        if (battleMode == null)
        {
            return false;
        }

        return battleMode.IsStageType_PvpMoba();
    }

    public static bool IsStageType_Pvp()
    {
        var battleMode = GetBattleMode();
        if (battleMode == null)
        {
            return false;
        }


        return battleMode.IsStageType_Pvp();
    }

    void CreateLeaderSkillEffect()
    {
        var table = GameData.GetTable<Leader_Skill_Table>();
        var player = SingletonScene<UnitManager>.Instance.GetControllablePlayer();
        var unitName = player._UnitName;
        var passive = player._SkillManager.GetLeaderSkill();
        // Only a controllable player with a leader skill gets the effect. The text is looked up by
        // unit name and star grade, and the shown name falls back to the player's own when
        // GameData has no leader.
        if (passive != null)
        {
            var str = table.GetLeaderSkillStringForInGame(unitName, (int)player._UnitStarGrade);
            var leaderName = GameData.GetLeaderName();
            if (leaderName == eUnitName.none)
            {
                leaderName = unitName;
            }
                

            BLUtils.CreateLeaderSkill(leaderName, str);
        }
    }
    #region Test
    public void Init_TestStage(List<eUnitName> players, ePromotion promotion, TestScene.eTestStateType stateType, List<TestScene.MonsterInfo> monsters, bool aiMonster)
    {
        var index = ConstValues.Normal._testStageIndex;
        CheatManager.LoadUserSetting();
        // Uses Single_Destruction with the test stage index; the null stage object makes spawn
        // points come without a stage.
        this.Init(eStage_Type.Single_Destruction, index);
        SpawnPointControl.SetSpawnPoint(null);
        var pos = SpawnPointControl.GetSpawnPoint(1);
        var diff = 1f;

        var isControllablePlayer = true;
        for (var i = 0; i < players.Count; i++)
        {
            var unit = players[i];
            // Heroes are spaced one unit apart, starting one unit left of the spawn point: i=0 at
            // x−1, i=1 at x, i=2 at x+1. Only the first hero is controllable.
            var newPos = new Vector2(pos.x - diff + (i * diff), pos.y);
            var obj = CreatePlayer(unit, promotion, newPos, isControllablePlayer);

            isControllablePlayer = false;
            // Setup runs a second time here, after CreatePlayer already ran it, and the jump setup
            // then depends on the test state.
            obj.Setup();
            if (stateType == TestScene.eTestStateType.eTestStateType_Play)
            {
                obj.SetupJumpInfoHero();
            }
            else
            {
                obj.SetupJumpInfoNetworkHero();
            }
            obj.tag = "allie";
        }

        pos = SpawnPointControl.GetSpawnPoint(1);
        for (var i = 0; i < monsters.Count; i++)
        {
            //data setup
            var status = StaticFunction.GameUtils.GetDefaultStat();
            status._unitName = monsters[i]._monster;
            // Skipped entries still use up their index, so the later monsters keep their gaps.
            if(status._unitName == eUnitName.none)
            {
                continue;
            }

            //create
            var monsterObj = EntityFactory.CreateUnitMonster(status);

            Spawner.SetupBossMonster(monsterObj);
            monsterObj.SetupClientAI(SingletonScene<UnitFactory.FSMCreator>.Instance._WaitAndBattleMode);
            monsterObj.SetupAI(eAINonBattle.battleMode);
            monsterObj.Setup();

			if( !aiMonster )
				monsterObj.StopAI();

            // Monsters are spaced two units apart from the spawn point: i=0 at the point, i=1 at
            // +2 on x.
            monsterObj._Position = pos + new Vector3(diff * 2f, 0, 0) * i;
            monsterObj.LookAt(eUnitDir.left);
            monsterObj.tag = "enemy";
            monsterObj.ChangeTeam(monsters[i]._teamType, Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.None);

            LoadMonsterResources(status._unitName);
            _UnitManager.AddUnit(monsterObj);
        }

        this.SetupAfterCreatePlayers(index);
        this.SetBattleStart(index);
    }

    public void LoadMonsterResources(eUnitName name)
    {
        int index = 0;
        // Loads resources for each phase in a monster's phase chain, casting each phase index to a
        // unit name; the chain ends when the index is 0, and the first name is always loaded.
        do
        {
            BaseStats data = Unit.GetTableBaseStatsData(name);
            ResourceManager.LoadMonsterResources(data.Unit_Idx);

            index = Spawner.GetMonsterPhaseIndex(data);
            name = (eUnitName)index;
        } while (index != 0);
    }

    public void ChangeNextCharacter()
    {
        //change controll player
        var curr = _UnitManager._ControllablePlayer;
        // Cycles to the next hero in list order. Unlike ChangeControllPlayer, it leaves AI modes
        // unchanged.
        var player = FindControllablePlayer(curr, _UnitManager._Players);
        SetControlablePlayer(player);
    }

    Unit CreatePlayer(eUnitName unit, ePromotion promotion, Vector3 pos, bool isPlayer)
    {
        // Builds a basic hero record from just the unit name and promotion, then uses the normal
        // creation path.
        var heroInfoData = QueryForm.HeroInfoData.CreateBasicHeroInfo(unit, promotion);
        return CreatePlayer(heroInfoData, pos, isPlayer);
    }

    #endregion
}
