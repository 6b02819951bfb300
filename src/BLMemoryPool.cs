/*
 * Keeps an array of disabled GameObject clones and hands them out by activating them, so a clone
 * counts as in use while it is active in the hierarchy. Create has to run first: until then, and
 * again after Dispose, the public methods return null or do nothing. GetItem takes the first
 * inactive clone, RemoveItem and ClearItem return clones by deactivating them, and enumeration
 * yields only the inactive ones.
 */
using System;
using System.Collections;
using UnityEngine;

public class BLMemoryPool : IDisposable, IEnumerable
{
	private GameObject[] _pool;
	private int _maxSize;

	public IEnumerator GetEnumerator()
	{
		if (IsEmptyPool())
		{
			yield break;
		}

		int count = _pool.Length;
		for (int i = 0; i < count; i++)
		{
			if (!IsActiveInHierarchy(_pool[i]))
			{
				yield return _pool[i];
			}
		}
	}

	public void Create(UnityEngine.Object original, int count, Transform parent)
	{
		// Destroys the clones of any earlier pool before the array is replaced.
		Dispose();

		_pool = new GameObject[count];
		// Kept as the growth step, so every resize adds this many clones.
		_maxSize = count;

		for (int i = 0; i < count; i++)
		{
			_pool[i] = CopyGameobject(original, parent);
		}
	}

	private GameObject GetPoolItem()
	{
		if (IsEmptyPool())
		{
			return null;
		}

		GameObject item = null;
		int maxCount = _pool.Length;
		for (int i = 0; i < maxCount; i++)
		{
			item = _pool[i];
			if (!IsActiveInHierarchy(item))
			{
				break;
			}
		}
		// If every clone is active, the loop ends with item holding the last element, which
		// SetActive in GetItem then rejects.
		return item;
	}

	private bool IsActiveInHierarchy(GameObject go)
	{
		return go.activeInHierarchy;
	}

	private bool SetActive(GameObject go)
	{
		if (IsActiveInHierarchy(go) == false)
		{
			go.SetActive(true);
			return true;
		}
		return false;
	}

	/// <summary>
	/// When every item is in use, extend grows the pool by the initial size and returns the last
	/// new clone, activated; without extend the returned item is already in use.
	/// </summary>
	public GameObject GetItem(bool extend = true)
	{
		if (IsEmptyPool())
		{
			return null;
		}

		GameObject result = GetPoolItem();
		if (!SetActive(result))
		{
			if (extend)
			{
				result = ResizePool();
				SetActive(result);
			}
		}
		return result;
	}

	public void RemoveItem(GameObject gameObject)
	{
		if (IsEmptyPool() || gameObject == null)
		{
			return;
		}

		int maxCount = _pool.Length;
		for (int i = 0; i < maxCount; i++)
		{
			// Objects that are not in the pool are ignored.
			if (_pool[i] == gameObject)
			{
				_pool[i].SetActive(false);
				break;
			}
		}
	}

	public void ClearItem()
	{
		if (IsEmptyPool())
		{
			return;
		}

		int maxCount = _pool.Length;
		for (int i = 0; i < maxCount; i++)
		{
			if (_pool[i] != null &&
				IsActiveInHierarchy(_pool[i]))
			{
				_pool[i].SetActive(false);
			}
		}
	}

	private bool IsEmptyPool()
	{
		return _pool == null;
	}

	public void Dispose()
	{
		if (IsEmptyPool())
		{
			return;
		}

		int maxCount = _pool.Length;
		for (int i = 0; i < maxCount; i++)
		{
			UnityEngine.Object.Destroy(_pool[i]);
		}
		// Nulling the array makes IsEmptyPool true, so the other methods stop working until Create
		// runs again.
		_pool = null;
	}

	private GameObject ResizePool()
	{
		GameObject tempItem = null;
		// The first clone is the template, and the new clones share its parent.
		GameObject originalItem = _pool[0];

		Array.Resize(ref _pool, _pool.Length + _maxSize);

		// For example, with _maxSize 5 and 5 clones, the array grows to 10, indices 5 to 9 are
		// filled, and the clone at 9 is returned.
		for (int i = _pool.Length - _maxSize; i < _pool.Length; i++)
		{
			tempItem = CopyGameobject(originalItem, originalItem.transform.parent);
			_pool[i] = tempItem;
		}

		return tempItem;
	}

	private GameObject CopyGameobject(UnityEngine.Object original, Transform parent)
	{
		GameObject go = UnityEngine.Object.Instantiate(original) as GameObject;
		go.SetActive(false);

		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		go.SetActive(false);
		// Removes every occurrence of ConstValues.Normal._objUnityClone from the instance name.
		go.name = go.name.Replace(ConstValues.Normal._objUnityClone, string.Empty);
		return go;
	}
}
