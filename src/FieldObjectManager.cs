/*
 * A scene-wide pool for field objects. It queues their assets for loading per unit, hands out
 * pooled instances set up for an owner and position, and clears or releases them again. Asset
 * lists come from the unit's active skills, covering both each skill's own field objects and those
 * spawned through buffs whose action is spawn_fieldobj; loaded assets enter the pool through
 * AddToPool. Spawning goes through a swappable delegate, which creates objects locally by default
 * or, after SetNetworkSpawnObject, sends synced objects over the network instead. Awake must have
 * run before spawning, because until then the delegate returns null.
 */
using System.Collections.Generic;
using UnityEngine;

using Object = UnityEngine.Object;
using System;
using System.IO;
using StaticFunction;

public class FieldObjectManager : SingletonScene<FieldObjectManager>
{
    #region FIELDS

    PoolManager _poolManager;
    /// <summary>
    /// Static parent handed to each pooled object's Init; it is cleared in OnDestroy.
    /// </summary>
    private static Transform _transform;
    /// <summary>
    /// Spawn strategy used by the four-argument SpawnObject; it is swapped between local creation
    /// and network sending.
    /// </summary>
    private Func<Actor, Vector2, DataForm.FieldObject, AttackOperation, GameObject> _spawnObjectFunc;

    #endregion FIELDS

    #region METHODS

    public FieldObjectManager()
    {
        _poolManager = new PoolManager();

        // Placeholder until Awake installs the real function; spawning before then yields null.
        _spawnObjectFunc = (owner, pos, data, atkOP) => { return null; };
    }

    private void Awake()
    {
        _transform = transform;

        _spawnObjectFunc = GetFieldObject;
        _poolManager.SetInitCallback(InitCallback);
        _poolManager.SetCopyCallback(CopyCallback);
        _poolManager.SetExtend();

        LoadPotions();
    }

    void OnDestroy()
    {
        _transform = null;
    }

    void InitCallback(GameObject obj)
    {
        var target = obj.GetComponent<FieldObject.Object>();
        if (null == target)
        {
            return;
        }

        // Pooled objects are initialised with no owner; the owner arrives later through Setup, or
        // through a second Init in the five-argument SpawnObject.
        target.Init(null, _transform);
    }

    protected void CopyCallback(GameObject orgin, GameObject copy)
    {
        FieldObject.Object originScript = orgin.GetComponent<FieldObject.Object>();
        FieldObject.Object copyScript = copy.GetComponent<FieldObject.Object>();
        // Lets the copy take over state from the instance it was cloned from.
        copyScript.Copy(originScript);
    }

    public GameObject GetFieldObject(string name)
    {
        // Takes an inactive pooled instance by resource name.
        return _poolManager.GetInActiveObject(name);
    }

    /// <summary>
    /// 필드 오브젝트 리소스를 로딩한다
    /// </summary>
    /// <param name="unitName"> 번들명 = 유닛명 </param>
    public void Load(eUnitName unitName)
    {
        var info = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
        // Hero and monster loads differ only in which bundle name is built from the unit name.
        LoadFieldObject(EntityFactory.GetBundleNameHero(unitName), info);
    }

    public void LoadForMonster(eUnitName unitName)
    {
        var info = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
        LoadFieldObject(EntityFactory.GetBundleNameMonster(unitName), info);
    }

    private void LoadFieldObject(string bundleName, List<DataForm.ActiveSkill> skillList)
    {
        // Units with no skill data load nothing.
        if (skillList == null)
            return;

        List<AssetInfo> assets = new List<AssetInfo>();
        foreach (var skill in skillList)
        {
            // 필드 오브젝트를 소환하는 버프의 리소스
            LoadFieldObject(bundleName, skill._buffInfoList);

            // 소환형 스킬의 필드 오브젝트
            foreach (var data in skill._fieldObjectDataList)
            {
                PoolManager.AddAssetInfo(bundleName, data.Object_Resource, assets, false);
            }
        }
        // One load request covers all the skills' own field objects; buff-spawned ones were queued
        // separately by the overload called above.
        ResourceManager.PushQ(assets, _poolManager.AddToPool);
    }

    private void LoadFieldObject(string bundleName, List<DataForm.BuffInfo> buffInfoList)
    {
        if (buffInfoList == null ||
            buffInfoList.Count == 0)
            return;

        List<AssetInfo> assets = new List<AssetInfo>();
        foreach (var buff in buffInfoList)
        {
            DataForm.FieldObject fieldObject = GetFieldObjectData(buff._id);
            if (fieldObject != null)
            {
                PoolManager.AddAssetInfo(bundleName, fieldObject.Object_Resource, assets, false);
            }
        }
        ResourceManager.PushQ(assets, _poolManager.AddToPool);
    }

    private DataForm.FieldObject GetFieldObjectData(int buffID)
    {
        var buffData = GameData.GetTable<DataTable.Buff>().GetData(buffID);
        // Only buffs whose action spawns a field object map to one; any other buff, or an id with
        // no data, gives null.
        if (buffData != null && buffData._ActionType == eActionType.spawn_fieldobj)
        {
            var fieldObjectIndex = buffData._Effective.GetFieldObjectIndex();
            return GameData.GetTable<DataTable.FieldObject>().GetData(fieldObjectIndex);
        }

        return null;
    }

    /// <summary>
    /// 포션에 대한 리소스 로딩
    /// </summary>
    void LoadPotions()
    {
        List<AssetInfo> assets = new List<AssetInfo>();
        // Every asset in the potion bundle is queued under its file name without folder or
        // extension, so a path ending in name.prefab is pooled as name.
        string bundleName = "ingame_potion";
        foreach (var res in ResourceManager.GetAllAssetNames(bundleName))
        {
            var file = new FileInfo(res);
            PoolManager.AddAssetInfo(bundleName, Path.GetFileNameWithoutExtension(file.FullName), assets, false);
        }
        ResourceManager.PushQ(assets, _poolManager.AddToPool);
    }

    public GameObject SpawnObject(Actor owner, Vector2 pos, DataForm.FieldObject data, AttackOperation attackOP)
    {
        return _spawnObjectFunc(owner, pos, data, attackOP);
    }

    public void SetNetworkSpawnObject()
    {
        _spawnObjectFunc = SendCreateFieldObject;
    }

    private GameObject SendCreateFieldObject(Actor owner, Vector2 pos, DataForm.FieldObject data, AttackOperation attackOP)
    {
        // Data synced as both or home takes the network path; any other sync value is spawned
        // locally.
        bool sync = (data.Sync == eFieldObjectSync.both || data.Sync == eFieldObjectSync.home);
        if (sync) //if online
        {
            var unit = owner as Unit;
            // Only the local player's own unit sends the create message; for any other owner
            // nothing is spawned here, and null is returned in both cases.
            if (null != unit && true == unit._isMine)
            {
                //내 캐릭터일 경우.... 매번 위험함.
                var nw = owner.GetComponent<PVP.NetworkPlayer>();
                // Team, attack type and slot number are each narrowed to a byte for the message.
                nw.CN_CreateFieldObject(pos, (uint)data.Object_Id, (byte)owner._UnitTeamType, (byte)attackOP._Skill.GetAtkType(), (byte)attackOP._Skill.GetSlotNum());
            }

            return null;
        }
        else
        {
            return GetFieldObject(owner, pos, data, attackOP);
        }
    }

    private GameObject GetFieldObject(Actor owner, Vector2 pos, DataForm.FieldObject data, AttackOperation attackOP)
    {
        // Setup runs before SetupPosition, so position setup sees the new data and owner.
        var fieldObject = GetFieldObjectScript(data.Object_Resource);
        fieldObject.Setup(owner, data, attackOP);
        fieldObject.SetupPosition(data, pos);
        return fieldObject.gameObject;
    }

    /// <summary>
    /// 필드 오브젝트를 가져온다
    /// </summary>
    public GameObject SpawnObject(Actor attacker, eTeamType teamType, Vector2 position, DataForm.FieldObject data, AttackOperation attackOP)
    {
        // Unlike the delegate path, this always spawns locally and re-runs Init with the attacker
        // before Setup.
        FieldObject.Object fieldObject = GetFieldObjectScript(data.Object_Resource);
        fieldObject.Init(attacker, _transform);
        fieldObject.Setup(attacker, data, attackOP);
        fieldObject.SetupPosition(data, position);
        return fieldObject.gameObject;
    }

    private FieldObject.Object GetFieldObjectScript(string resName)
    {
        GameObject go = GetFieldObject(resName);
        return go.GetComponent<FieldObject.Object>();
    }

    /// <summary>
    /// 현재 필드 오브젝트를 가져온다
    /// </summary>
    public List<GameObject> GetActiveObject()
    {
        return _poolManager.GetActiveObjects();
    }

    /// <summary>
    /// 필드 오브젝트를 모두 제거한다 
    /// </summary>
    public void ClearFieldObject()
    {
        List<GameObject> go = GetActiveObject();
        // Each active pooled object that has a field object component is deactivated; objects
        // without one are skipped.
        go.ForEach((obj) =>
        {
            FieldObject.Object owner = obj.GetComponent<FieldObject.Object>();
            if (null != owner)
            {
                owner.InActive();
            }
        });
    }

    /// <summary>
    /// 필드 오브젝트를 모두 제거한다 
    /// </summary>
    public void ClearFieldObject(Actor actor)
    {
        List<GameObject> go = GetActiveObject();
        go.ForEach((obj) =>
        {
            FieldObject.Object owner = obj.GetComponent<FieldObject.Object>();
            // Owners are matched by entity ID, not by reference.
            if (null != owner && owner._owner._EntityID == actor._EntityID)
            {
                owner.InActive();
            }
        });

    }

    /// <summary>
    /// Creates a new instance straight from the bundle named in the table row, outside the pool.
    /// </summary>
    public static GameObject CreateFieldObject(eFieldObjectID id)
    {
        DataForm.FieldObject info = GameData.GetTable<DataTable.FieldObject>().GetData(id);
        string bundle = info.Res_AssetBundle_Name;
        string res = info.Object_Resource;
        return ResourceManager.CreateGameObject(bundle, res, true);
    }

    /// <summary>
    /// 리소스를 해제한다    
    /// </summary>
    /// <param name="unitName"> 번들명 = 유닛명 </param>
    public void UnLoad(eUnitName unitName)
    {
        // Walks the same skill and buff data as Load, so the same resources are released; the unit
        // name tells the pool which unit's dependency to drop.
        var info = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
        if (info == null)
            return;

        // 스킬들을 순환하면서
        foreach (var skill in info)
        {
            // 스킬의 버프를 통해 소환되는 오브젝트 리소스 제거
            if (skill._buffInfoList != null && skill._buffInfoList.Count > 0)
            {
                foreach (var buff in skill._buffInfoList)
                {
                    DataForm.FieldObject fieldObject = GetFieldObjectData(buff._id);
                    if (fieldObject != null)
                    {
                        RemoveUnitDependResource(fieldObject.Object_Resource, unitName);
                    }
                }
            }

            // 스킬 오브젝트 리소스 제거
            foreach (var data in skill._fieldObjectDataList)
            {
                RemoveUnitDependResource(data.Object_Resource, unitName);
            }
        }
    }

    private void RemoveUnitDependResource(string assetName, eUnitName unitName)
    {
        _poolManager.RemoveUnitDependResource(assetName, unitName);
    }

    public void ClearCheckCount()
    {
        _poolManager.ClearCheckCount();
    }

    #endregion METHODS
}
