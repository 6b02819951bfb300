/*
 * Applies the configured sorting layer name and order to the Renderer, the ParticleSystem's
 * renderer and the TrailRenderer on this object, on Awake and on each SetLayerOrder call.
 * ExecuteInEditMode makes Awake run in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetSortingLayerForParticelSystem : MonoBehaviour {
    public string sortingLayerName = "Default";
    public int layerIndex = 0;
    public int sortingOrder = 0;

    Renderer _renderer;
    ParticleSystem _particleSystem;
    TrailRenderer _trailRenderer;

    void Awake() {
        _renderer = GetComponent<Renderer>();
        _particleSystem = GetComponent<ParticleSystem>();
        _trailRenderer = GetComponent<TrailRenderer>();

        SetLayerOrder();
    }

    /// <summary>
    /// Each component is optional, and missing ones are skipped. Call this again after changing the
    /// fields, since the values are pushed to the renderers only here.
    /// </summary>
    public void SetLayerOrder() {
        if (_renderer != null) {
            _renderer.sortingLayerName = sortingLayerName;
            _renderer.sortingOrder = sortingOrder;
        }

        if (_particleSystem != null) {
            _particleSystem.GetComponent<Renderer>().sortingLayerName = sortingLayerName;
            _particleSystem.GetComponent<Renderer>().sortingOrder = sortingOrder;
        }

        if (_trailRenderer != null) {
            _trailRenderer.sortingLayerName = sortingLayerName;
            _trailRenderer.sortingOrder = sortingOrder;
        }
    }
}
