/*
 * Scene-wide pool for effect prefabs. Awake registers a callback that Inits each pooled object
 * under this manager with no owner, then loads the common bundle. The load methods collect asset
 * names, either from a whole bundle or from a unit's skill table. For skills this covers attack,
 * shot, hit, target, buff, sub-buff and field-object buff effects. The names are queued once on
 * ResourceManager with AddToPool as the handler. PlayEffect takes an inactive pooled instance and
 * starts it immediately. UnLoad walks the unit's skill and buff data to release unit-dependent
 * entries, and StopAllActiveParticleEffect stops live particle effects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class EffectManager : SingletonScene<EffectManager>
{
    private PoolManager _poolManager = new PoolManager();

    void Awake()
    {
        // Set before any loading, so every object the pool creates is initialised and parked.
        _poolManager.SetInitCallback(AddCallback);
        _poolManager.SetExtendByTable();
        LoadCommonEffects();
    }

    void AddCallback(GameObject obj)
    {
        EffectBase effect = obj.GetComponent<EffectBase>();
        if (null == effect)
            return;

        effect.Init(null, transform);
    }

    public static EffectBase PlayEffect(Actor actor, string name, Transform parent)
    {
        GameObject go = SingletonScene<EffectManager>.Instance.GetEffect(name);
        // Null when the pool has no inactive instance under that name.
        if (null == go)
            return null;

        var effect = go.GetComponent<EffectBase>();

        // Runs with no delay and speed 1; the caller gets the running effect back.
        effect.RunEffect(actor, 0, 1f, parent);
        return effect;
    }

    public GameObject GetEffect(string name)
    {
        return _poolManager.GetInActiveObject(name);
    }

    public bool IsExist( string name )
    {
        return null != GetEffect(name);
    }

    //  CommonEffect는 로딩 플로우에 따라서 로드할 수 있도록 publlic
    public void LoadCommonEffects()
    {
        LoadAssetsAll("ingame_effect_common");
    }

    //  bundleName 에 있는 이펙트 전체 로드.
    public void LoadAssetsAll(string bundleName)
    {
        var assetInfos = new List<AssetInfo>();
        
        var names = ResourceManager.GetAllAssetNames(bundleName);
        if (names.Length == 0)
            return;
        
        for (int i = 0; i < names.Length; i++)
        {
            var fileInfo = new FileInfo(names[i]);
            // Only the file name without its extension is used, e.g. a path ending in
            // hit_01.prefab gives hit_01.
            PoolManager.AddAssetInfo(bundleName, Path.GetFileNameWithoutExtension(fileInfo.FullName), assetInfos);
        }

        // One queue call covers the whole batch, with AddToPool passed as the handler.
        ResourceManager.PushQ(assetInfos, _poolManager.AddToPool);
    }

    public void LoadSkillEffects(eUnitName unitName)
    {
        List<DataForm.ActiveSkill> skillList =  GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
        LoadSkillEffects(EntityFactory.GetBundleNameHero(unitName), skillList);
    }

    public void LoadMonsterSkillEffects(eUnitName unitName)
    {
        List<DataForm.ActiveSkill> skillList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);

        // A unit with no skill rows loads nothing.
        if (null == skillList)
            return;

        LoadSkillEffects(EntityFactory.GetBundleNameMonster(unitName), skillList);
    }

    private void LoadSkillEffects(string bundleName, List<DataForm.ActiveSkill> skillList)
    {
        var assetInfos = new List<AssetInfo>();
        foreach (var skill in skillList)
        {
            // Attack effects come from the unit's own bundle; the other effect names are added
            // through AddAssetInfo_Effect without a bundle name.
            PoolManager.AddAssetInfo(bundleName, skill._Attack_Eff_Resource, assetInfos, true);
            PoolManager.AddAssetInfo_Effect(skill._Shot_Eff, assetInfos);
            PoolManager.AddAssetInfo_Effect(skill._Hit_Success_Eff, assetInfos);
            PoolManager.AddAssetInfo_Effect(skill._Target_Eff, assetInfos);

            foreach (var info in skill._buffInfoList)
            {
                AddBuffEffect(info._id, assetInfos);

                // A buff's sub-buff effects are loaded as well.
                DataForm.BuffInfo subInfo = SkillSystem.BuffManager.GetSubBuffInfo(info._id);
                if (subInfo != null)
                {
                    AddBuffEffect(subInfo._id, assetInfos);
                }
            }

            // Field-object buffs add to the same list, so one PushQ covers everything.
            LoadSkillFOEffects(bundleName, skill, assetInfos);
        }

        ResourceManager.PushQ(assetInfos, _poolManager.AddToPool);
    }

    void LoadSkillFOEffects(string bundleName, DataForm.ActiveSkill skill, List<AssetInfo> assetInfo)
    {
        foreach (var foInfo in skill._fieldObjectDataList)
        {
            foreach (var info in foInfo._buffInfoList)
            {
                AddBuffEffect(info._id, assetInfo);
            }
        }
    }

    void AddBuffEffect(int buffID, List<AssetInfo> assetInfo)
    {
        // Buff ids of zero or below are skipped.
        if (0 >= buffID) return;

        DataForm.Buff data = GameData.GetTable<DataTable.Buff>().GetData(buffID);

        PoolManager.AddAssetInfo_Effect(data._ActorEffectResName, assetInfo);
        PoolManager.AddAssetInfo_Effect(data._TargetEffectResName, assetInfo);
    }

    public void StopAllActiveParticleEffect()
    {
        var activeObjects = _poolManager.GetActiveObjects();

        if (activeObjects == null || activeObjects.Count == 0)
            return;
        
        for (int i = 0; i < activeObjects.Count; i++)
        {
            // Only objects with a ParticleEffect are stopped; other active effects keep running.
            var particleEffect = activeObjects[i].GetComponent<ParticleEffect>();

            if (particleEffect)
            {
                particleEffect.StopEffect();
            }
        }
    }

    public void UnLoad( eUnitName unitName )
    {
        List<DataForm.ActiveSkill> skillList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);

        if (null == skillList)
            return;
        
        foreach (var skill in skillList)
        {
            // Releases the same four per-skill effect names that LoadSkillEffects adds.
            RemoveUnitDependResource(skill._Attack_Eff_Resource, unitName);
            RemoveUnitDependResource(skill._Shot_Eff, unitName);
            RemoveUnitDependResource(skill._Hit_Success_Eff, unitName);
            RemoveUnitDependResource(skill._Target_Eff, unitName);

            RemoveBuffObject(skill._buffInfoList, unitName);
        }
    }

    void RemoveBuffObject(List<DataForm.BuffInfo> buffInfoList, eUnitName unitName)
    {
        foreach (var info in buffInfoList)
        {
            var buffData = GameData.GetTable<DataTable.Buff>().GetData(info._id);

            // Buffs missing from the table are skipped, but their sub-buffs are still checked.
            if (buffData != null)
            {
                RemoveUnitDependResource(buffData._ActorEffectResName, unitName);
                RemoveUnitDependResource(buffData._TargetEffectResName, unitName);
            }

            DataForm.BuffInfo subInfo = SkillSystem.BuffManager.GetSubBuffInfo(info._id);

            if (subInfo == null)
                continue;
            
            var subBuffData = GameData.GetTable<DataTable.Buff>().GetData(subInfo._id);

            if (subBuffData != null)
            {
                RemoveUnitDependResource(subBuffData._ActorEffectResName, unitName);
                RemoveUnitDependResource(subBuffData._TargetEffectResName, unitName);
            }
        }
    }
    
    void RemoveUnitDependResource( string assetName, eUnitName unitName)
    {
        _poolManager.RemoveUnitDependResource(assetName, unitName);
    }

    public void ClearCheckCount()
    {
        _poolManager.ClearCheckCount();
    }
}
