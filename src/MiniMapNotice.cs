/*
 * Shows a minimap notice marker at a position, plays its particle effect and animation, and hides
 * it after a set duration. Calls that arrive within the cooldown of the last shown notice are
 * dropped.
 */
using System;
using UnityEngine;

public class MiniMapNotice : MonoBehaviour
{
    public ParticleSystem _effect;
    public Transform _offset;
    public float _InterValTime;
    public float _duration;
    private DateTime _startTime;

    public Animator _ani;

    public void Setup(Vector3 pos)
    {
        // _startTime begins at its default, so the first call passes. With _InterValTime 3, a call
        // 2 s after the last shown notice returns early and leaves the marker where it is.
        if (new TimeSpan((DateTime.Now - _startTime).Ticks).TotalSeconds < _InterValTime)
        {
            return;
        }

        _startTime = DateTime.Now;

        _offset.position = pos;
        Active(_duration);
    }

    public void Active(float duration)
    {
        gameObject.SetActive(true);
        _effect.Play();
        // Cancels any pending OnFinsh, so a re-shown notice stays up for the full new duration.
        this.CancelInvoke();
        AnimatorWrapper.Play(_ani, "play");

        Invoke("OnFinsh", duration);
    }

    public void PlaySound(eSoundID soundId)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(soundId);
    }

    void OnFinsh()
    {
        gameObject.SetActive(false);
    }
}
