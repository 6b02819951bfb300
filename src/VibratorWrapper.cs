using UnityEngine;

/// <summary>
/// The phone's vibrator (Android only): pattern is off/on durations in ms, repeat the index to
/// loop from, -1 for once.
/// </summary>
public static class VibratorWrapper
{
    public static void Vibrate(long[] pattern, int repeat)
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaObject vibrator = activity.Call<AndroidJavaObject>("getSystemService", "vibrator"))
        {
            vibrator.Call("vibrate", pattern, repeat);
        }
    }
}
