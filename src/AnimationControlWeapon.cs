/*
 * Collects the SkeletonAnimation of each tagged weapon transform, initializing each through
 * BLUtils and skipping transforms without one. Init clears the list first, and GetSpineWeapons
 * hands out that same list.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class AnimationControlWeapon
{
	List<SkeletonAnimation> _listSpineWeapon = new List<SkeletonAnimation>();
	
	public AnimationControlWeapon() { }

	public void Init(Transform[] weapons)
	{
		_listSpineWeapon.Clear();
		for (int i = 0; i < weapons.Length; i++) {
			SkeletonAnimation weaponAni = weapons[i].GetComponent<SkeletonAnimation>();
			if (null == weaponAni) continue;
			BLUtils.InitSkeletonAnimation(weaponAni);
			_listSpineWeapon.Add(weaponAni);
		}
	}
	
	public List<SkeletonAnimation> GetSpineWeapons()
	{
		return _listSpineWeapon;
	}

}
