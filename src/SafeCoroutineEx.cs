using System.Collections;
using UnityEngine;

public static class SafeCoroutineEx
{
    /// <summary>
    /// Runs the routine as a coroutine of the behaviour; an exception inside it is logged and ends
    /// the routine instead of reaching the caller.
    /// </summary>
    public static Coroutine StartSafeCoroutine(this MonoBehaviour behaviour, IEnumerator routine)
    {
        return behaviour.StartCoroutine(Safe(routine));
    }

    static IEnumerator Safe(IEnumerator routine)
    {
        while (true)
        {
            object current;
            try
            {
                if (routine.MoveNext() == false)
                    yield break;
                current = routine.Current;
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                yield break;
            }
            yield return current;
        }
    }
}
