/*
 * Displays the countdown's remaining time on a label, formatted by BLUtils.SecMinSecToString.
 */
using System;
using UnityEngine;

// 30:00
public class DiscountTimerMinSec : TimeCountDownBase
{
    public UILabel _counter;
    
    protected override void SetLabel(TimeSpan current)
    {
        // The cast drops fractional seconds, so 59.9 seconds left is formatted as 59.
        _counter.text = String.Format("{0}", BLUtils.SecMinSecToString((int)current.TotalSeconds));
    }
}
