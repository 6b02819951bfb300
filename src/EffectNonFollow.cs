/*
 * Detaches an effect part from its parent while the effect runs, keeping its world position. When
 * the effect stops, it puts the part back at its original local position.
 */
using UnityEngine;

public class EffectNonFollow : MonoObject
{
    private Transform   _defaultParent;
    private Vector3     _defaultPosition;

    public void SetupNonFollow()
    {
        _defaultPosition = _Transform.localPosition;
        _defaultParent = _Transform.parent;
        _Transform.SetParent(null);
    }

    public void StopNonFollow()
    {
        _Transform.parent = _defaultParent;
        _Transform.localPosition = _defaultPosition;
    }
}
