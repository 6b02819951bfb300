/*
 * Pools projectile prefabs for a scene. Load or LoadForMonster reads a unit's rows from the
 * ActiveSkill table, and LoadProjectile turns each projectile entry into asset requests with
 * preload counts. ResourceManager.PushQ then hands the loaded assets to the pool's AddToPool.
 * GetProjectile returns an inactive pooled object by name, the ClearProjectile overloads stop
 * active ones, and UnLoad releases a unit's resources. The two public actions are no-ops until
 * SetNetworkObject points them at handlers that talk to PVP.NetworkPlayer, so networked and
 * offline play use the same call sites.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ProjectileManager : SingletonScene<ProjectileManager>
{
    PoolManager _poolManager = new PoolManager();

    /// <summary>
    /// Defaults to an empty lambda so it can be invoked without a null check; SetNetworkObject
    /// replaces it with SendProjectileDead.
    /// </summary>
    public Action<Actor, long, bool> _NetDeadAction = (actor, index, nextAni) => { };
    /// <summary>
    /// Projectilor.SpawnProjectile invokes this on every successful spawn; it does nothing until
    /// SetNetworkObject points it at CreatNetSyncProjectTile.
    /// </summary>
    public Action<Actor, DataForm.Projectile, Projectile> _NetSyncCreateAction = (actor, pData, projectTile) => { };

    void Awake()
    {
        // The callbacks are registered in Awake, so pooled objects created afterwards go through
        // AddCallback and CopyCallback.
        _poolManager.SetInitCallback(AddCallback);
        _poolManager.SetCopyCallback(CopyCallback);
        _poolManager.SetExtend();
    }

    void AddCallback(GameObject obj)
    {
        Projectile proj = obj.GetComponent<Projectile>();
        if (null == proj) return;

        // Initialized with a null owner and this manager's transform; Projectilor later supplies
        // the real owner through Projectile.Setup when it takes the object from the pool.
        proj.Init(null, this.transform);
    }

    void CopyCallback(GameObject origin, GameObject copy)
    {
        Projectile pOrigin = origin.GetComponent<Projectile>();
        Projectile pCopy = copy.GetComponent<Projectile>();

        // A copied instance starts at the original's _ResourcePos local position, not wherever the
        // source object currently sits.
        pCopy._Transform.localPosition = pOrigin._ResourcePos;
    }

    public void SetNetworkObject()
    {
        _NetDeadAction = SendProjectileDead;
        _NetSyncCreateAction = CreatNetSyncProjectTile;
    }

    void CreatNetSyncProjectTile(Actor owner, DataForm.Projectile data, Projectile projectile)
    {
        // Only entries flagged IsSync get a network index; all others are never registered in the
        // owner's Projectilor sync dictionary.
        if (data.IsSync)
        {
            // Any exception here is caught and ignored, so the spawn in Projectilor still
            // completes. This covers an owner that is not a Unit, a missing NetworkPlayer, or a
            // duplicate key in AddNetSync.
            try
            {
                var unit = owner as Unit;
                PVP.NetworkPlayer networkPlayer = owner.GetComponent<PVP.NetworkPlayer>();
                projectile._NetUniqueIndex = networkPlayer.CreateUniqueProjectTileIdx();
                unit._projectilor.AddNetSync(projectile);
                // The attack collider is switched on only when the owning unit is the local one.
                projectile.SetActiveAttackCollider(unit._isMine);
            }
            catch (Exception)
            {             
            }
        }
    }

    void SendProjectileDead(Actor owner, long index, bool nextAni)
    {
        Unit unit = owner as Unit;
        // Only the locally owned unit sends the death message; for other units nothing is sent.
        if (unit != null && unit._isMine)
        {
            PVP.NetworkPlayer networkPlayer = owner.GetComponent<PVP.NetworkPlayer>();
            networkPlayer.CN_DeadProjectile(index, nextAni);
        }
    }


    public GameObject GetProjectile(string name)
    {
        // Projectilor checks this result for null and treats null as a failed spawn.
        return _poolManager.GetInActiveObject(name);
    }

    public void Load(eUnitName unitName)
    {
        List<DataForm.ActiveSkill> list = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
        LoadProjectile(EntityFactory.GetBundleNameHero(unitName), list);
    }

    public void LoadForMonster(eUnitName unitName)
    {
        List<DataForm.ActiveSkill> list = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
        // Differs from Load only in the bundle name; both read the same ActiveSkill table rows.
        LoadProjectile(EntityFactory.GetBundleNameMonster(unitName), list);
    }

    public void ClearProjectile()
    {
        // Stop(false) is applied to every active pooled object that has a Projectile component;
        // other active objects are skipped.
        List<GameObject> list = _poolManager.GetActiveObjects();
        list.ForEach(obj =>
        {
            Projectile proj = obj.GetComponent<Projectile>();
            if (proj != null)
            {
                proj.Stop(false);
            }

        });
    }

    public void ClearProjectile(Actor actor)
    {
        List<GameObject> list = _poolManager.GetActiveObjects();
        list.ForEach(obj =>
        {
            Projectile proj = obj.GetComponent<Projectile>();
            // Matches by entity ID, so only projectiles fired by the given actor are stopped.
            if (proj != null && proj._owner._EntityID == actor._EntityID)
            {
                proj.Stop(false);
            }

        });
    }

    void LoadProjectile(string bundleName, List<DataForm.ActiveSkill> skillList)
    {
        // A unit with no table rows queues nothing, not even an empty request.
        if (skillList == null) return;
        List<AssetInfo> infoList = new List<AssetInfo>();
        for (int i = 0; i < skillList.Count; ++i)
        {
            foreach (DataForm.Projectile pData in skillList[i]._projectileDataList)
            {
                var resName = pData.Projectile_Resource;

                if (string.IsNullOrEmpty(resName)) continue;

                int resCount = pData.Projectile_Resource_Count;
                int maxCnt = pData.Projectile_Max_Cnt;
                int preloadCnt = pData.Projectile_Resource_Preload_Cnt;
                // Takes the larger of the max count and the preload count; max 3 with preload 5
                // gives 5.
                var preload = (maxCnt < preloadCnt) ? preloadCnt : maxCnt;

                // A resource count of zero means one asset under the plain name, with no numbered
                // variants.
                if (resCount == 0)
                {
                    PoolManager.AddAssetInfo(bundleName, resName, infoList, preload);
                    continue;
                }

                // With variants, the max count is split across them using integer division: max 7
                // over 3 variants preloads 2 each. If max does not exceed the variant count, the
                // earlier value is kept: max 2, preload 4 and 3 variants gives 4 each.
                if (maxCnt > resCount)
                {
                    preload = maxCnt / resCount;
                }

                for (int j = 0; j < resCount; ++j)
                {
                    // Appends a two-digit 1-based suffix, so "Fx" with a count of 3 yields Fx01,
                    // Fx02 and Fx03; Projectilor.CheckResourceName builds the same names.
                    PoolManager.AddAssetInfo(bundleName, string.Format("{0}{1:d2}", resName, (j + 1)), infoList, preload);
                }
            }
        }

        // All requests are sent in one batch, and _poolManager.AddToPool receives the loaded
        // assets.
        ResourceManager.PushQ(infoList, _poolManager.AddToPool);
    }

    /// <summary>
    /// Walks the same table rows as Load and asks the pool to drop each projectile resource tied to
    /// this unit.
    /// </summary>
    public void UnLoad(eUnitName unitName)
    {
        List<DataForm.ActiveSkill> skillList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
        if (skillList == null) return;
        for (int i = 0; i < skillList.Count; ++i)
        {
            foreach (DataForm.Projectile pData in skillList[i]._projectileDataList)
            {
                RemoveUnitDependResource(pData.Projectile_Resource, unitName);
            }
        }
    }

    void RemoveUnitDependResource(string assetName, eUnitName unitName)
    {
        _poolManager.RemoveUnitDependResource(assetName, unitName);
    }

    public void ClearCheckCount()
    {
        _poolManager.ClearCheckCount();
    }
}
