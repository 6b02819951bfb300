/*
 * Counts down a wall-clock duration in 100-nanosecond ticks and exposes the remainder as a
 * TimeSpan and as formatted strings. Each Set method stores the duration, the callbacks and the
 * start tick, then restarts the UpdateTimer coroutine. Every 0.1 s that coroutine recomputes the
 * remaining time, runs the update callback and, on reaching zero, the end callback. The remainder
 * comes from DateTime.Now, so time spent disabled still counts when OnEnable restarts the loop.
 */
using System;
using System.Collections;
using UnityEngine;

public class TimeChecker : MonoBehaviour {
    long _remainTicks = 0;
    long _startTicks;

    TimeSpan _timeSpan = default(TimeSpan);
    Action _deleTimeEndFunc;
    Action _deleTimeUpdateFunc;

    /// <summary>
    /// Set by the loop at zero, by Stop or through IsTimeEnd; while it is true the loop exits
    /// before running any callback.
    /// </summary>
    bool _isEnd = false;

    WaitForSeconds _delay = new WaitForSeconds( 0.1f);

    public TimeSpan _TimeSpan {
        get {
            return _timeSpan;
        }
    }

    public bool IsTimeEnd {
        get
        {
            return _isEnd;
        }
        set
        {
            _isEnd = value;
        }
    }

    public string MinuteStr {
        get
        {
            return string.Format("{0:D2}", _timeSpan.Minutes);
        }
    }

    public string SecondStr {
        get {
            return string.Format("{0:D2}", _timeSpan.Seconds);
        }
    }

    public string milliSecStr {
        get {
            // D2 pads to at least two digits but keeps three-digit values, so only the first two
            // digits are kept: 456 ms gives 45 and 7 ms gives 07.
            string str = string.Format("{0:D2}", _timeSpan.Milliseconds);
            if (str.Length == 3) {
                str = str.Remove(2);
            }

            return str;
        }
    }

    void OnDisable()
    {
        // The coroutine is started by name, so it can be stopped by name here.
        StopCoroutine("UpdateTimer");
    }

    public void Stop() {
        _isEnd = true;
        StopCoroutine("UpdateTimer");
    }

    /// <summary>
    /// 남은 시간을 기준으로 몇시간 몇분 몇초 인지 알기위한 셋팅 함수 
    /// </summary>
    /// <param name="remainTicks">남은 시간( 100나노초 단위 )</param>
    /// <param name="deleTimeEndFunc">OnTimeEnd</param>
    /// <param name="onTimerUpdate"></param>
    public void SetTimeChecker(long remainTicks, Action deleTimeEndFunc, Action onTimerUpdate = null)
    {
        _remainTicks = remainTicks;
        _deleTimeEndFunc = deleTimeEndFunc;
        _deleTimeUpdateFunc = onTimerUpdate;

        _startTicks = DateTime.Now.Ticks;

        _isEnd = false;
        StopCoroutine("UpdateTimer");
        StartCoroutine("UpdateTimer");
    }

    /// <summary>
    /// 종료시간을 설정시 남은시간 계산해서 TimeChecker 설정 해줌
    /// </summary>
    /// <param name="remainTicks">종료시간(100나노초 단위)</param>
    /// <param name="deleTimeEndFunc">OnTimeEnd</param>
    /// <param name="onTimerUpdate"></param>
    public void SetTimeCheckerByStartTime(long remainTicks, Action deleTimeEndFunc, Action onTimerUpdate = null)
    {
        // The argument is an absolute end tick. Subtracting now gives the remaining duration,
        // clamped to 0 so that an end time already past finishes on the first pass.
        _remainTicks = remainTicks - DateTime.Now.Ticks;
        if (_remainTicks < 0)
            _remainTicks = 0;

        _deleTimeEndFunc = deleTimeEndFunc;
        _deleTimeUpdateFunc = onTimerUpdate;

        _startTicks = DateTime.Now.Ticks;

        _isEnd = false;
        StopCoroutine("UpdateTimer");
        StartCoroutine("UpdateTimer");
    }

    /// <summary>
    /// 종료시간, 종료시간을 설정시
    /// </summary>
    /// <param name="startTime">시작 시간(100나노초단위)</param>
    /// <param name="endTime">종료 시간(100나노초단위)</param>
    /// <param name="deleTimeEndFunc">OnTimeEnd</param>
    /// <param name="onTimerUpdate"></param>
    public void SetTimeChecker( long startTime, long endTime, Action deleTimeEndFunc, Action onTimerUpdate = null)
    {
        // Only the difference is used, and it is counted from the moment of this call.
        SetTimeChecker(endTime - startTime, deleTimeEndFunc, onTimerUpdate);
    }


    public void OnEnable()
    {
        if (gameObject.activeSelf)
        {
            StopCoroutine("UpdateTimer");
            StartCoroutine("UpdateTimer");
        }
    }

    IEnumerator UpdateTimer()
    {
        while (true)
        {
            if (_isEnd)
                break;

            // Remaining ticks are the stored duration minus the ticks since _startTicks. Example:
            // 50,000,000 ticks (5 s) set 2 s ago leaves 30,000,000.
            long passTime = _remainTicks - (DateTime.Now.Ticks - _startTicks);

            if (passTime <= 0)
            {
                _isEnd = true;
                passTime = 0;
            }


            _timeSpan = new TimeSpan(passTime);

            if (_deleTimeUpdateFunc != null)
                _deleTimeUpdateFunc();

            // The end callback fires in the same pass that sets _isEnd, and the next pass, after
            // the delay, breaks out.
            if (_isEnd && _deleTimeEndFunc != null)
                _deleTimeEndFunc();

            yield return _delay;

        }
    }

    public override string ToString()
    {
        string str = string.Format("{0:D2}", _timeSpan.Milliseconds);
        if (str.Length == 3) {
            str = str.Remove(2);
        }
        // Hours is the TimeSpan hours component, so whole days are not shown.
        return string.Format("{0:D2}:{1:D2}:{2:D2}:", _timeSpan.Hours,_timeSpan.Minutes, _timeSpan.Seconds) + str;
    }

    public string ToStringHourMinSec() {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", _timeSpan.Hours, _timeSpan.Minutes, _timeSpan.Seconds);
    }
}
