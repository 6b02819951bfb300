/*
 * Holds the running state of an asset load: its progress, total count, finish callback, the
 * requested assets, and the loaded prefabs with per-prefab counts.
 */
using System.Collections.Generic;
using System;

using UnityEngine;

public struct LoadedObject
{
    public GameObject prefab;
    public int count;
    public bool needOne;
}

public struct LoadingInfo
{
    public float progress;
    public int totalCount;
    public Action<object> onFinish;
    public List<AssetInfo> assetInfo;
    public List<LoadedObject> loadedList;
}
