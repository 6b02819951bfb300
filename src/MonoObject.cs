/*
 * A base MonoBehaviour that caches its own Transform on first access. Shortcut properties read and
 * write world and local position, rotation, scale and Euler angles through that cached reference.
 * Lossy scale is read only.
 */
using UnityEngine;

public class MonoObject : MonoBehaviour
{
    private Transform _transform;

    public Transform _Transform
    {
        get
        {
            // The cache is filled lazily. Unity's overloaded null comparison also treats a
            // destroyed transform as null, which triggers a refetch.
            if (null == _transform)
            {
                _transform = base.transform;
            }
            return _transform;
        }
    }

    public Vector3 _Position
    {
        get { return _Transform.position; }
        set { _Transform.position = value; }
    }

    public Quaternion _Rotation
    {
        get { return _Transform.rotation; }
        set { _Transform.rotation = value; }
    }

    public Vector3 _LocalPosition
    {
        get { return _Transform.localPosition; }
        set { _Transform.localPosition = value; }
    }

    public Vector3 _LocalScale
    {
        get { return _Transform.localScale; }
        set { _Transform.localScale = value; }
    }

    public Vector3 _LocalEulerAngles
    {
        get { return _Transform.localEulerAngles; }
        set { _Transform.localEulerAngles = value; }
    }

    /// <summary>
    /// There is no setter because Unity's Transform.lossyScale is read only.
    /// </summary>
    public Vector3 _LossyScale
    {
        get { return _Transform.lossyScale; }
    }
}
