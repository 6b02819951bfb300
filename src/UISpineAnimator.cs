/*
 * Static helpers over Spine's SkeletonAnimation. They play and queue animations on track 0 with
 * crossfade turned off, and turn Spine events into callbacks that receive the event name and one
 * typed value.
 */
using UnityEngine;
using System;

public class UISpineAnimator
{
    /// <summary>
    /// animationName is turned into a string with ToString, so an enum value works when its name
    /// matches the animation. SetAnimation replaces whatever is on track 0.
    /// </summary>
    public static void Play(SkeletonAnimation anim, object animationName, bool isLoop)
    {
        SetDefault(anim);
        anim.state.SetAnimation(0, animationName.ToString(), isLoop);
    }

    public static void Add(SkeletonAnimation anim, object animationName, bool isLoop)
    {
        SetDefault(anim);
        // Queued after the current entry on track 0 with a delay of 0.
        anim.state.AddAnimation(0, animationName.ToString(), isLoop, 0);
    }

    public static void SetDefault(SkeletonAnimation anim)
    {
        // The default mix is zeroed on both the asset and the live state data, so animation
        // changes cut without blending.
        anim.skeletonDataAsset.defaultMix = 0;
        anim.state.Data.DefaultMix = 0;
    }

    public static void AddEvent(SkeletonAnimation anim, Action<string, string> onEvent)
    {
        if (null == anim)
            return;

        // Each call adds another handler and none is removed here, so calling it twice fires
        // onEvent twice per event.
        anim.state.Event += (state, trackIndex, e) => onEvent(GetEventName(e), GetEventPropertyString(e));
    }

    public static void AddEvent(SkeletonAnimation anim, Action<string, float> onEvent)
    {
        if (null == anim)
            return;

        anim.state.Event += (state, trackIndex, e) => onEvent(GetEventName(e), GetEventPropertyFloat(e));
    }

    public static void AddEvent(SkeletonAnimation anim, Action<string, int> onEvent)
    {
        if (null == anim)
            return;

        anim.state.Event += (state, trackIndex, e) => onEvent(GetEventName(e), GetEventPropertyInt(e));
    }

    public static string GetEventName(Spine.Event e)
    {
        return null != e ? e.ToString() : string.Empty;
    }

    public static string GetEventPropertyString(Spine.Event e)
    {
        // Trims, then ClearTrash strips all spaces, newlines, carriage returns and tabs, so " a
        // b\n" becomes "ab". A null event or a null string gives an empty string.
        string text = (null != e && null != e.String) ? e.String.Trim() : string.Empty;
        return ClearTrash(text);
    }

    public static int GetEventPropertyInt(Spine.Event e)
    {
        return null != e ? e.Int : 0;
    }

    public static float GetEventPropertyFloat(Spine.Event e)
    {
        return null != e ? e.Float : 0.0f;
    }

    private static string ClearTrash(string text)
    {
        string result = text.Replace(" ", string.Empty);
        result = result.Replace("\n", string.Empty);
        result = result.Replace("\r", string.Empty);
        result = result.Replace("\t", string.Empty);
        return result;
    }
}
