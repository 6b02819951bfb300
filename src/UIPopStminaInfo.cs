/*
 * Shows stamina info: purchase count, time until the next stamina point, time until full, and the
 * recovery interval. SetActivePop starts two countdown timers from the last stamina update time,
 * and Update redraws the label every frame while active. When the single-point timer runs out, a
 * point is added to the top menu's stamina and the timer restarts while stamina is still below
 * maximum.
 */
using System;
using DataForm;
using DataTable;
using UnityEngine;


public class UIPopStminaInfo : MonoBehaviour
{
    public UILabel _label_info;

    public TimeChecker _timeOnce;
    public TimeChecker _timeAll;

    int _buyStminaCount;

    /// <summary>
    /// Local-time ticks of the last stamina gain; the server timestamp sets it, and it is reset to
    /// now whenever a point is added here.
    /// </summary>
    long _lastStminaTicks;

    public void SetActivePop(bool isActive)
    {
        this.gameObject.SetActive(isActive);

        if(isActive)
        {
            UpdateLabel();
            SetTimer();
        }
    }

    private void UpdateLabel()
    {
        _label_info.text = $"{GetBuyCount()}\n{GetOneRecoveryRemainTime()}\n{GetAllRecoveryRemainTime()}\n{GetRecoveryTime()}";
    }

    void SetTimer() {
        _lastStminaTicks = BLUtils.UnixTimeStampToLocalDateTimeForDB(QueryData._HeroInfo._MemberInfo.LastUpdateStaminaTS).Ticks;

        _timeOnce.SetTimeChecker(CalcGetRemainOnceTicks(), () =>
        {
            UpdateStminaInfo();
        });

        _timeAll.SetTimeChecker(CalcGetRemainAllTicks(), () =>
        {

        });
    }

    void UpdateStminaInfo() {

        // A point is added only while below maximum; the second check restarts the timer only if
        // there is still room for another point.
        if (UIManager._Instance._TopMenu.IsLessMaxStmina()) {

            _lastStminaTicks = System.DateTime.Now.Ticks;
            UIManager._Instance._TopMenu._Stamina += 1;
        }

        if (UIManager._Instance._TopMenu.IsLessMaxStmina()) {
            _timeOnce.SetTimeChecker(CalcGetRemainOnceTicks(), () => {
                UpdateStminaInfo();
            });
        }
    }

    long CalcGetRemainOnceTicks() {

        if (UIManager._Instance._TopMenu.IsLessMaxStmina()) {

            // The recovery interval is read as seconds and converted to ticks at 10,000,000 per
            // second. E.g. 300 s and 420 s since the last gain give 120 s into the interval and
            // 180 s remaining; at maximum stamina it returns 0.
            var oneTicks = (long)(GameData.GetBalanceTableValueByFloat(DataForm.Balance.Stamina_Recovery_Time) * 10000000);

            var currentTicks = ((System.DateTime.Now.Ticks - _lastStminaTicks) % oneTicks);

            return oneTicks - currentTicks;
        }

        return 0;
    }

    long CalcGetRemainAllTicks() {
        var oneTicks = (long)(GameData.GetBalanceTableValueByFloat(DataForm.Balance.Stamina_Recovery_Time) * 10000000);

        var currentTicks = ((System.DateTime.Now.Ticks - _lastStminaTicks) % oneTicks);
        // Whole intervals for every missing point minus the time already spent in the current one,
        // e.g. 3 missing at 300 s with 120 s elapsed gives 780 s; negative results are clamped to
        // 0.
        var remain = (UIManager._Instance._TopMenu.GetFullStminaLessCount() * oneTicks);

        var time = (remain - currentTicks);

        return time >= 0 ? time : 0;
    }

    string GetBuyCount()
    {
        return DataString.GetUIString("stmina_buy_count", "<>BUY_COUNT<>", _buyStminaCount.ToString());
    }

    string GetOneRecoveryRemainTime()
    {
        var timeStr = string.Format("{0:D2}:{1:D2}", _timeOnce._TimeSpan.Minutes, _timeOnce._TimeSpan.Seconds);
        return DataString.GetUIString("stmina_one_recovery_remain_time", "<>TIME<>", timeStr);
    }

    string GetAllRecoveryRemainTime()
    {
        // TotalMinutes is used so waits over an hour show as e.g. 75:00 instead of wrapping at 60
        // minutes.
        var timeStr = string.Format("{0:D2}:{1:D2}", (int)_timeAll._TimeSpan.TotalMinutes, _timeAll._TimeSpan.Seconds);
        return DataString.GetUIString("stmina_all_recovery_remain_time", "<>TIME<>", timeStr);
    }

    string GetRecoveryTime()
    {
        // The interval in seconds is divided by 60, so the label shows minutes, e.g. 300 gives 5.
        int timeToSec = GameData.GetBalanceTableValueByInt(DataForm.Balance.Stamina_Recovery_Time) / 60;
        return DataString.GetUIString("stmina_recover_time", "<>TIME<>", timeToSec.ToString());
    }

    void Update()
    {
        if(gameObject.activeSelf)
            UpdateLabel();
    }
}
