/*
 * Runs a timed pause that ends by calling the callback given to Init. Play schedules Stop through
 * Unity's Invoke. A Play during an active pause cancels the pending Stop and restarts the timer
 * with the new duration.
 */
using System;
using UnityEngine;

public class HitStop : MonoBehaviour
{
    private const string STOPCB = "Stop";

    private Action _endCallback;

    private float _duration;

    public void Init(Action endCallback)
    {
        _endCallback = endCallback;
    }

    public bool Play(float duration)
    {
        bool result = false;

        _duration = duration;
        // Play returns true only when it restarted a pause that was still running.
        if (IsPlaying() == true)
        {
            base.CancelInvoke();
            result = true;// startTime 을 계속 밀 경우 무한정으로 정지될 위험이 있다...
        }

        base.Invoke(STOPCB, duration);

        return result;
    }

    public void Stop()
    {
        _endCallback();
        _duration = 0f;
    }

    public bool IsPlaying()
    {
        // A zero duration counts as not playing even if a Stop invoke is pending.
        if (_duration == 0f)
            return false;

        return base.IsInvoking(STOPCB) == true;
    }
}
