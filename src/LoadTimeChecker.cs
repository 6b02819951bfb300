using UnityEngine;

/// <summary>
/// Logs how long a piece of loading took: Start, then End with what was loaded.
/// </summary>
public static class LoadTimeChecker
{
    static System.Diagnostics.Stopwatch _watch = new System.Diagnostics.Stopwatch();

    public static void Start()
    {
        _watch.Reset();
        _watch.Start();
    }

    public static void End(string label)
    {
        _watch.Stop();
        Debug.Log(string.Format("{0} : {1} ms", label, _watch.ElapsedMilliseconds));
    }
}
