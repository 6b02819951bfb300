/*
 * Opens asset bundles lazily from disk by name and loads assets from them, either at once or in
 * groups spread over frames. LoadAssetInfo must run first: it fills the name-to-path table that
 * GetBundle uses to open a bundle the first time it is asked for. After that, the opened bundle is
 * reused from the cache until UnLoad or UnLoadAll. Every GameObject handed out has the material
 * shaders on it and on its children swapped for the runtime shader of the same name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleManager : IAssetBundleManager
{
    /// <summary>
    /// Bundles already opened, keyed by bundle name.
    /// </summary>
    private Dictionary<string, AssetBundle> _bundleTable = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Maps bundle name to file path on disk; filled by LoadAssetInfo.
    /// </summary>
    private Dictionary<string, string> _bundleNameTable = new Dictionary<string, string>();

    public override IEnumerator LoadGroupAsync(LoadingInfo info)
    {
        foreach(AssetInfo data in info.assetInfo)
        {
            // Assets load one after another. Each request is polled once per frame, and results
            // are appended to loadedList in the same order as assetInfo.
            AssetBundleRequest abr = LoadAsync (data.bundleName, data.assetName);
            while (false == abr.isDone)
            {
                yield return null;
            }
            GameObject obj = abr.asset as GameObject;
            ReassignShaderWithRecursive(obj);
            info.loadedList.Add(new LoadedObject { prefab = obj, count = data.count, needOne = data.needOne});
        }
    }

    private AssetBundleRequest LoadAsync(string bundleName, string assetName)
    {
        // Recorded so that UnLoadUsedBundles can release this bundle later.
        AddUsedBundleName(bundleName);
        return GetBundle(bundleName).LoadAssetAsync(assetName);
    }

    public override bool LoadAssetInfo(List<AssetBundleInfo> info)
    {
        // Clearing replaces the whole table, and Add throws if two entries share an asset name.
        // Bundles already opened stay in the cache under their names.
        _bundleNameTable.Clear();
        info.ForEach(data => {
            _bundleNameTable.Add(data.assetName, data.assetfilePath);
        });

        return true;
    }

    public override Object LoadAsset(string bundleName, string assetName)
    {
        // The actual load is passed as a delegate to the three-argument LoadAsset overload.
        return LoadAsset(bundleName, assetName, () =>
        {
            Object obj = GetBundle(bundleName).LoadAsset(assetName);
            ReassignShaderWithRecursive((obj as GameObject));
            return obj;
        });
    }

    /// <summary>
    /// Walks the whole hierarchy depth first. A null entity, such as a non-GameObject asset cast
    /// with as, is ignored.
    /// </summary>
    static void ReassignShaderWithRecursive(GameObject entity)
    {
        if (null == entity)
        {
            return;
        }

        SetShader(entity.GetComponent<Renderer>());
        SetShader(entity.GetComponent<TrailRenderer>());
            
        foreach (Transform child in entity.transform)
        {
            ReassignShaderWithRecursive(child.gameObject);
        }
    }

    static void SetShader(Renderer renderer)
    {
        if (null != renderer)
        {
            if(renderer.sharedMaterials != null)
            {
                foreach (Material material in renderer.sharedMaterials)
                {
                    if (null != material)
                    {
                        // The shader is looked up by its own name, so the material ends up with
                        // the shader of that name that is available at runtime.
                        material.shader = Shader.Find(material.shader.name);
                    }
                }
            }
        }
    }

    public override Object[] LoadAssetAll(string bundleName)
    {
        Object[] obj = GetBundle(bundleName).LoadAllAssets();
        foreach (var item in obj)
        {
            ReassignShaderWithRecursive(item as GameObject);
        }

        return obj;
    }

    public override Object[] LoadAssetAll(string bundleName,string assetNameKeyword)
    {
        Object[] obj = LoadAssetAll(bundleName);

        List<Object> list = new List<Object>();
        for (int i = 0; i < obj.Length; i++)
        {
            // A case-sensitive substring match on the asset name.
            if (obj[i].name.Contains(assetNameKeyword))
            {
                list.Add(obj[i]);
            }
        }

        return list.ToArray();
    }

    public override Object[] LoadAssetArray(string bundleName, string[] names)
    {
        List<Object> asset = new List<Object>();
        for (int i = 0; i < names.Length; i++)
        {
            asset.Add(LoadAsset(bundleName, names[i]));
        }
        return asset.ToArray();
    }

    public override string[] GetAllAssetNames(string bundleName)
    {
        return GetBundle(bundleName).GetAllAssetNames();
    }

    public override void UnLoad(string bundleName)
    {
        AssetBundle bundle = GetBundle(bundleName);
        // Unload(false) frees the bundle but keeps assets already loaded from it. Removing the
        // cache entry makes the next GetBundle open the file again.
        bundle.Unload(false);
        _bundleTable.Remove(bundleName);
    }

    public override void UnLoadAll()
    {
        foreach(AssetBundle data in _bundleTable.Values)
        {
            data.Unload(false);
        }

        _bundleTable.Clear();
        // _cashing is cleared as well, together with the opened bundles.
        _cashing.Clear();
    }
    public override void UnLoadUsedBundles(eBLSceneName sceneName)
    {
        foreach (string data in _usedBundles)
        {
            UnLoad(data);
        }

        _usedBundles.Clear();
        _cashing.Clear();
    }

    public override Object[] LoadAssetAllByKeyword(string keyword)
    {
        AssetBundle[] bundles = GetBundles(keyword);
        List<Object> assets = new List<Object>();

        for (int i = 0;i<bundles.Length;i++)
        {
            Object[] load = bundles[i].LoadAllAssets();
            // Only the first asset of each matching bundle is returned.
            ReassignShaderWithRecursive(load[0] as GameObject);
            assets.Add(load[0]);
        }

        return assets.ToArray();
    }

    AssetBundle[] GetBundles(string keyword)
    {
        List<AssetBundle> assets = new List<AssetBundle>();
        foreach (KeyValuePair<string, string> bundle in _bundleNameTable)
        {
            string tmpString = bundle.Key;
            // The keyword is matched against bundle names in the path table, so matching bundles
            // that are not open yet get opened here.
            if (!tmpString.Contains(keyword)) { continue; }
            AssetBundle assetBundle = GetBundle(tmpString);
            assets.Add(assetBundle);
        }

        return assets.ToArray();
    }

    private AssetBundle GetBundle(string name)
    {
        AssetBundle bundle;
        if(false == _bundleTable.TryGetValue(name, out bundle))
        {
            if (false == _bundleNameTable.ContainsKey (name))
            {
                // Unknown names yield null; IsExist checks for this and returns false.
                return null;
            }
            bundle = AssetBundle.LoadFromFile(_bundleNameTable[name]);
            _bundleTable.Add(name, bundle);
        }

        return bundle;
    }

    public override bool IsExist(string bundleName, string assetName)
    {
        AssetBundle bundle = GetBundle(bundleName);
        return (null == bundle) ? false : bundle.Contains(assetName);
    }
}
