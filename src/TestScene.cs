/*
 * Development battle scene driven from inspector fields. OnAwake loads every sound and table, then
 * loads either the prefab stage or a map from the stage or PVP map table. It sets up BattleManager
 * with the chosen players and monsters and loads player resources. It then puts a domination tower
 * at the tower named tower_3 and gives every player the chosen FSM and AI data, with optional full
 * sight. Two OnGUI buttons move the tagged ally and enemy between named spawn points.
 */
using System;
using DataTable;
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas.StateMachines;
using PVP;
using UnityEngine.SceneManagement;

public class TestScene : GameScene
{
    public enum eTestStateType
    {
        single,
        pvp,
        /// <summary>
        /// Has the same value as single, so it compares equal to single.
        /// </summary>
        eTestStateType_Play = single,
    }

    [Serializable]
    public class MonsterInfo
    {
        /// <summary>
        /// A positive value here is copied into _monster by OnValidate.
        /// </summary>
        public int _monsterIndex = 0;
        public eUnitName _monster = eUnitName.monster_start;
        public eTeamType _teamType = eTeamType.away;
    }

    public FSM _fsm;
    public eTestStateType _stageType = eTestStateType.single;
    public bool _runAIMonster = false;

    public GameObject _stagePrefab;
    public List<eUnitName> _players = new List<eUnitName>{eUnitName.jordy};
    public ePromotion _promotion = ePromotion.Lower;
    public List<MonsterInfo> _monsters = new List<MonsterInfo>();
    public bool _fullSight = true;
    /// <summary>
    /// Row index into StageInfo for single, or into the PVP map table otherwise; ignored when
    /// _stagePrefab is set.
    /// </summary>
    public int _stageIndex = 101;

    private void LoadMap(eTestStateType type, int mapIndex)
    {
        if (_stagePrefab != null)
        {
            // A set prefab takes priority over _stageType and _stageIndex.
            LoadMap(_stagePrefab, null, null);
            return;
        }
        
        string mapBundleName = string.Empty;
        string mapAssetName = string.Empty;
        string bgBundleName = string.Empty;
        string bgAssetName = string.Empty;
        if(eTestStateType.single == type) {
            DataForm.StageInfo table = GameData.GetTable<StageInfo>().GetData(mapIndex);
            mapBundleName   = table.MapBundleName;
            mapAssetName    = table.Stage_Map_Resource_Num;
            bgBundleName    = table.BGBundleName;
            bgAssetName     = table.BGResource;
        } else {
            Model.Pvp_MapInfo table = GameData.GetTable<Pvp_MapInfo>().GetData(mapIndex);
            mapBundleName   = table.Map_Bundle_Name;
            mapAssetName    = table.Map_Resource;
            bgBundleName    = table.Bg_Bundle_Name;
            bgAssetName     = table.BG_Resource;
        }

        LoadMap(mapBundleName, mapAssetName, bgBundleName, bgAssetName);
    }

    protected override void OnAwake()
    {
        SingletonMono<BLAudioPlayer>.Instance.LoadAllSoundFromAssetBundle();
        // 사운드 테스팅을 위해 게임 테이블들 불러옴
        Singleton<GameData>._Instance.LoadAllTable_ForDevelop();

        LoadMap(_stageType, _stageIndex);
        
        // BattleManager creates the test units here; the AI loop below reaches them through
        // UnitManager._Players.
        SingletonScene<BattleManager>.Instance.Init_TestStage(_players, _promotion, _stageType, _monsters, _runAIMonster);
        
        foreach (var player in _players)
        {
            ResourceManager.LoadPlayerResources(player);
        }

        Tower[] towers = FindObjectsOfType<Tower>();
        foreach (var tower in towers)
        {
            // Only an object named exactly tower_3 gets a domination tower at its position.
            if ("tower_3" != tower.name)
                continue;
            
            GameObject obj = FieldObjectManager.CreateFieldObject(eFieldObjectID.domination_tower);
            obj.transform.position = tower._Position;
        }

        // 테스트로 FSM 변경
        if (_fsm == null)
            _fsm = SingletonScene<UnitFactory.FSMCreator>.Instance._NormalMode;

        // 시야 제거, AI 활성화
        foreach (var unit in SingletonScene<UnitManager>.Instance._Players)
        {
            unit.SetFSM(_fsm);
            // The as cast yields null for a player whose AI is not UnitAINC, and the calls that
            // follow then throw.
            UnitAINC aiNC = unit._AI as UnitAINC;
            if (_fullSight)
            {
                aiNC._TargetRange = new Vector2(10000, 10000);
            }
            aiNC.SetMainUnits();

            aiNC.InitMobaData();
            aiNC.SetTowers();
        }
    }

    void Start()
    {
        LoadCheats();
    }

    void LoadCheats()
    {
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 20), "Reset"))
        {
            GameObject _point1 = GameObject.Find("spawnpoint");
            GameObject _point2 = GameObject.Find("test_monster_spawn_point");

            // FindGameObjectWithTag returns one object, so only one ally and one enemy move; a
            // missing object or spawn point throws.
            GameObject.FindGameObjectWithTag("allie").transform.position = _point2.transform.position;
            GameObject.FindGameObjectWithTag("enemy").transform.position = _point1.transform.position;
        }

        if (GUI.Button(new Rect(0, 25, 100, 20), "Test Zone"))
        {
            GameObject testZone1 = GameObject.Find("test_spawn_point_2");
            GameObject testZone2 = GameObject.Find("test_spawn_point_1");

            // The names cross over: the ally goes to test_spawn_point_1 and the enemy to
            // test_spawn_point_2.
            GameObject.FindGameObjectWithTag("allie").transform.position = testZone2.transform.position;
            GameObject.FindGameObjectWithTag("enemy").transform.position = testZone1.transform.position;
        }
    }

    // 몬스터 추가 시 어떤 몬스터인지 1차원수기입력으로 입력할 수 있도록 단순히 확인하고 실제 몬스터를 알려준다.
    void OnValidate()
    {
        foreach (var monster in _monsters)
        {
            // Zero or a negative value leaves the inspector's _monster choice; a positive one is
            // cast straight to eUnitName, so 5 becomes the member valued 5.
            if (monster._monsterIndex > 0)
            {
                monster._monster = (eUnitName) monster._monsterIndex;
            }
        }
    }
}
