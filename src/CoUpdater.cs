using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the moving field actors: calls OnCoUpdate once a frame, from a coroutine started when
/// the object is enabled (so subclasses keep their own Update).
/// </summary>
public class CoUpdater : MonoObject
{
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
