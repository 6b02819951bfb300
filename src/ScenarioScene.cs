/*
 * Plays a queue of scenario indices in the Scenario scene and then returns to where it was started
 * from. StartScenario stores the queue, origin and exit action in static fields, then loads the
 * scene on its own for library origins or adds it once the battle is ready. Start sets up the
 * camera and UI for that origin and dequeues one index at a time. Each scenario's end callback
 * runs the next one or, when the queue is empty, returns to the lobby or reactivates the battle
 * scene.
 */
using Model;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScenarioScene : OrderByPlayTimeList
{
    /// <summary>
    /// The origin picks the setup in SetUp, the camera mode in StartScenario and the return path in
    /// EndScenario.
    /// </summary>
    public enum eFrom
    {
        PVEBattle,
        heroDungeon,
        Mainlibrary,
        Sublibrary,
        test,
    }
    
    private Model.Scenario_Bases _curScenarioBase = null;
    private ScenarioManager _scenarioMgr = null;
    /// <summary>
    /// Set false only for the PVEBattle and heroDungeon origins by StartScenario.
    /// </summary>
    public static bool _MakeCameraMode = true;
    /// <summary>
    /// Static so StartScenario can hand data over before the scene exists; the caller's own queue
    /// object is stored, so RunScenario empties it.
    /// </summary>
    public static Queue<int> _queScenarioIdx = new Queue<int>();
    /// <summary>
    /// Defaults to test, so opening the scene without StartScenario fills the queue from
    /// _testScenarioNum.
    /// </summary>
    public static eFrom _from = eFrom.test;
    
    public int[] _testScenarioNum;
        
    public GameObject _BattleUI_PVE;

    static Action _onExit;

    public static void StartScenario(Queue<int> queScenarioIdx, eFrom from, Action onExit)
    {
        _queScenarioIdx = queScenarioIdx;
        _MakeCameraMode = from != eFrom.PVEBattle && from != eFrom.heroDungeon;
        _from = from;
        _onExit = onExit;

        bool isLibrary = (from == eFrom.Mainlibrary || from == eFrom.Sublibrary);
        if (isLibrary)
        {
            UIManager._Instance._TopMenu.gameObject.SetActive(false);
            UIManager._Instance._MainLobbyRollDownMenu.gameObject.SetActive(false);
            SceneLoader.LoadScene(eBLSceneName.Scenario);
        }
        else
        {
            // Battle origins wait in SceneLoader until BattleManager._IsReadyPlayScenario is true
            // before the scene is added.
            SingletonMono<SceneLoader>.Instance.Scenario_AddScene(eBLSceneName.Scenario);
        }
    }

    private void Start()
    {
        SetUp();

        // An empty queue, such as the test origin with no _testScenarioNum entries, ends at once
        // and takes the origin's exit path.
        if (_queScenarioIdx.Count == 0)
        {
            EndScenario();
            return;
        }
        RunScenario();
    }
    
    public void SetUp()
    {
        SingletonMono<BLAudioPlayer>.Instance.LoadScenarioSounds();
        switch (_from)
        {
            case eFrom.Mainlibrary:
            case eFrom.Sublibrary:
                var cam = SingletonScene<ScenarioController>.Instance.CreateCamera();
                cam.SetScenarioCamera();

                _BattleUI_PVE.SetActive(true);
                var hud = _BattleUI_PVE.GetComponentInChildren<UIBattleInfoPve>();
                hud.SetActiveHud(false);
                break;
            case eFrom.PVEBattle:
            case eFrom.heroDungeon:
                _BattleUI_PVE.SetActive(false);                
                break;
            case eFrom.test:
                Singleton<PublisherManager>._Instance.CreatePublisher();
                // Appends after anything already queued.
                for (int i = 0; i < _testScenarioNum.Length; i++)
                    _queScenarioIdx.Enqueue(_testScenarioNum[i]);
                var cam1 = SingletonScene<ScenarioController>.Instance.CreateCamera();
                cam1.SetScenarioCamera();
                _BattleUI_PVE.SetActive(true);
                ResourceManager.SetAssetInfo(AssetBundleInfoLoader.LoadAsseBundleInfo());
                SingletonMono<BLAudioPlayer>.Instance.LoadAllSoundFromAssetBundle();
                break;
        }
    }
    /// <summary>
    /// 시나리오 진행
    /// </summary>
    void RunScenario()
    {
        // Dequeue throws on an empty queue; Start and GetEndCallBack only lead here when at least
        // one index remains.
        int curIdx = _queScenarioIdx.Dequeue();
        _curScenarioBase = GameData.GetTable<DataTable.Scenario_Bases>().GetData(curIdx);

        if (null == _curScenarioBase)
            return;

        if (null == _scenarioMgr)
        {
            // Created once and reused for every queued scenario.
            _scenarioMgr = ScenarioManager.Create();
            _scenarioMgr.Init();
        }
        
        _scenarioMgr.StartScenarion(_curScenarioBase.Idx, _curScenarioBase.Scenario_Start, _curScenarioBase.Scenario_End, GetEndCallBack() );
    }

    Action GetEndCallBack() 
    {
        // Decided right after the current index is dequeued: with 5 and 7 queued, running 5 leaves
        // one index, so its end callback is RunScenario; running 7 leaves none, so it gets
        // EndScenario.
        bool isEnd = (0 == _queScenarioIdx.Count);
        if ( isEnd )
        {
            return EndScenario;
        }

        return RunScenario;
    }

    /// <summary>
    /// 시나리오 종료
    /// </summary>
    void EndScenario()
    {
        SingletonMono<BLAudioPlayer>.Instance.ClearScenarioSounds();
        switch (_from)
        {
            case eFrom.Mainlibrary:
            case eFrom.Sublibrary:
                // Library origins defer the exit action until the lobby finishes loading.
                NormalLoading._OnLoadFinsh += _onExit;
                SceneLoader.LoadScene(eBLSceneName.main_lobby);
                break;

            case eFrom.PVEBattle:
            case eFrom.heroDungeon:
                // Battle origins reactivate the battle scene, which stayed loaded, then invoke the
                // exit action at once, so _onExit must not be null here.
                SceneTo(_from);
                _onExit();
                break;
        }

        // The test origin matches no case above, so it only clears the scenario sounds and this
        // dialogue.
        SingletonMono<InputManager>.Instance.SetScenarioDialogue(null);
    }

    /// <summary>
    /// 선행 씬 활성화
    /// </summary>
    void SceneTo(eFrom from)
    {
        switch (from)
        {
            case eFrom.PVEBattle:
                var sc = UnityEngine.SceneManagement.SceneManager.GetSceneByName(eBLSceneName.PVEBattle.ToString());
                UnityEngine.SceneManagement.SceneManager.SetActiveScene(sc);
                break;
            case eFrom.heroDungeon:
                var sc1 = UnityEngine.SceneManagement.SceneManager.GetSceneByName(eBLSceneName.HeroDungeon.ToString());
                UnityEngine.SceneManagement.SceneManager.SetActiveScene(sc1);
                break;
        }
    }
}
