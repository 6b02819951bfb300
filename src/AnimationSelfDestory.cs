/*
 * Destroys its own GameObject once the length of its Animation component's default clip has passed
 * after Start.
 */
using UnityEngine;

public class AnimationSelfDestory : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Animation anim = GetComponent<Animation>();
		Invoke("DestorySelf" ,anim.clip.length);
	}

	void DestorySelf()
	{
		Destroy(gameObject);
	}
}
