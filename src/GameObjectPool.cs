using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named lists of pooled game objects. An object is free while it is inactive; when a list has no
/// free object and growing is allowed, a copy of its first object (or of its prefab) is added.
/// </summary>
public class GameObjectPool
{
    Dictionary<string, List<GameObject>> _pool = new Dictionary<string, List<GameObject>>();
    Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

    System.Action<GameObject> _initCallback;
    System.Action<GameObject, GameObject> _copyCallback;
    bool _isExtend;
    bool _isExtendByTable;

    public void SetInitCallback(System.Action<GameObject> initCallback)
    {
        _initCallback = initCallback;
    }

    public void SetCopyCallback(System.Action<GameObject, GameObject> copyCallback)
    {
        _copyCallback = copyCallback;
    }

    public void SetExtend()
    {
        _isExtend = true;
    }

    /// <summary>
    /// Grows by the resource table's extend count for the name (one when it has no row).
    /// </summary>
    public void SetExtendByTable()
    {
        _isExtend = true;
        _isExtendByTable = true;
    }

    public void InstantiateAndAdd(string key, GameObject prefab, int count)
    {
        if (prefab == null)
            return;

        if (_prefabs.ContainsKey(key) == false)
            _prefabs.Add(key, prefab);

        for (int i = 0; i < count; i++)
        {
            Add(key, CreateObject(prefab));
        }
    }

    public void Add(string key, GameObject go)
    {
        List<GameObject> list;
        if (_pool.TryGetValue(key, out list) == false)
        {
            list = new List<GameObject>();
            _pool.Add(key, list);
        }
        list.Add(go);
    }

    public GameObject GetInActiveObject(string key)
    {
        bool isNew = false;
        return GetInActiveObject(key, ref isNew);
    }

    /// <summary>
    /// isNew is set when the object was made now because every pooled one was in use.
    /// </summary>
    public GameObject GetInActiveObject(string key, ref bool isNew)
    {
        isNew = false;
        List<GameObject> list;
        if (_pool.TryGetValue(key, out list) == false)
            return null;

        list.RemoveAll(o => o == null);
        GameObject found = list.Find(o => o.activeSelf == false);
        if (found != null || _isExtend == false)
            return found;

        GameObject prefab;
        GameObject origin = list.Count > 0 ? list[0] : (_prefabs.TryGetValue(key, out prefab) ? prefab : null);
        if (origin == null)
            return null;

        int count = _isExtendByTable ? CalcResExtendCount(key) : 1;
        for (int i = 0; i < count; i++)
        {
            GameObject copy = CreateObject(origin);
            if (_copyCallback != null)
                _copyCallback(origin, copy);
            list.Add(copy);
            if (found == null)
                found = copy;
        }
        isNew = true;
        return found;
    }

    public List<GameObject> GetActiveObjects()
    {
        List<GameObject> actives = new List<GameObject>();
        foreach (var list in _pool.Values)
        {
            actives.AddRange(list.FindAll(o => o != null && o.activeSelf));
        }
        return actives;
    }

    public void Delete(string key)
    {
        List<GameObject> list;
        if (_pool.TryGetValue(key, out list))
        {
            list.ForEach(o => { if (o != null) Object.Destroy(o); });
            _pool.Remove(key);
        }
        _prefabs.Remove(key);
    }

    /// <summary>
    /// Only resources named after the unit belong to it alone; shared ones stay.
    /// </summary>
    public void RemoveUnitDependResource(string assetName, eUnitName unitName)
    {
        if (string.IsNullOrEmpty(assetName) || assetName.Contains(unitName.ToString()) == false)
            return;

        Delete(assetName);
    }

    public void Clear()
    {
        foreach (var list in _pool.Values)
        {
            list.ForEach(o => { if (o != null) Object.Destroy(o); });
        }
        _pool.Clear();
        _prefabs.Clear();
    }

    /// <summary>
    /// How many of a resource to make up front: the resource table's count for the graphic
    /// quality in use, one when the table has no row.
    /// </summary>
    public static int CalcResCount(string assetName)
    {
        var data = GameData.GetTable<DataTable.ResourceTable>().GetData(assetName);
        if (data == null)
            return 1;

        return LoginPanel._GraphicQualityLow ? data.Low_Count : data.Normal_Count;
    }

    static int CalcResExtendCount(string assetName)
    {
        var data = GameData.GetTable<DataTable.ResourceTable>().GetData(assetName);
        if (data == null)
            return 1;

        return System.Math.Max(1, LoginPanel._GraphicQualityLow ? data.Low_ExtendCount : data.Normal_ExtendCount);
    }

    GameObject CreateObject(GameObject origin)
    {
        GameObject go = Object.Instantiate(origin);
        go.name = origin.name;
        go.SetActive(false);
        if (_initCallback != null)
            _initCallback(go);
        return go;
    }
}
