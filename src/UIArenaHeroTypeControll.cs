/*
 * Groups type icons of one kind. HideAll deactivates every icon in the group.
 */
using System.Collections.Generic;
using UnityEngine;
using DataTable;

public class UIArenaHeroTypeControll : MonoBehaviour
{
	public List<UIArenaHeroType> _types;
	public eArenaHeroTypes _kind;

	public void HideAll()
	{
		_types.ForEach(obj =>
		{
			obj.gameObject.SetActive(false);
		});
	}
}
