/*
 * Moves a named particle renderer, together with every renderer under it, to the PreEffect or
 * PostEffect sorting layer. Renderers are looked up only in the list filled on this component.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleLayerChange : MonoBehaviour
{
    #region FIELDS

    /// <summary>
    /// Candidates for LayerToPre and LayerToPost, matched by their GameObject name.
    /// </summary>
    public List<ParticleSystemRenderer> _particlelists = new List<ParticleSystemRenderer>();

    #endregion FIELDS

    public void ______ParticleLayerChangeList______() { }

    #region METHODS

    /// <summary>
    /// 특정 파티클 PreEffect로 변경
    /// </summary>
    /// <param name="objName"></param>
    public void LayerToPre(string objName)
    {
        var targetRenderer = GetObject(objName);
        // The sorting layer name is the enum member's name as text.
        ChangeLayer(eSortingLayerType.PreEffect.ToString(), targetRenderer);
    }

    /// <summary>
    /// 특정 파티클 PostEffect로 변경
    /// </summary>
    /// <param name="objName"></param>
    public void LayerToPost(string objName)
    {
        var targetRenderer = GetObject(objName);
        ChangeLayer(eSortingLayerType.PostEffect.ToString(), targetRenderer);
    }

    private ParticleSystemRenderer GetObject(string objName)
    {
        foreach (var renderer in _particlelists)
        {
            // Exact, case-sensitive comparison; the first renderer with that name is used.
            if (string.Equals(renderer.gameObject.name, objName))
            {
                return renderer;
            }
        }

        return null;
    }

    private void ChangeLayer(string layerName, ParticleSystemRenderer ren)
    {
        // Passing true also reaches inactive children, and the result includes the renderer's own
        // object, so the whole branch changes layer together.
        var particleRenderers = ren.GetComponentsInChildren<Renderer>(true);
        foreach (var particleRenderer in particleRenderers)
        {
            particleRenderer.sortingLayerName = layerName;
        }
    }

    #endregion METHODS
}
