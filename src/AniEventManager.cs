/*
 * Loads, pools and unloads per-unit animation event effects and skill attack effects. LoadAction
 * and LoadSkills queue asset infos to ResourceManager, with the pool's AddToPool as the completion
 * callback. The pool's init callback then runs Init on each EffectBase with this transform.
 * _aniEvents records the resource name used by each unit animation, so UnLoad can destroy those
 * pooled objects and delete their pool entries. Skill resources are looked up again in the
 * ActiveSkill table at unload time.
 */
using UnityEngine;
using System.Collections.Generic;
using DataForm;
using DataTable;
using System;

public class AniEventManager : SingletonScene<AniEventManager> {

	/// <summary>
	/// Maps a unit to its animations and each animation to its event resource name; the unit keys
	/// use a custom enum comparer.
	/// </summary>
	private Dictionary<eUnitName, Dictionary<eUnitAnimation, string>> _aniEvents = 
		new Dictionary<eUnitName, Dictionary<eUnitAnimation, string>>(
			new EnumComparer.UnitNameComparer());

	private PoolManager _poolManager = new PoolManager();

	void Awake()
	{
		_poolManager.SetInitCallback( AddCallback );
		_poolManager.SetExtend();
	}

	private void AddCallback( GameObject obj )
	{
		EffectBase  effectBase = obj.GetComponent< EffectBase >();
		// Pooled objects without an EffectBase are left uninitialized.
		if ( null == effectBase ) {
			return;
		}
		
		effectBase.Init( null, transform );
	}

	public Dictionary<eUnitAnimation, string> GetAniEventDic(eUnitName unitName)
	{
		// Returns null for a unit with no recorded actions, and UnLoadAction stops on that null.
		return !_aniEvents.ContainsKey(unitName) ? null : _aniEvents[unitName];
	}
	
	public GameObject GetAniEvent(string name)
	{
		return _poolManager.GetInActiveObject(name);
	}

	public void LoadSkills(eUnitName unitName)
	{
		List<DataForm.ActiveSkill> skillList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
		LoadSkills(EntityFactory.GetBundleNameHero(unitName), skillList);
	}

	public void LoadSkillsForMonster(eUnitName unitName)
	{
		List<DataForm.ActiveSkill> skillList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
		// Monsters with no skill rows load nothing.
		if (skillList == null) return;
		LoadSkills(EntityFactory.GetBundleNameMonster(unitName), skillList);
	}

	void LoadSkills(string bundleName, List<DataForm.ActiveSkill> skillList)
	{
		List<AssetInfo> infoList = new List<AssetInfo>();
		foreach (DataForm.ActiveSkill skillData in skillList)
		{
			// Queues one pooled instance for each skill's attack event resource.
			PoolManager.AddAssetInfo(bundleName, skillData._AttackEvtRes, infoList, 1);
		}

		ResourceManager.PushQ(infoList, _poolManager.AddToPool);
	}
	
	public void LoadAction(eUnitName unitName, eUnitAnimation animation)
	{
		string bundleName = EntityFactory.GetBundleName(unitName);
		string resName = EntityFactory.GetEventResName(unitName, animation);

		// A missing asset is neither recorded nor queued, so the unit's entry stays unchanged.
		if (!ResourceManager.IsExist(bundleName, resName)) {
			return;
		}

		List<AssetInfo> infoList = new List<AssetInfo>();
		PoolManager.AddAssetInfo(bundleName, resName, infoList, 1);
		
		// A unit's entry is created with its first animation. Later animations for that unit are
		// added to that entry.
		if (_aniEvents.ContainsKey(unitName) == false) {
			Dictionary<eUnitAnimation, string> dic = new Dictionary<eUnitAnimation, string>();
			dic.Add(animation, resName);

			_aniEvents.Add(unitName, dic);
		} else {
			// The indexer overwrites, so loading the same animation again keeps a single name.
			_aniEvents[unitName][animation] = resName;
		}
		
		ResourceManager.PushQ(infoList, _poolManager.AddToPool);
	}
	
	void RemoveUnitDependResource(string res, eUnitName unitName)
	{
		if (string.IsNullOrEmpty(res)) {
			return;
		}

		// Only resources whose name contains the unit's enum name are removed; a resource named
		// without it stays pooled after UnLoad.
		if (!res.Contains(unitName.ToString())) {
			return;
		}
		
		// Destroys one inactive pooled instance if one exists, then deletes the pool entry for
		// that name.
		GameObject go = GetAniEvent(res);
		if (go) {
			Destroy( go );
		}
		
		_poolManager.Delete(res);
	}
	
	public void UnLoad(eUnitName unitName)
	{
		UnLoadAction(unitName);
		UnLoadSkill(unitName);
	}
	
	void UnLoadAction(eUnitName unitName)
	{
		Dictionary<eUnitAnimation, string> dic = SingletonScene<AniEventManager>.Instance.GetAniEventDic(unitName);
		if (dic == null) {
			return;
		}
		
		foreach(KeyValuePair<eUnitAnimation, string> pair in dic) {
			RemoveUnitDependResource(pair.Value, unitName);
		}
		
		// Empties the entries and removes the unit key, so later LoadAction calls for this unit are
		// recorded afresh.
		dic.Clear();
		_aniEvents.Remove(unitName);
	}

	void UnLoadSkill(eUnitName unitName)
	{
		// Skill resources are not recorded at load, so they are read again from the table to find
		// what to remove.
		List<DataForm.ActiveSkill> skillList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
		if (skillList == null) {
			return;
		}

		foreach (DataForm.ActiveSkill data in skillList) {
			RemoveUnitDependResource(data._AttackEvtRes, unitName);
		}
	}

	public void ClearCheckCount()
	{
		_poolManager.ClearCheckCount();
	}
}
