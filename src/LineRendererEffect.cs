/*
 * Draws the child LineRenderers between two transforms, with points in world space.
 * SetHomeAndTarget sets both ends and draws once. While the effect plays, a coroutine redraws the
 * line every frame that the follow target is active.
 */
using UnityEngine;
using System.Collections;

public class LineRendererEffect : AnimatorEffect
{
    Transform _home;
    Transform _followTarget;
    LineRenderer[] _lineRenderers;
    Vector3[] _lineRenderPos = new Vector3[2];
    
    protected override void SetComponent()
    {
        base.SetComponent();

        _lineRenderers = GetComponentsInChildren<LineRenderer>();

        ForeachLineRenderer((line) =>
        {
            line.useWorldSpace = true;
        });

        SetOrderLayer(eSortingLayerType.PreEffect.ToString());
    }

    protected override void Stop()
    {
        base.Stop();

        ToggleRenderer(false);

        // Stopping by name works only because Play starts the coroutine with the same string.
        StopCoroutine("ProcessUpdate");
    }

    protected override void Play()
    {
        base.Play();

        ToggleRenderer(true);

        StartCoroutine("ProcessUpdate");
    }

    void ToggleRenderer(bool active)
    {
        ForeachLineRenderer((line) =>
        {
            line.gameObject.SetActive(active);
        });
    }

    IEnumerator ProcessUpdate()
    {
        while (true)
        {
            // While the target is missing or inactive, the line keeps its last positions.
            if (null != _followTarget && _followTarget.gameObject.activeInHierarchy)
            {
                SetLineRendererPosition();
            }
            yield return null;
        }
    }

    public void SetOrderLayer( string layerName )
    {
        ForeachLineRenderer((line) =>
        {
            line.sortingLayerName = layerName;
        });
    }

    public void SetHomeAndTarget(Transform home, Transform target)
    {
        _home           = target;
        _followTarget   = home;
        // Drawing here puts the line in place before the coroutine's first frame.
        SetLineRendererPosition();
    }

    private void SetLineRendererPosition()
    {
        // Both ends are placed at z -10, whatever the transforms' depth.
        _lineRenderPos[0] = new Vector3(_home.position.x, _home.position.y, -10f);
        _lineRenderPos[1] = new Vector3(_followTarget.position.x, _followTarget.position.y, -10f);

        ForeachLineRenderer((line) =>
        {
            line.SetPositions(_lineRenderPos);
        });

    }

    private void ForeachLineRenderer(System.Action<LineRenderer> func)
    {
        for (int i = 0; i < _lineRenderers.Length; i++)
        {
            func(_lineRenderers[i]);
        }
    }
}
