/*
 * Caches loaded objects keyed by bundle name and asset name together, so a repeated lookup can
 * return the stored object without loading it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CashingManager
{
	private Dictionary<KeyValuePair<string, string>, Object> _repository = new Dictionary<KeyValuePair<string, string>, Object>();
    //통째로 번들쓼때 키값으로 캐시화

	public void Add(string bundleName, string assetName, Object prefab)
	{
		KeyValuePair<string, string> keyValue = MakeKeyValue(bundleName, assetName);
		// A second Add for the same pair is ignored, so the first stored object is kept and
		// Dictionary.Add never throws on a duplicate key.
		if (_repository.ContainsKey(keyValue))
			return;

		_repository.Add(keyValue, prefab);
	}

	/// <summary>
	/// Returns false, with prefab set to null, when the pair was never added or the cache was
	/// cleared.
	/// </summary>
	public bool GetPrefab(string bundleName, string assetName, out Object prefab)
	{
		return _repository.TryGetValue(MakeKeyValue(bundleName, assetName), out prefab);
	}

	KeyValuePair<string, string> MakeKeyValue(string bundleName, string assetName)
	{
		return new KeyValuePair<string, string>(bundleName, assetName);
	}

	public void Clear()
	{
		_repository.Clear();
	}
}
