/*
 * Game-time countdown driven by Time.time. Setup stores the total and shows it, and StartTimer
 * records the start and runs UpdateTime. While running, UpdateTime recomputes elapsed time every
 * 0.1 s, passes the remainder to the virtual SetLabel and fires the zero callback. Pause and
 * resume shift the start time, so paused time is not counted.
 */
using System;
using System.Collections;

using UnityEngine;

public class TimeCountDownBase : MonoBehaviour {
    const float _updateInterval = 0.1f;

    float _startTime;
    float _elapsedTime;
    float _pauseTime;
    float _totalTime;
    Action _onCounterZero;

    public bool _IsRun {
        get; private set;
    }

    protected virtual void SetLabel(TimeSpan time) {

    }

    public void Setup(float totalTime) {
        _startTime = 0f;
        _elapsedTime = 0f;
        _pauseTime = 0f;

        _totalTime = totalTime;
        SetLabel(TimeSpan.FromSeconds(_totalTime));
    }

    bool CheckFinsh() {
        // The callback runs once and is then cleared; with no callback the loop never ends and
        // keeps showing zero.
        if (CalcRemainTime() <= 0 && _onCounterZero != null) {
            _onCounterZero();
            _onCounterZero = null;
            return true;
        }
        return false;
    }

    public virtual void StartTimer(Action onCounterZero = null) {
        _onCounterZero = onCounterZero;

        _IsRun = true;
        _startTime = Time.time;
        _elapsedTime = 0f;
        _pauseTime = 0f;

        StartTimeCoroutine();
    }

    //일시 정지
    public void PauseTime() {
        _IsRun = false;
        _pauseTime = Time.time;
    }

    //재생
    public void ResumeTime() {
        _IsRun = true;
        if (_pauseTime > 0) {
            // Example: started at 10 s, paused at 15 s and resumed at 20 s, the start moves to 15,
            // so elapsed is 5 s at resume.
            _startTime += (Time.time - _pauseTime);
            _pauseTime = 0;
        }
    }

    public void EndTime() {
        // When this tutorial check is true the timer keeps running.
        if (SingletonMono<TutorialManager>.Instance.CheckTutorial(eBattleModeType.Story_Normal, GameData._currentStageIdx)) {
            return;
        }

        _IsRun = false;
        StopTimeCoroutine();

    }


    IEnumerator UpdateTime() {
        WaitForSeconds delay = new WaitForSeconds(_updateInterval);
        while (true) {
            if (_IsRun) {

                _elapsedTime = Math.Max(0f, Time.time - _startTime);

                SetLabel(GetRemainTime());

                if (CheckFinsh()) {
                    break;
                }
            }
            yield return delay;
        }
    }

    public TimeSpan GetElapsedTime() {
        return TimeSpan.FromSeconds(_elapsedTime);
    }

    float CalcRemainTime() {
        return Math.Max(0, _totalTime - _elapsedTime);
    }

    public TimeSpan GetRemainTime() {
        return TimeSpan.FromSeconds(CalcRemainTime());
    }

    public void AddTime(float time) {
        _totalTime += time;
        SetLabel(TimeSpan.FromSeconds(CalcRemainTime() + time));
    }

    public void StartTimeCoroutine() {
        StartCoroutine("UpdateTime");
    }

    public void StopTimeCoroutine() {
        StopCoroutine("UpdateTime");
    }

    public void ResumeTime_Coroutine() {
        StartCoroutine("IEnum_ResumeTime");
    }

    /// <summary>
    /// Unity cannot start a coroutine on an inactive object, so this waits until the object is
    /// active before restarting UpdateTime and resuming.
    /// </summary>
    IEnumerator IEnum_ResumeTime() {
        yield return new WaitUntil(() => {
            return gameObject.activeSelf;
        });
        yield return new WaitUntil(() => {
            return gameObject.activeInHierarchy;
        });

        StartCoroutine("UpdateTime");
        ResumeTime();
    }
}
