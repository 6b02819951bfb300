/*
 * Destroys its GameObject once the attached ParticleSystem's main duration has passed after Start.
 */
using UnityEngine;

public class ParticleSelfDestory : MonoBehaviour {
    void Start() {
        var ps = GetComponent<ParticleSystem>();
        Invoke("DestorySelf", ps.main.duration);
    }

    void DestorySelf() {
        Destroy(gameObject);
    }
}
