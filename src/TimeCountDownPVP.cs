/*
 * Wall-clock countdown that turns a playable duration in ticks into an absolute end time and
 * refreshes the minute and second labels every 0.1 s. EndTimeUpdate re-anchors the end to now, and
 * IsTimeOver reports when the clamped remainder reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeCountDownPVP : MonoBehaviour {
    DateTime _endTime;
    long _playAbleTick;
    public UILabel _timeMin;
    public UILabel _timeSec;



    public void SetLabel(TimeSpan span) {
        _timeMin.text = string.Format("{0:D2}", span.Minutes);
        _timeSec.text = string.Format("{0:D2}", span.Seconds);
    }


    public void Setup(float remainTime) {
        
        _playAbleTick = BLUtils.GetLongTime(remainTime);
        EndTimeUpdate();
        SetLabel(new TimeSpan((long)remainTime));
    }

    public void UpdatePlayAbleTime(float remainTime) {
        // 10,000 ticks are one millisecond, so remainTime is read as milliseconds: 30,000 gives
        // 300,000,000 ticks, which is 30 s.
        _playAbleTick = (long)((10000) *remainTime ) ;
        EndTimeUpdate();
    }
    
    IEnumerator UpdateTimer() {

        WaitForSeconds delay = new WaitForSeconds(0.1f);

        while (true) {
            yield return delay;

            TimeSpan passTime = CalcPassTime();

            if (passTime.TotalSeconds <= 0) {
                SetLabel(new TimeSpan(0));
                yield return null;
            }

            SetLabel(passTime);

        }


    }

    /// <summary>
    /// 현재 남은 시간 확인 : 갱신시간 정확도가 떨어지니, 남은 시간이 0초 일때가 지나야만 정확하게 플레이어블 됨
    /// </summary>
    public TimeSpan CalcPassTime() {
        // A negative remainder after the end time is clamped to zero, which is the value
        // IsTimeOver tests for.
        long tick = _endTime.Ticks - DateTime.Now.Ticks;

        if (tick < 0) {
            return new TimeSpan(0);
        }
        else {
            return new TimeSpan(tick);
        }

    }
    public void StartTimer() {
        EndTimeUpdate();
        StartCoroutine(UpdateTimer());
    }

    public void EndTimeUpdate() {
        _endTime = new DateTime(DateTime.Now.Ticks + _playAbleTick);
    }

    public bool IsTimeOver() {
        return ( this.CalcPassTime().TotalSeconds == 0 );
    }
}
