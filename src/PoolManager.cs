/*
 * Fills the object pool from loaded prefabs and builds the asset lists that drive loading.
 * AddToPool takes a LoadingInfo result and instantiates pooled copies for each prefab by name. It
 * records names in _checkCount so later calls skip them, except for entries marked needOne. The
 * static AddAssetInfo overloads append AssetInfo entries. They skip empty or "non" names and
 * bundle/asset pairs that are already listed.
 */
using System.Collections.Generic;


public class PoolManager : GameObjectPool
{
    // 체크해서 1개씩 생성
    HashSet<string> _checkCount = new HashSet<string>();

    /// <summary>
    /// The argument is cast to LoadingInfo, so any other type throws InvalidCastException. Entries
    /// with a null prefab are skipped.
    /// </summary>
    public void AddToPool(object list)
    {
        LoadingInfo loadingInfo = (LoadingInfo)list;

        foreach (var data in loadingInfo.loadedList)
        {
            if (data.prefab == null)
            {   
                continue;
            }

            if (_checkCount.Contains(data.prefab.name))
            {
                continue;
            }

            InstantiateAndAdd(data.prefab.name, data.prefab, data.count);

            // needOne entries are never recorded. A later AddToPool with the same prefab
            // instantiates it again, until ClearCheckCount or a non-needOne entry adds the name.
            if (false == data.needOne)
            {
                _checkCount.Add(data.prefab.name);
            }
        }
    }

    public void ClearCheckCount()
    {
        _checkCount.Clear();
    }

    #region Add AssetInfo

    /// <summary>
    /// A fixed count, always marked needOne.
    /// </summary>
    public static void AddAssetInfo(string bundleName, string assetName, List<AssetInfo> assetInfo, int count)
    {
        AddAssetInfo(bundleName, assetName, assetInfo, () => { return count; }, true);
    }

    /// <summary>
    /// The count comes from CalcResCount for the asset name, and needOne defaults to false.
    /// </summary>
    public static void AddAssetInfo(string bundleName, string assetName, List<AssetInfo> assetInfo, bool needOne = false)
    {
        AddAssetInfo(bundleName, assetName, assetInfo, () => { return CalcResCount(assetName); }, needOne);
    }

    /// <summary>
    /// The count function runs only when an entry is actually added. For a duplicate bundle/asset
    /// pair the first entry's count and needOne win.
    /// </summary>
    private static void AddAssetInfo(string bundleName, string assetName, List<AssetInfo> assetInfo, System.Func<int> func, bool needOne)
    {
        
        if (string.IsNullOrEmpty(assetName) || "non" == assetName)
        {
            return;
        }

        if (assetInfo.Exists((AssetInfo asset) => { return asset.bundleName == bundleName && asset.assetName == assetName; }))
        {
            return;
        }

        assetInfo.Add(new AssetInfo { bundleName = bundleName, assetName = assetName, count = func(), needOne = needOne });
    }

    /// <summary>
    /// The bundle name comes from the ResourceTable row for the asset. An asset without a row adds
    /// nothing.
    /// </summary>
    public static void AddAssetInfo_Effect(string assetName, List<AssetInfo> assetInfo, bool needOne = false)
    {
        var resourceData = GameData.GetTable<DataTable.ResourceTable>().GetData(assetName);

        if (null == resourceData)
        {
            return;
        }        

        string bundleName = resourceData.Res_AssetBundle_Name;
        AddAssetInfo(bundleName, assetName, assetInfo, needOne);
    }
    #endregion
}
