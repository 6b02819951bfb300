/*
 * Each time the object is enabled, deactivates it again after the attached ParticleSystem's main
 * duration.
 */
using UnityEngine;

public class ParticleSelfDisable : MonoBehaviour {
    void OnEnable() {
        var ps = GetComponent<ParticleSystem>();
        Invoke("DisableSelf", ps.main.duration);
    }

    void DisableSelf() {
        gameObject.SetActive(false);
    }
}
