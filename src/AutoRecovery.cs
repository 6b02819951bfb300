/*
 * Runs a repeating coroutine task that waits one tick, reads the owner's total value for the
 * chosen stat, and calls the callback when that value is non-zero. Play, Pause and Stop control
 * the task that Init creates.
 */
using UnityEngine;
using System.Collections;
using StaticFunction;
using Common;
using Debug = UnityEngine.Debug;

public class AutoRecovery
{
    WaitForSeconds _WaitDelay;
    Task _task;
    System.Action _callback;

    public AutoRecovery()
    {
        _callback = () => { };
    }

    public AutoRecovery(Unit owner, eProperty statType, float tick, System.Action callback)
    {
        _callback = () => { };
        Init(owner, statType, tick, callback);
    }

    private Unit _Owner { get; set; }
    private eProperty _StatType { get; set; }
    private float _Tick { get; set; }

    public void Init(Unit owner, eProperty statType, float tick, System.Action callback)
    {
        _Owner = owner;
        _StatType = statType;
        _callback = callback;
        SetupTick(tick);
        // Init must run before Play, Pause or Stop, since the parameterless constructor creates no
        // task.
        _task = new Task(UpdateRestore());
    }

    public void SetupTick(float tick)
    {
        _Tick = tick;
        _WaitDelay = new WaitForSeconds(_Tick);
    }

    public void Play()
    {
        _task.Unpause();
    }

    public void Stop()
    {
        _task.Stop();
    }

    public void Pause()
    {
        _task.Pause();
    }

    IEnumerator UpdateRestore()
    {
        while (true)
        {
            // The delay field is read on each loop, so a new SetupTick takes effect after the
            // current wait ends.
            yield return _WaitDelay;

            var recoveryValue = _Owner._stat.GetTotalStatValue(_StatType);
            if (recoveryValue != 0)
            {
                _callback();
            }
        }
    }
}
