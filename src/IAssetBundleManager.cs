/*
 * Abstract base for asset bundle loaders. Derived classes implement loading and unloading, while
 * this class keeps a queue of LoadingInfo groups for a loading manager to consume. It also keeps a
 * CashingManager cache keyed by bundle and asset name, and the set of bundle names loaded through
 * that cache. Derived loaders send single-asset loads through the protected LoadAsset, so repeated
 * requests are served from the cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public abstract class IAssetBundleManager
{
    // Member Variables
    protected Queue<LoadingInfo> _loadQ = new Queue<LoadingInfo>();
    protected CashingManager _cashing = new CashingManager();
    /// <summary>
    /// A HashSet, so each bundle name is recorded once however often it is loaded.
    /// </summary>
    protected HashSet<string> _usedBundles = new HashSet<string>();

    // Member Method for LoadingManager
    public Queue<LoadingInfo> GetLoadQ() { return _loadQ; }
    /// <summary>
    /// Enqueues one group with progress 0 and totalCount set to the list's count. The caller's list
    /// is stored as given. A null onFinish becomes a no-op, so consumers can always invoke it.
    /// </summary>
    public void PushQ(List<AssetInfo> assetInfo, Action<object> onFinish)
    {
        LoadingInfo loadGroupInfo = new LoadingInfo();
        loadGroupInfo.progress = 0f;
        loadGroupInfo.totalCount = assetInfo.Count;
        loadGroupInfo.assetInfo = assetInfo;
        // Work around for Action is not null
        if (onFinish == null)
            loadGroupInfo.onFinish = (x) => { };
        else
            loadGroupInfo.onFinish = onFinish;
        loadGroupInfo.loadedList = new List<LoadedObject>();
        _loadQ.Enqueue(loadGroupInfo);
    }
    public void ClearLoadQ() { _loadQ.Clear(); }

    // Member Method for LoadingManager Inherited from Derived Class
    public abstract bool LoadAssetInfo(List<AssetBundleInfo> info);
    public abstract UnityEngine.Object LoadAsset(string bundleName, string assetName);
    public abstract UnityEngine.Object[] LoadAssetAll(string name);
    public abstract UnityEngine.Object[] LoadAssetAll(string bundleName, string assetNameKeyword);
    public abstract UnityEngine.Object[] LoadAssetArray(string bundleName, string[] names);
    public abstract void UnLoad(string bundleName);
    public abstract void UnLoadAll();
    public abstract void UnLoadUsedBundles(eBLSceneName sceneName);
    public abstract UnityEngine.Object[] LoadAssetAllByKeyword(string keyword);
    public abstract string[] GetAllAssetNames(string bundleName);
    public abstract bool IsExist(string bundleName, string assetName);
    public abstract IEnumerator LoadGroupAsync(LoadingInfo info);

    // Member Method for Derived Class
    protected UnityEngine.Object LoadAsset(string bundleName, string assetName, Func<UnityEngine.Object> func)
    {
        UnityEngine.Object obj;

        // On a cache miss, func runs, the bundle is recorded as used and the result is cached. On
        // a hit, func is not called. For example, two loads of the same bundle and asset run func
        // only once.
        if (!_cashing.GetPrefab(bundleName, assetName, out obj))
        {
            obj = func();
            AddUsedBundleName(bundleName);
            _cashing.Add(bundleName, assetName, obj);
        }
        return obj;
    }

    protected void AddUsedBundleName(string bundleName)
    {
        _usedBundles.Add(bundleName);
    }
}
