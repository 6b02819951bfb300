/*
 * Keeps the scene's spawn points, sorted with BLUtils.SortByNameNumber, and hands them out by
 * 1-based index. SetSpawnPoint must run before any getter, because the getters read the array it
 * fills on the singleton instance.
 */
using System;
using ExtensionMethods;
using PVP;
using UnityEngine;

public class SpawnPointControl : SingletonScene<SpawnPointControl>
{
    private GameObject[] _spawnPoints;
    private static GameObject[] _SpawnPoints
    {
        get { return SingletonScene<SpawnPointControl>.Instance._spawnPoints; }
        set { SingletonScene<SpawnPointControl>.Instance._spawnPoints = value; }
    }

    public static void SetSpawnPoint(GameObject go = null)
    {
        string spawnPointObjectName = ConstValues.Tags._spawnpoint;
        string spawnPointTageName = ConstValues.Tags._spawnpoint;

        if (null != go)
        {
            // With a root object, a child carrying the spawn point name narrows the tag search to
            // that subtree. Without a root object, the whole scene is searched by tag.
            Transform spawnPointTrans = go.FindChildRecursively(spawnPointObjectName);
            if (null != spawnPointTrans)
            {
                go = spawnPointTrans.gameObject;
            }
        }

        _SpawnPoints = go != null ? go.FindChildGameObjectWithTagRecursively(spawnPointTageName) : GameObject.FindGameObjectsWithTag(spawnPointTageName);
        if (_SpawnPoints == null)
        {
            return;
        }

        Array.Sort(_SpawnPoints, BLUtils.SortByNameNumber);
    }

    public static Vector3 GetSpawnPoint(int index)
    {
        if (0 >= _SpawnPoints.Length)
        {
            return Vector3.zero;
        }

        // Index 1 maps to the first element. An empty array returns the origin here, while the
        // other getters return null.
        return _SpawnPoints[index - 1].transform.position;
    }

    public static SpawnPoint GetSpawnData(int index)
    {
        if (0 >= _SpawnPoints.Length)
        {
            return null;
        }

        return _SpawnPoints[index - 1].GetComponent<SpawnPoint>();
    }

    public static Transform GetSpawnTransform(int index)
    {
        if (0 >= _SpawnPoints.Length)
        {
            return null;
        }

        return _SpawnPoints[index - 1].transform;
    }

}
