using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the moving field actors: caches the transform and calls OnCoUpdate once a frame, from
/// a coroutine started when the object is enabled (so subclasses keep their own Update).
/// </summary>
public class CoUpdater : MonoBehaviour
{
    private Transform _transform;

    public Transform _Transform
    {
        get
        {
            if (_transform == null)
                _transform = transform;
            return _transform;
        }
    }

    public Vector3 _Position
    {
        get { return _Transform.position; }
        set { _Transform.position = value; }
    }

    public Vector3 _LocalScale
    {
        get { return _Transform.localScale; }
        set { _Transform.localScale = value; }
    }

    public Quaternion _Rotation
    {
        get { return _Transform.rotation; }
        set { _Transform.rotation = value; }
    }

    void OnEnable()
    {
        StartCoroutine(CoUpdate());
    }

    IEnumerator CoUpdate()
    {
        while (true)
        {
            yield return null;
            OnCoUpdate(Time.deltaTime);
        }
    }

    protected virtual void OnCoUpdate(float delta)
    {
    }
}
