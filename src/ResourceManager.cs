/*
 * Static facade over a singleton MonoBehaviour that passes asset bundle queries to one
 * IAssetBundleManager, creates GameObjects from bundles or the Resources folder, and runs a queued
 * group-loading coroutine. Callers enqueue groups with PushQ, then StartLoadQ records the queue
 * size and drains the queue one LoadingInfo at a time, calling each entry's onFinish and then the
 * overall callback. Load progress is computed from that recorded size and the count still waiting.
 * Clear and Clear_Scenario both stop the coroutine before clearing the queue. The map helpers
 * build a stage prefab, attach a background under its "Layer0" child, and adjust map objects and
 * platform masks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;

using ExtensionMethods;
using StaticFunction;

public class ResourceManager : SingletonMono<ResourceManager>
{
	/// <summary>
	/// Every static method reaches this loader through Instance, so all bundle and queue state
	/// lives behind it.
	/// </summary>
	IAssetBundleManager _assetbundleLoader = new AssetBundleManager();

	public ResourceManager()
	{
	}

	public static void SetAssetInfo(List<AssetBundleInfo> info)
	{
		Instance._assetbundleLoader.LoadAssetInfo( info );
	}

	public static UnityEngine.Object[] LoadAssetsByKeyword(string keyword)
	{
		return Instance._assetbundleLoader.LoadAssetAllByKeyword( keyword );
	}

	public static T[] LoadAssetAll<T>(string bundleName)
	{
		return ConvertData<T>( Instance._assetbundleLoader.LoadAssetAll( bundleName ) );
	}

	public static string[] GetAllAssetNames(string bundleName)
	{
		return Instance._assetbundleLoader.GetAllAssetNames( bundleName );
	}

	public static T LoadAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
	{
		UnityEngine.Object asset = Instance._assetbundleLoader.LoadAsset( bundleName, assetName );
		// The as cast gives null, rather than throwing, when the loaded object is not a T.
		return asset as T;
	}

	public static bool IsExist(string bundleName, string assetName)
	{
		return Instance._assetbundleLoader.IsExist( bundleName, assetName );
	}

	public static GameObject CreateGameObject_Unit(bool showWarningLog=true)
	{
		return CreateGameObject( "ingame_common", "Unit", showWarningLog );
	}
	
	public static GameObject CreateGameObject(string bundleName, string assetName, bool showWarningLog=true)
	{
		// A missing asset returns null here; a present asset that is not a GameObject also ends as
		// null through the as cast below.
		if ( !IsExist(bundleName, assetName) ) 
		{
			return null;
		}
		GameObject prefab = Instance._assetbundleLoader.LoadAsset( bundleName, assetName ) as GameObject;

		if ( null == prefab ) 
		{
			return null;
		}
		return InstantiateGameObject( prefab );
	}

	public static GameObject CreateGameObjectSameBundleAssetName(string bundleName, bool showWarningLog=true)
	{
		if ( !IsExist(bundleName, bundleName) ) 
		{
			return null;
		}
		// There is no separate null check here; InstantiateGameObject itself returns null for a
		// null prefab.
		GameObject prefab = Instance._assetbundleLoader.LoadAsset( bundleName, bundleName ) as GameObject;

		return InstantiateGameObject( prefab );
	}


	public static List<GameObject> CreateGameObjectList(string bundleName, string assetKeyword)
	{
		UnityEngine.Object[] assets = Instance._assetbundleLoader.LoadAssetAll( bundleName, assetKeyword );

		List<GameObject> rt = new List<GameObject>();
		for ( int i = 0; i < assets.Length; i++ )
		{
			// Non-GameObject assets become null and stay in the list as null entries, so three
			// assets with one texture among them give [go, null, go].
			rt.Add( InstantiateGameObject(assets[i] as GameObject) );
		}
		return rt;
	}

	public static GameObject[] CreateGameObjects(string bundleName, string assetKeyword)
	{
		return CreateGameObjectList( bundleName, assetKeyword ).ToArray();
	}

	public static List<GameObject> CreateGameObjectList(string bundleName)
	{
		UnityEngine.Object[] assets = Instance._assetbundleLoader.LoadAssetAll( bundleName );

		List<GameObject> rt = new List<GameObject>();
		for ( int i = 0; i < assets.Length; i++ )
		{
			rt.Add( InstantiateGameObject(assets[i] as GameObject) );
		}
		return rt;
	}

	public static GameObject[] CreateGameObjects(string bundleName)
	{
		return CreateGameObjectList( bundleName ).ToArray();
	}	

	public static GameObject CreateGameObject(string path)
	{
		// This loads with typeof(Object), so any asset at the path is accepted, and the cast makes
		// a non-GameObject null.
		GameObject prefab = LoadFromResourcesFolder( path ) as GameObject;
		return InstantiateGameObject( prefab );
	}

	public static void UnLoadAll()
	{
		Instance._assetbundleLoader.UnLoadAll();
	}

	public static UnityEngine.Object LoadFromResourcesFolder(string path)
	{
		return LoadFromResourcesFolder<UnityEngine.Object>( path );
	}

	public static T LoadFromResourcesFolder<T>(string path) where T:UnityEngine.Object
	{
		UnityEngine.Object asset = UnityEngine.Resources.Load( path, typeof(T) );
		if ( null == asset )
		{
			return (T)(object)null;
		}
		return asset as T;
	}

	public static T[] LoadAllFromResourcesFolder<T>(string path)
	{
		// This loads every asset at the path whatever T is, so ConvertData throws if any of them
		// is not a T.
		UnityEngine.Object[] assets = UnityEngine.Resources.LoadAll( path );

		return ConvertData<T>( assets );
	}

	public static T[] LoadAll<T>(string path) where T:UnityEngine.Object
	{
		return UnityEngine.Resources.LoadAll<T>( path );
	}
	
	public static GameObject InstantiateGameObject(GameObject prefab)
	{
		if ( null == prefab )
		{
			return null;
		}
		GameObject go = GameObject.Instantiate( prefab );
		// Instantiate appends "(Clone)" to the name; copying the prefab name keeps the instance
		// findable by its asset name.
		go.name = prefab.name;
		return go;
	}

	public static void PushQ( List<AssetInfo> assetInfo, Action<object> onFinish )
	{
		Instance._assetbundleLoader.PushQ( assetInfo, onFinish );
	}

	/// <summary>
	/// Size of the queue when StartLoadQ began; it is the denominator for
	/// GetLoadingLoadQAsyncProgress.
	/// </summary>
	float _allLoadQCount = 0f;
	Coroutine _loadQCoroutine = null;

	public static void StartLoadQ( Action onFinish )
	{
		// Snapshot taken before the coroutine starts, so it counts every queued group.
		Instance._allLoadQCount = Instance.GetLoadQCount();
		Instance._loadQCoroutine = Instance.StartCoroutine( Instance.LoadQAsync(onFinish) );
	}
	
	float GetLoadQCount()
	{
		Queue<LoadingInfo> loadQ = _assetbundleLoader.GetLoadQ();

		// This returns a float so the progress division is not integer division.
		return loadQ != null ? loadQ.Count : 0f;
	}

	IEnumerator LoadQAsync( Action onFinish )
	{
		var loadQ = _assetbundleLoader.GetLoadQ();

		while ( loadQ.Count > 0 ) 
		{
			var li = loadQ.Dequeue();

			// Waiting on the nested coroutine means groups load strictly one after another, in
			// queue order.
			yield return StartCoroutine( _assetbundleLoader.LoadGroupAsync(li) );

			// An entry equal to default waits one extra frame, but its onFinish is still called.
			if ( li.Equals(default(LoadingInfo)) )
			{
				yield return null;
			}
			li.onFinish( li );
		}

		// The overall callback runs only once the queue is drained; if StopLoadQ interrupts the
		// loop, it never runs.
		if ( null != onFinish ) onFinish();
	}

	public static void Clear()
	{
		// Stopping first keeps the coroutine from dequeuing while the queue is being cleared.
		StopLoadQ();
		UnLoadAll();
		SingletonMono<ResourceManager>.Instance._assetbundleLoader.ClearLoadQ();
	}


	/// <summary>
	/// Same as Clear but leaves loaded bundles in place.
	/// </summary>
	public static void Clear_Scenario()
	{
		StopLoadQ();
		SingletonMono<ResourceManager>.Instance._assetbundleLoader.ClearLoadQ();
	}

	public static void StopLoadQ()
	{
		if ( null != Instance._loadQCoroutine )
		{
			Instance.StopCoroutine( Instance._loadQCoroutine );
			Instance._loadQCoroutine = null;
		}
	}

	public bool IsRuningLoadQAsync()
	{
		Queue<LoadingInfo> loadQ = _assetbundleLoader.GetLoadQ();

		return loadQ != null ? loadQ.Count > 0 : false;
	}

	public float GetLoadingLoadQAsyncProgress()
	{
		// With 4 groups recorded and 1 left, (4 - 1) / 4 = 0.75; with 0 recorded the result is
		// NaN.
		return (_allLoadQCount - GetLoadQCount()) / _allLoadQCount;
	}

	static T[] ConvertData<T>(object[] assets)
	{
		if ( null == assets ) 
		{
			return null;
		}
		int count = assets.Length;
		T[] rtAs = new T[ count ];
		for ( int i = 0; i < count; i++ )
		{
			// A direct cast, so a mismatched element throws InvalidCastException; an empty array
			// gives an empty result.
			rtAs[i] = (T)assets[i];
		}
		return rtAs;
	}

	public static void UnLoadUsedBundle(eBLSceneName sceneName)
	{
		Instance._assetbundleLoader.UnLoadUsedBundles(sceneName);
	}

#region Load For RF
	/// <summary>
	/// Players preload their run action, while monsters preload start; both then load the death
	/// actions through LoadActions.
	/// </summary>
	public static void LoadPlayerResources(eUnitName unitName)
	{
		SingletonScene<EffectManager>.Instance.LoadSkillEffects(unitName);
		SingletonScene<ProjectileManager>.Instance.Load(unitName);
		SingletonScene<FieldObjectManager>.Instance.Load(unitName);

		SingletonScene<AniEventManager>.Instance.LoadSkills(unitName);
		SingletonScene<AniEventManager>.Instance.LoadAction(unitName, eUnitAnimation.run);
		LoadActions(unitName);
	}


	public static void LoadMonsterResources(eUnitName unitName)
	{
		SingletonScene<EffectManager>.Instance.LoadMonsterSkillEffects(unitName);
		SingletonScene<ProjectileManager>.Instance.LoadForMonster(unitName);
		SingletonScene<FieldObjectManager>.Instance.LoadForMonster(unitName);

		SingletonScene<AniEventManager>.Instance.LoadSkillsForMonster(unitName);
		SingletonScene<AniEventManager>.Instance.LoadAction(unitName, eUnitAnimation.start);
		LoadActions(unitName);
	
	}

	public static void LoadActions(eUnitName unitName)
	{
		SingletonScene<AniEventManager>.Instance.LoadAction(unitName, eUnitAnimation.dead_start);
		SingletonScene<AniEventManager>.Instance.LoadAction(unitName, eUnitAnimation.dead_ing);
	}
#endregion Load For RF


#region Load for RPG MAP

	/// <summary>
	/// The stage is created and parented first; the background and optimization setup then work on
	/// it.
	/// </summary>
	public GameObject LoadMap(string stageBundleName, string stageAssetName, string bgBundleName, string bgAssetName, Transform parent = null)
	{
		var stageObj = LoadStageObject(stageBundleName, stageAssetName, parent);
		SetupMap(stageObj, bgBundleName, bgAssetName, parent);
		return stageObj;
	}

	public GameObject LoadMap(GameObject prefab, string bgBundleName, string bgAssetName, Transform parent = null)
	{
		var stageObj = InstantiateGameObject(prefab);
		SetupMap(stageObj, bgBundleName, bgAssetName, parent);
		return stageObj;
	}
	
	private void SetupMap(GameObject stageObj, string bgBundleName, string bgAssetName, Transform parent = null)
	{
		if (null == stageObj)
		{
			return;
		}
		// The background is placed under the stage's "Layer0" child, searched at any depth.
		Transform layer0 = stageObj.FindChildRecursively("Layer0");
		LoadBGObject(bgBundleName, bgAssetName, layer0);

		// The MapObjController components are given the current optimization type only when this
		// flag is off.
		if (false == SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Map_MainLayerObject))
		{
			var optimizationType = SingletonMono<BattleOptimization>.Instance.GetOptimizationType();
			var mapObjs = stageObj.GetComponentsInChildren<MapObjController>();
			foreach (var mapObj in mapObjs) { mapObj.SetupActive(optimizationType); }
		}
	}

	private GameObject LoadStageObject(string bundleName, string assetName, Transform parent = null)
	{
		// The bundle name is lowercased, but the asset name is passed as given.
		var stageObj = CreateGameObject(bundleName.ToLower(), assetName, true);
		if (!stageObj) { return null; }

		// The stage is placed at the origin before parenting; setting Transform.parent keeps the
		// world position, so it stays at world zero.
		stageObj.transform.position = Vector3.zero;
		if (parent != null) { stageObj.transform.parent = parent; }

		SetupPlatformMasking(stageObj);

		return stageObj;
	}

	private void LoadBGObject(string bundleName, string assetName, Transform parent)
	{
		// An empty value or "non" for either name means the stage has no background.
		if (string.IsNullOrEmpty(bundleName) || bundleName.Equals("non")) { return; }
		if (string.IsNullOrEmpty(assetName) || assetName.Equals("non")) { return; }

		var bgObj = CreateGameObject(bundleName.ToLower(), assetName, true);
		if (!bgObj) { return; }
		// The background is reset to zero position, identity rotation and unit scale under its
		// parent.
		bgObj.SetTransform(parent, Vector3.zero, Quaternion.identity, Vector3.one);
	}

	private void SetupPlatformMasking(GameObject stageObj)
	{
		var platforms = stageObj.GetComponentsInChildren<PlatformEffector2D>();
		foreach (var platform in platforms)
		{
			// Every PlatformEffector2D in the stage gets the same mask from GameUtils.
			platform.colliderMask = GameUtils.GetPlatformLayerMask();
		}
	}
#endregion Load for  RPG MAP
}
