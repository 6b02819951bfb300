/*
 * Singleton that changes scenes in two phases. LoadScene shows the target's loading screen, waits
 * for it when one is shown, switches to the Loading scene and asks UIManager to build the load
 * scene. LoadTargetScene then loads the target additively. The scene part is reported from 0 to
 * 0.1, unused assets are freed, and the resource load queue is reported from 0.1 upward to
 * registered callbacks before the finish action runs. The current and previous target names back
 * the Is* scene queries.
 */
using System;
using System.Collections;


using UnityEngine;
using PVP;
using UnityEngine.SceneManagement;

public class SceneLoader : SingletonMono<SceneLoader>
{
	/// <summary>
	/// The previous target, shifted in by SetTargetScene; it holds the enum default until the
	/// second call.
	/// </summary>
	private eBLSceneName	_beforeScene;

	private eBLSceneName	_targetScene;

	/// <summary>
	/// Static and shared by all callers; Init resets it to 0 for each load.
	/// </summary>
	private static float	_progress;

	private static AsyncOperation	_sceneAsync;

	/// <summary>
	/// Multicast: SetLoadingCallback adds handlers, and the target load coroutine drops them all
	/// when it finishes.
	/// </summary>
	private static Action<float>	_loadingCallback;

	private static void Init()
	{
		_progress = 0.0f;
		_sceneAsync = null;
	}

	public static void SetLoadingCallback(Action<float> callback)
	{
		_loadingCallback += callback;
	}

	public static void ClearLoadingCallback()
	{
		_loadingCallback = null;
	}

	public static float GetProgress()
	{
		return _progress;
	}

	public static bool IsLoadingComplete()
	{
		// Reads the clamped shared progress, so this turns true once any stage reports 1.0.
		return GetProgress() >= 1.0f;
	}
	
	// 씬 로딩 요청
	public static void LoadScene(eBLSceneName sceneName)
	{
		SingletonMono<SceneLoader>.Instance.LoadLoadingScene(sceneName);
	}

	// 타켓 씬을 로딩
	public static void LoadTargetScene(Action onLoaded = null)
	{
		Init ();
		// Init resets progress before the coroutine starts, so the previous load's 1.0 does not
		// read as complete.
		SingletonMono<SceneLoader>.Instance.StartTargetLoadScene (SingletonMono<SceneLoader>.Instance._targetScene, onLoaded);
	}

	void StartTargetLoadScene (eBLSceneName sceneName, Action onFinshed=null)
	{
		StartCoroutine (LoadTargetSceneCoroutine (sceneName, onFinshed));
	}

	public static void RemoveScene(eBLSceneName sceneName)
	{
		UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(sceneName.ToString());
	}

	IEnumerator LoadTargetSceneCoroutine (eBLSceneName sceneName, Action onFinshed=null)
	{
        ResourceManager.UnLoadUsedBundle(sceneName);

		// The enum member name is used as the scene name, so each member must match a scene in the
		// build.
		_sceneAsync = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName.ToString(), LoadSceneMode.Additive);
		// While activation is held, Unity's progress stops at 0.9, which is why the first loop
		// ends there.
		_sceneAsync.allowSceneActivation = false;

		while (_sceneAsync.progress < 0.9f)
		{
			// The scene load fills only the first tenth of the bar: progress 0.5 reports 0.05, and
			// 0.9 reports 0.09.
			SetProgressValue(_sceneAsync.progress * 0.1f);
			yield return null;
		}

		_sceneAsync.allowSceneActivation = true;

		while (_sceneAsync.isDone == false) 
		{
			SetProgressValue(_sceneAsync.progress * 0.1f);
			yield return null;
		}

		// Marks the scene part done before memory cleanup, which reports no progress of its own.
		SetProgressValue(0.1f);
		yield return null;
		UIDrawCall.ReleaseInactive();
        AsyncOperation unloader = Resources.UnloadUnusedAssets();

        // Asset unloading finishes before the forced GC and finalizer wait.
        while(unloader.isDone == false)
        	yield return null;

        GC.Collect();
        GC.WaitForPendingFinalizers();

		//씬 로드 완료
		while ( SingletonMono<ResourceManager>.Instance.IsRuningLoadQAsync() == true) 
		{
			float loadingLoadQprogress = SingletonMono<ResourceManager>.Instance.GetLoadingLoadQAsyncProgress();
			// Queue progress is added on top of 0.1: a queue value of 0.4 reports 0.5, and
			// SetProgressValue caps any sum at 1.0.
			float progress = 0.1f + loadingLoadQprogress;
			SetProgressValue (progress);
			yield return null;
		}
		
		SetProgressValue (1.0f);
		yield return null;

		// One more frame and an end-of-frame wait pass after 1.0 is reported, before the finish
		// action runs.
		yield return new WaitForEndOfFrame();

		if (onFinshed != null) {
			onFinshed();
		}

		SingletonMono<EventController>.Instance.StartUpdateTime(sceneName);
		// Handlers are cleared only here, after a full target load.
		_loadingCallback = null;
	}

	void SetProgressValue(float progressValue)
	{
		_progress = Mathf.Min(progressValue, 1.0f);
				
		if ( _loadingCallback != null )
			_loadingCallback(_progress);
	}
	
	void LoadLoadingScene (eBLSceneName sceneName)
	{
		StartCoroutine (IEnum_LoadLoadingScene(sceneName));
	}

	IEnumerator IEnum_LoadLoadingScene (eBLSceneName sceneName)
	{
		// Runs first, so GetBeforeScene names the scene being left.
		SetTargetScene(sceneName);
	    UIManager._Instance.ReleasePressureEvent();
        UIManager._Instance.SetupUIMode();
        UIManager._Instance.StartLoading_InitChatting(sceneName);

        // When a PVP loading scene is shown, the normal loading screen and its wait are skipped.
        if ( false == UIManager._Instance.IsShowPVPLoadingScene(sceneName) )
        {
            // Patch, Title and non-type loading targets skip the progress reset but still start
            // the loading screen.
            if (false == UIManager._Instance._LoadingScreen.IsNonTypeLoding(sceneName) &&
                sceneName != eBLSceneName.Patch && sceneName != eBLSceneName.Title)
            {
                UIManager._Instance._normalLoading.InitProgress();
            }

            UIManager._Instance._LoadingScreen.StartLoadingScreen(sceneName);
            // Waits until the loading screen sets _IsLoaded, then resets the flag so the next load
            // waits again.
            yield return new WaitWhile(()=> !UIManager._Instance._LoadingScreen._IsLoaded);
            UIManager._Instance._LoadingScreen._IsLoaded = false;
        }

        // Default single mode replaces all open scenes with Loading; the target itself is loaded
        // later by LoadTargetScene on top of it.
        UnityEngine.SceneManagement.SceneManager.LoadScene(eBLSceneName.Loading.ToString());

        Init();

        UIManager._Instance.CreateLoadScene(sceneName);

	    if (eBLSceneName.main_lobby == sceneName)
	    {
	        // Entering the lobby stops the event timer; LoadTargetSceneCoroutine restarts it with
	        // StartUpdateTime for each target.
	        SingletonMono<EventController>.Instance.StopIEnum_UpdateTime();
	    }

		yield return null;
	}

    /// <summary>
    /// Like the loading-scene path, but without switching to the Loading scene or waiting for the
    /// loading screen, so the open scenes stay loaded.
    /// </summary>
    public void AddScene(eBLSceneName sceneName)
    {
        SetTargetScene(sceneName);
        UIManager._Instance.ReleasePressureEvent();
        UIManager._Instance.SetupUIMode();
        UIManager._Instance.StartLoading_InitChatting(sceneName);
        UIManager._Instance._LoadingScreen.StartLoadingScreen(sceneName);

        Init();

        UIManager._Instance.CreateLoadScene(sceneName);
    }

    public void Scenario_AddScene(eBLSceneName sceneName)
    {
        StartCoroutine(IEnum_AddScene(sceneName));
    }

    public IEnumerator IEnum_AddScene(eBLSceneName sceneName)
    {
        // WaitWhile checks every frame until the battle reports it is ready for a scenario.
        yield return new WaitWhile(()=> !SingletonScene<BattleManager>.Instance._IsReadyPlayScenario);
        AddScene(sceneName);
    }

    public void SetTargetScene(eBLSceneName sceneName)
    {
        _beforeScene = _targetScene;
        _targetScene = sceneName;
    }

    public eBLSceneName GetTargetScene()
    {
        return _targetScene;
    }

    public eBLSceneName GetBeforeScene()
    {
        return _beforeScene;
    }

    public bool IsTitleScene()
    {
        return _targetScene == eBLSceneName.Title;
    }

    public bool IsMainLobbyScene()
    {
        return _targetScene == eBLSceneName.main_lobby;
    }

    /// <summary>
    /// A PVP scene counts here only if its name is listed.
    /// </summary>
    public bool IsPVPScene()
    {
        return _targetScene == eBLSceneName.DeathMatchScene || 
               _targetScene == eBLSceneName.DominationScene ||
               _targetScene == eBLSceneName.MobaScene ||
               _targetScene == eBLSceneName.TagMatchScene;
    }

#region CaseGameRule
    public bool IsPVPMatchingRoom()
    {
        return _targetScene == eBLSceneName.PVPInviteLobby;
    }
    
    public bool IsPVEScene()
    {
        return _targetScene == eBLSceneName.PVEBattle;
    }

    public bool IsScenarioScene()
    {
        return _targetScene == eBLSceneName.Scenario;
    }

    public bool IsHeroDungeonScene()
    {
        return _targetScene == eBLSceneName.HeroDungeon;
    }

    /// <summary>
    /// PvP 팀내 경쟁전 참가 가능 상태 판별 
    /// </summary>
    /// <returns></returns>
    public bool CanEnterPVPTeamMatch()
    {
        // PVE 
        // 히어로던전 
        // 시나리오
        // PvP 카드 뷰
        // 로딩 중
        var netWorker = UnityEngine.Object.FindObjectOfType<global::PVP.NetWorker>();
        // A NetWorker anywhere in the scene also blocks entry, whatever the target is.
        if ( IsPVEScene() || netWorker != null || 
             _targetScene == eBLSceneName.Scenario || 
             _targetScene == eBLSceneName.PVPArenaView ||
             _targetScene == eBLSceneName.HeroDungeon ||
             _targetScene == eBLSceneName.Loading)
        {
            return false;
        }

        return true;
    }
#endregion

    public bool IsGameStarted(eBLSceneName sceneName)
    {
        // Compares the enum's numeric value, so members valued 3 or more count as started and
        // reordering eBLSceneName changes the result.
        return (int)sceneName >= 3;
    }
}
