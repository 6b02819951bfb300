/*
 * Holds the stage-type rules for one battle. Create maps an eStage_Type to a mode subclass. Init
 * stores the event manager, clear callback and stage index that later steps read, and places a
 * fall-guard trigger. Setup then builds the summon spawner from the player units and any monster
 * spawner's registered names, builds the battle UI and calls Enter. Most behaviour sits in virtual
 * hooks that are empty or return defaults here, such as OnInit, DoSetup, DoStartBattle and
 * IsLastWave. SetupResult reports a win or loss to the server and returns the result scene without
 * waiting for the reply.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataTable;
using DataForm;
using Network;
using QueryForm;

public class BattleMode
{
    /// <summary>
    /// Set only through Init, so it is null until Init runs.
    /// </summary>
    protected Action _onStageClear;

    //??? ?야하??
    protected BattleEventManager _eventManager;

    //?테?지 prefab instance(미리 만들어진 ?테?지면 Null)
    public GameObject _StageObj;

    /// <summary>
    /// ?동??UI준?? ?됐?지.
    /// WaitReady?? BattleManager?서 UnitManager?고 ?려주는(?동시킴) ?태?????．
    /// </summary>
    public eReadyState _readyState;


    //***************************************************************
    //Property
    //***************************************************************
    protected CameraDirecter _CameraDirecter
    {
        get { return SingletonScene<CameraDirecter>.Instance; }
    }

    protected UnitManager _UnitManager
    {
        get { return SingletonScene<UnitManager>.Instance; }
    }

    /// <summary>
    /// Assigned in SetupUI through SetUIInfoCompont and null before it, so code that touches the UI
    /// must run after SetupUI.
    /// </summary>
    public UIBattleInfo _UIInfo { get; protected set; }
    public eStage_Type _StageType { get; protected set; }

    /// <summary>
    /// Not assigned in this class. GetRegistedMonsterNames treats null as no monsters, while
    /// EndBattle and IsClearMonsterInStage need it set.
    /// </summary>
    public MonsterSpawnerBase _MonsterSpawner { get; protected set; }

    /// <summary>
    /// Replaced by each SetupSummonSpawner call; Enter uses it to load resources.
    /// </summary>
    public SummonSpawner _SummonSpawner { get; private set; }
    protected int _StageIndex { get; set; }

    //========================================================
    // Common Function
    //========================================================
    //공용?로 ?용?기 ?한 method
    public bool IsStageType_Pvp() { return (int)eStage_Type.PVP_Death <= (int)_StageType && (int)_StageType <= (int)eStage_Type.PVP_Domination; }
    /// <summary>
    /// IsStageType_Pvp relies on the PVP types forming one contiguous block in eStage_Type, from
    /// PVP_Death through PVP_Domination. Every value outside that block counts as PvE.
    /// </summary>
    public bool IsStageType_Pve() { return !IsStageType_Pvp(); }

    /// <summary>
    /// Only the team and domination PvP types count here; deathmatch and tag do not.
    /// </summary>
    public bool IsStageType_PvpMoba()
    {
        return IsStageType(eStage_Type.PVP_Team) || IsStageType(eStage_Type.PVP_Domination);
    }

    public bool IsStageType(eStage_Type type)
    {
        return _StageType == type;
    }


    public virtual eBattleModeType GetBattleModeType()
    {
        return eBattleModeType.Non;
    }

    /// <summary>
    /// Finds the first UIBattleInfoPve in the loaded scene. If there is none, _UIInfo becomes null
    /// and the next _UIInfo call in SetupUI throws. The method is virtual so a mode can pick
    /// another UI component.
    /// </summary>
    protected virtual void SetUIInfoCompont()
    {
        _UIInfo = UnityEngine.Object.FindObjectOfType<UIBattleInfoPve>();
    }

    //===========================================================
    // Life Cycle
    //===========================================================
    public BattleMode(eStage_Type type)
    {
        _StageType = type;
    }

    /// <summary>
    /// Both best-hero arena types share BattleModeArenaPlay, and Single_Destruction and
    /// Single_BossRoom share ExterminateMode. Any type not listed returns null, so the caller must
    /// handle a null mode.
    /// </summary>
    public static BattleMode Create(eStage_Type mode)
    {
        switch (mode)
        {
            case eStage_Type.UnderDungeon: return new UnderDungeonMode(mode);
            case eStage_Type.GuildBoss: return new GuildBossMode(mode);
            case eStage_Type.PVP_Death: return new PvpDeathMatchMode(mode);
            case eStage_Type.PVP_Team: return new PvpTeamMatchMode(mode);
            case eStage_Type.PVP_Tag: return new PvpTagMatchMode(mode);
            case eStage_Type.PVP_Domination: return new PvpDominationMode(mode);
            case eStage_Type.SurVival: return new SurvivalMode(mode);
            case eStage_Type.Guild_SurVival: return new GuildSurvivalMode(mode);

            case eStage_Type.Single_Destruction:
            case eStage_Type.Single_BossRoom:
                return new ExterminateMode(mode);
            case eStage_Type.Single_Escort:
                return new EscortMode(mode);
            case eStage_Type.Single_Survive:
                return new SurviveMode(mode);
            case eStage_Type.Single_HeroDungeon:
                return new HeroDungeonMode(mode);

            case eStage_Type.Daily_DeathRoom:
                return new DailyDeathRoomMode(mode);
            case eStage_Type.Daily_Destroyer:
                return new DailyDestroyerMode(mode);
            case eStage_Type.Daily_Destruction:
                return new DailyDestructionMode(mode);
            case eStage_Type.NSPVP_BestHeroOld: return new BattleModeArenaPlay(mode);
            case eStage_Type.NSPVP_BestHero: return new BattleModeArenaPlay(mode);
        }
        return null;
    }

    /// <summary>
    /// The fields are stored before OnInit so a subclass's OnInit can already use them; the fall
    /// guard is added after OnInit.
    /// </summary>
    public virtual void Init(int stageIndex, BattleEventManager eventManager, Action onStageClear)
    {
        _eventManager = eventManager;
        _onStageClear = onStageClear;
        _StageIndex = stageIndex;

        OnInit(stageIndex);
        AddFallGuard();
    
    }
    protected virtual void OnInit(int stageIndex) { }

    /// <summary>
    /// Builds a thin 2D trigger strip below the stage and gives it the FallGuard component. The
    /// position is (0, -30), the size is 200 by 2 and the x offset is 200 * 0.25 = 50. The strip
    /// therefore spans x from -50 to 150 and y from -31 to -29.
    /// </summary>
    protected void AddFallGuard()
    {
        var gaurd = new GameObject("FallGaurd");
        gaurd.AddComponent<FallGuard>();

        gaurd.transform.position = new Vector3(0, -30);

        var collider = gaurd.AddComponent<BoxCollider2D>();
        collider.isTrigger = true;
        var base_size = 200f;
        collider.size = new Vector2(base_size, 2);
        collider.offset = new Vector2(base_size * 0.25f, 0);
    }

    /// <summary>
    /// Runs in a fixed order: optional client AI init, the subclass DoSetup, the summon spawner,
    /// the UI, then Enter. SetupSummonSpawner must come before Enter, which loads the spawner's
    /// resources. DoSetup runs first, so a monster spawner set during it is included in the summon
    /// list.
    /// </summary>
    public void Setup(int stageIndex, Unit mainPlayer, List<Unit> aiPlayers, List<Unit> players, bool aiFlag, System.Action onTimeOver = null)
    {
        if (aiFlag)
        {
            InitClientAIPlayer(players);
        }

        DoSetup(stageIndex, mainPlayer);
        SetupSummonSpawner(players);
        SetupUI(stageIndex, mainPlayer, aiPlayers, onTimeOver);
        Enter();
    }

    protected virtual void DoSetup(int stageIndex, Unit mainPlayer) { }

    public void SetupSummonSpawner(List<Unit> players)
    {
        //서머너 보석 사용시 소환할 수 있는 유닛들을 미리 로딩한다.
        //플레이어 유닛의 등장유무는 players의 object로 판단한다.
        var rootObj = new GameObject();
        rootObj.name = "SummonSpawner";
        _SummonSpawner = rootObj.AddComponent<SummonSpawner>();
        _SummonSpawner.Init(0, null);

        //플레이어 유닛들 등록
        var list = new List<eUnitName>();
        // The list is not de-duplicated here: two players with the same unit name add that name
        // twice.
        foreach (var p in players) { list.Add(p._UnitName); }

        //몬스터 유닛들 등록
        list.AddRange(GetRegistedMonsterNames());

        _SummonSpawner.RegisterHaveSummons(list);
    }

    /// <summary>
    /// Returns a new list copied from the monster spawner's names, or an empty list when no spawner
    /// is assigned, so callers may change the result freely.
    /// </summary>
    public virtual List<eUnitName> GetRegistedMonsterNames()
    {
        var result = new List<eUnitName>();

        if (null != _MonsterSpawner)
        {
            var monsterNames = _MonsterSpawner.GetRegistedMonsterNames();
            foreach (var name in monsterNames)
            {
                result.Add(name);
            }
        }

        return result;
    }

    //===========================================================
    // UI
    //===========================================================
    protected virtual void PlayBGM() { }

    protected void PlayBGM(eSoundID id)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(id, 1f);
    }

    public virtual void SetupUI(int stageIndex, Unit player, List<Unit> aiPlayers, Action onTimeOver = null)
    {
        //영웅 정보(문양)을 초기화힌다.
        QueryData._HeroInfo.ClearCrestInfo();
        // Must run before any _UIInfo call below, because it is what assigns _UIInfo.
        SetUIInfoCompont();
        _UIInfo.CreateBattleBaseUi(_StageType, stageIndex, player, aiPlayers);
        _UIInfo.HideGoIndicator();
        _UIInfo.HideWaveInfo();
        _UIInfo.SetupTimeOver(onTimeOver);
    }


    //===========================================================
    // Action
    //===========================================================
    public virtual void Enter()
    {
        _SummonSpawner.LoadResources();
    }


    public virtual void Update(float dt)
    {
    }

    public virtual void WaveTrigger(int wave)
    {
    }


    public void StartBattle()
    {
        // The stage_start event goes through BattleModeEvent before the subclass start logic in
        // DoStartBattle.
        BattleModeEvent(eBattleEvent.stage_start);
        DoStartBattle();
    }

    protected virtual void DoStartBattle() { }

    public virtual void StartGameBegin()
    {
    }

    public virtual void StartGameEnd()
    {
    }

    public virtual bool IsReadyToBattle()
    {
        return true;
    }

    public virtual void InitClientAIPlayer(List<Unit> players)
    {
    }

    /// <summary>
    /// A win reports the clear with the first drop item index, the star count from
    /// GameData._battleResultData and the played hero list. Any other result sends the fail
    /// protocol. The scene is returned at once, and the quest and dungeon-clear updates happen only
    /// in the server callback.
    /// </summary>
    public virtual eBLSceneName SetupResult(eBattleResult result)
    {
        var resultSceneName = eBLSceneName.BattleResult;
            
        //결과 데이터 전?
        if (result == eBattleResult.Win)
        {
            ServerControl._RealServer.StageClear(_StageIndex, GetStageDropItemIdx(), GameData._battleResultData._clearStar
                , GetPlayHeroList()
                , (resultProc)=>{
                    QueryData._HeroDungeonInfo.AddDungeonClearList(_StageIndex);
                    QuestProcessMgr.Check_Adventure_Win_Complete(_StageIndex, _StageType, GameData._battleResultData._clearStar, _MonsterSpawner, 1);
                }
            );
        }
        else
        {
            LoseProtocolSend();
        }

        return resultSceneName;
    }

    protected virtual void LoseProtocolSend()
    {
        //BestPVP의 경우 StageData가 없다.
        DataForm.StageInfo stageInfo = BLUtils.GetStageInfoTable().GetData(_StageIndex);
        // A stage index with no stage table row is reported with the Story_Normal mode type.
        eBattleModeType BattleModeType = stageInfo == null ? eBattleModeType.Story_Normal : stageInfo.Battle_Mode_Type_Idx;

        ServerControl._RealServer.StageFail(_StageIndex, (int)BattleModeType, GetPlayHeroList(),
            (resultProc)=> {
                QuestProcessMgr.Check_Adventure_Lose_Complete(_StageIndex, _StageType, GameData._battleResultData._clearStar, 1);
            }
        );
    }

    /// <summary>
    /// Collects hero_seq from each entry of GameData._heroInfoList in list order; an empty hero
    /// list gives an empty result.
    /// </summary>
    protected virtual List<int> GetPlayHeroList()
    {
        List<int> heroIdxList = new List<int>();
        GameData._heroInfoList.ForEach(obj => {
            heroIdxList.Add(obj._heroInfo.hero_seq);
        });
        return heroIdxList;
    }

    protected long GetStageDropItemIdx()
    {
        // Returns 0 when the drop list is null or empty, otherwise the drop_idx of its first entry
        // only.
        return (QueryData._StageInfo._stageDropItemList == null || QueryData._StageInfo._stageDropItemList.Count == 0) ? 0 : QueryData._StageInfo._stageDropItemList[0].drop_idx; 
    }

    //===========================================================
    // 
    //===========================================================
    public void AddEventObserve(IBattleEventReceiver observee)
    {
        _eventManager.AddEventObserve(observee);
    }

    public void RemoveEventObserve(IBattleEventReceiver observee)
    {
        _eventManager.RemoveEventObserve(observee);
    }


    public virtual void BattleModeEvent(eBattleEvent msg)
    {
    }


    public virtual bool IsLastWave()
    {
        return false;
    }

    public virtual bool IsClearMonsterInStage()
    {
        // The base IsLastWave returns false, so this is only true in modes that override
        // IsLastWave.
        return _MonsterSpawner.IsAllMonsterDeadInWave() && IsLastWave();
    }


    public virtual void OnDamage(eDamageType damageType, int totalDamage, Unit defender, Unit attacker)
    {
    }

    public void EndBattle()
    {
        // Requires _MonsterSpawner to be set; the spawner's coroutines are stopped before any unit
        // is told to stop.
        this._MonsterSpawner.StopAllCoroutines();

        foreach (var unit in this._UnitManager._Units)
        {
            unit.StopBattle();
        }
    }


    /// <summary>
    /// UndergroundRaid gets no leader skill. With no leader hero data, the target is its own leader
    /// and the only team member. Otherwise the leader comes from the leader hero data, and the team
    /// is every hero in GameData._heroInfoList.
    /// </summary>
    public virtual DataForm.PassiveSkill CheckLeaderSkill(Unit target)
    {
        eBattleModeType battleModeType = this.GetBattleModeType();

        if (battleModeType == eBattleModeType.UndergroundRaid) { return null; }

        List<eUnitName> players = new List<eUnitName>();
        List<HeroInfoData> heroInfoList = GameData._heroInfoList;

        HeroInfoData leaderHeroInfoData = GameData.GetLeaderHeroInfoData();
        eUnitName leaderName = eUnitName.none;
        eUnitStarGrade starGrade = eUnitStarGrade.star_1;
        if (leaderHeroInfoData == null)
        {
            leaderName = target._UnitName;
            starGrade = target._UnitStarGrade;
            players.Add(leaderName);
        }
        else
        {
            // hero_seq is cast straight to eUnitName, so hero sequence numbers and unit name
            // values share one numbering.
            leaderName = (eUnitName)(leaderHeroInfoData._heroInfo.hero_seq);
            starGrade = (eUnitStarGrade)BLUtils.GetStarGrade(leaderHeroInfoData._heroInfo.hero_star);
            foreach (var heroInfo in heroInfoList)
            {
                players.Add((eUnitName)heroInfo._heroInfo.hero_seq);
            }
        }

        var leaderSkillTable = GameData.GetTable<Leader_Skill_Table>();
        return leaderSkillTable.CheckPassiveSkill(leaderName, (int)starGrade, battleModeType, players, target._UnitName);
    }
}
