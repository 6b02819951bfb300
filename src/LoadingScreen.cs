/*
 * Chooses and refreshes the background shown while a scene loads. StartLoadingScreen uses the
 * table-driven backgrounds only when the first patch is complete, all tables are loaded and
 * SceneLoader reports the game started for the target scene; otherwise it falls back to the
 * default background. SetBattleFlag turns the before/target scene pair into an eLoadingState, and
 * GetLoadingType maps that state to an index into _background. Each refresh loop is started by
 * name, and the name is recorded so that StopCroutine can end it and hide the screen.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {
    
    public const int minDefaultSize = 1;
    public const int maxDefaultSize = 3;

    public const int minDefaultMessage = 4;
    public const int maxDefaultMessage = 9;

    public const int minDefaultPatch = 10;

    public GameObject[] _background;
    public UI_LoadingDefault _background_Defalut;
    public GameObject _offset;
    public UIPanel _panel;
    public GameObject _blackBackGround;
    private eLoadingState _loadingState;

    private float _ChangeTime;
    /// <summary>
    /// Used as the WaitForSeconds interval, so a background set with this value is not replaced for
    /// 1000 seconds.
    /// </summary>
    private const float NoChangeTime = 1000;



    private bool _isLoaded;

    /// <summary>
    /// Set to true after the first background has been set up, by either loop.
    /// </summary>
    public bool _IsLoaded { get {return _isLoaded;} set { _isLoaded = value; } }

    private eBLSceneName _targetSceneName;
    
    /// <summary>
    /// Name of the running refresh coroutine. It is empty when none is running, which makes
    /// StopCroutine a no-op.
    /// </summary>
    private string _LoadingScene_Coroutine = string.Empty;


    public void StartLoadingScreen(eBLSceneName sceneName)
    {
        if (_blackBackGround) {
            BLUtils.SetGameObjectActive(_blackBackGround, true);
        }
      
        _targetSceneName = sceneName;
        
        BLUtils.SetGameObjectActive(_offset, true);

        if ( PlayerPrefsKey.GetPrefsKey(ePrefsKey.FirstPatchComplete, false) && 
            DataString._IsLoadAllTable_Complete &&
            SingletonMono<SceneLoader>.Instance.IsGameStarted(sceneName) ) {

            // Only the Patch scene takes its change interval from the balance table; every other
            // scene keeps one background for NoChangeTime.
            _ChangeTime = sceneName == eBLSceneName.Patch ? GameData.GetBalanceTableValueByFloat( DataForm.Balance.Loading_ChangeTime ) : NoChangeTime;
            SetBattleFlag(sceneName);
            RunCoroutine("UpdateBackGround");
        }
        else
        {
            _ChangeTime = NoChangeTime;
            RunCoroutine("UpdateBackGround_Defalut");
        }
    }

    /// <summary>
    /// Listed non-type transitions get Non. PVEBattle, SurvivalResult and Scenario get Battle, and
    /// anything else gets BG. Title to PVEBattle is then forced back to BG: the switch first gives
    /// Battle, and the IsIntroToPve check overrides it.
    /// </summary>
    void SetBattleFlag(eBLSceneName sceneName) { 

        if (IsNonTypeLoding(sceneName)) {
            _loadingState = eLoadingState.Non;
            return;
        }
        
        switch (sceneName) { 
        
            case eBLSceneName.PVEBattle:
            case eBLSceneName.SurvivalResult:
            case eBLSceneName.Scenario:
                _loadingState = eLoadingState.Battle;
                break;
            default:
                _loadingState = eLoadingState.BG;
                break;
        }

        if (IsIntroToPve(sceneName))
            _loadingState = eLoadingState.BG;
    }

    //로딩에서 씬 넘어가는 시점에서 넘어가기 직전에 바뀌는 로딩 png가 달라지는 부분들만 따로 체크해서 하드코딩
    public bool IsNonTypeLoding(eBLSceneName sceneName)
    {
        // The result comes from SceneLoader's recorded before and target scenes. It is true for
        // any listed pair, and also whenever the target is one of the four result scenes, whatever
        // the previous scene was.
        return 
            IsNonLoading_SceneToScene(eBLSceneName.main_lobby, eBLSceneName.Scenario) ||
            IsNonLoading_SceneToScene(eBLSceneName.Scenario, eBLSceneName.main_lobby) ||
            IsNonLoading_SceneToScene(eBLSceneName.PVEBattle, eBLSceneName.Scenario) ||
            IsNonLoading_SceneToScene(eBLSceneName.HeroDungeon, eBLSceneName.Scenario) ||
            IsNonLoading_SceneToScene(eBLSceneName.Scenario, eBLSceneName.Scenario) ||
            IsNonLoading_SceneToScene(eBLSceneName.PVPArenaView, eBLSceneName.UIPopLoading) ||
            IsNonLoading_SceneToScene(eBLSceneName.UIPopLoading, eBLSceneName.main_lobby) ||
            IsNonLoading_SceneToScene(eBLSceneName.BattleResult, eBLSceneName.main_lobby) ||
            IsNonLoading_SceneToScene(eBLSceneName.SurvivalResult, eBLSceneName.main_lobby) ||
            IsNonLoading_SceneToScene(eBLSceneName.PVPResult, eBLSceneName.main_lobby) ||
            IsNonLoading_SceneToScene(eBLSceneName.DailyDungeonResult, eBLSceneName.main_lobby) ||
        IsNonLoading_Scene(eBLSceneName.BattleResult) ||
            IsNonLoading_Scene(eBLSceneName.SurvivalResult) ||
            IsNonLoading_Scene(eBLSceneName.PVPResult) ||
            IsNonLoading_Scene(eBLSceneName.DailyDungeonResult);
    }

    public bool IsNoUseLoadingColorChange(eBLSceneName sceneName)
    {
        return sceneName == eBLSceneName.Scenario;
    }
    
    /// <summary>
    /// The first argument is compared with the scene being left and the second with the scene being
    /// loaded. Both must match.
    /// </summary>
    private bool IsNonLoading_SceneToScene(eBLSceneName befSceneName, eBLSceneName preSceneName)
    {
        eBLSceneName tmpBefScene = SingletonMono<SceneLoader>.Instance.GetBeforeScene();
        eBLSceneName tmpPreScene = SingletonMono<SceneLoader>.Instance.GetTargetScene();
        return befSceneName == tmpBefScene && preSceneName == tmpPreScene;
    }

    private bool IsNonLoading_Scene(eBLSceneName preSceneName)
    {
        eBLSceneName tmpPreScene = SingletonMono<SceneLoader>.Instance.GetTargetScene();
        return preSceneName == tmpPreScene;
    }

    private bool IsBattleResultToMainLobby(eBLSceneName sceneName)
    {
        eBLSceneName befScene = SingletonMono<SceneLoader>.Instance.GetBeforeScene();
        return befScene == eBLSceneName.BattleResult && eBLSceneName.main_lobby == sceneName;
    }

    private bool IsPveBattleToScenario(eBLSceneName sceneName)
    {
        eBLSceneName befScene = SingletonMono<SceneLoader>.Instance.GetBeforeScene();
        return befScene == eBLSceneName.PVEBattle && eBLSceneName.Scenario == sceneName;
    }

    private bool IsScenarioToMainLobby(eBLSceneName sceneName)
    {
        eBLSceneName befScene = SingletonMono<SceneLoader>.Instance.GetBeforeScene();
        return befScene == eBLSceneName.Scenario && eBLSceneName.main_lobby == sceneName;
    }

    /// <summary>
    /// This result is used twice: to override the state in SetBattleFlag and as the second argument
    /// to UI_Loading.SetTable.
    /// </summary>
    private bool IsIntroToPve(eBLSceneName sceneName) {
        eBLSceneName befScene = SingletonMono<SceneLoader>.Instance.GetBeforeScene();
        return befScene == eBLSceneName.Title && eBLSceneName.PVEBattle == sceneName;
    }

    public void StopCroutine()
    {
        // The screen is hidden only when a coroutine name is recorded. The name is cleared, so a
        // second call does nothing.
        if (null != gameObject && !string.IsNullOrEmpty(_LoadingScene_Coroutine))
        {
            StopCoroutine(_LoadingScene_Coroutine);
            _LoadingScene_Coroutine = string.Empty;

            BLUtils.SetGameObjectActive(_offset, false);
        }
    }

    private void RunCoroutine(string funcName) {
        _LoadingScene_Coroutine = funcName;
        // The string overload is used so that StopCoroutine can later stop the loop by the same
        // name.
        StartCoroutine(_LoadingScene_Coroutine);
    }


    private IEnumerator UpdateBackGround()
    {
        // The interval is created once from the _ChangeTime value at start. Changing _ChangeTime
        // afterwards does not affect a running loop. The first setup runs immediately, and the
        // loop only ends through StopCroutine.
        var interval = new WaitForSeconds(_ChangeTime);

        while (true)
        {
            SetupBackGround();

            yield return interval;
        }
        
    }

    void SetupBackGround() {
        _background_Defalut.gameObject.SetActive(false);
        SetAllBackGroundActive(false);
        
        int loadingType = GetLoadingType();
        // The index comes from casting eLoadingType, so _background needs an entry at every index
        // GetLoadingType can return, Non included.
        _background[loadingType].SetActive(true);
        UI_Loading loadingInfo = _background[loadingType].GetComponent<UI_Loading>();
        // The panel is refreshed after the background switch so the newly active widgets are
        // redrawn.
        loadingInfo.SetTable((eLoadingType)loadingType, IsIntroToPve(_targetSceneName));
        loadingInfo.Setup();
        _panel.Refresh();

        _IsLoaded = true;
    }

    private IEnumerator UpdateBackGround_Defalut() {
        var interval = new WaitForSeconds(_ChangeTime);

        while (true)
        {
            SetupBackgroundDefault();
            yield return interval;
        }
    }

    void SetupBackgroundDefault() {
        _background_Defalut.gameObject.SetActive(true);

        // When loading toward Title, the default background is only shown and its Setup is
        // skipped.
        if(_targetSceneName != eBLSceneName.Title)
            _background_Defalut.Setup();

        _panel.Refresh();
        _IsLoaded = true;
    }

    void SetAllBackGroundActive(bool isActive)
    {
        for (int i = 0; i < _background.Length; i++)
        {
            _background[i].SetActive(isActive);
        }
    }

    private int GetLoadingType() {

        eLoadingType type = eLoadingType.Non;

        // The Non state, and any other unmatched state, keeps eLoadingType.Non.
        switch (_loadingState) { 
        
            case eLoadingState.Battle:
                type = eLoadingType.Battle;
                break;
            case eLoadingState.BG:
                type = eLoadingType.BG;
                break;
        }


        return (int)type;
    }


}
