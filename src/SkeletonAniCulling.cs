/*
 * Keeps the SkeletonAnimation disabled from Awake and enables it only while one of this object's
 * renderers is visible to a camera.
 */
using UnityEngine;

public class SkeletonAniCulling : MonoBehaviour {
	private SkeletonAnimation _skAni;

	void Awake() {
		_skAni = GetComponent<SkeletonAnimation>();
		_skAni.enabled = false;
	}

	void OnBecameVisible () {
		_skAni.enabled = true;
	}
	
	void OnBecameInvisible () {
		_skAni.enabled = false;
	}
}
