/*
 * Displays the countdown's remaining time on a label as a plain number of whole seconds.
 */
using System;
using UnityEngine;

// 30
public class DiscountTimerNormal : TimeCountDownBase
{
    public UILabel _counter;
    
    protected override void SetLabel(TimeSpan current)
    {
        // This uses TotalSeconds rather than Seconds, so 90 seconds left shows 90, not 30.
        _counter.text = String.Format("{0}",((int)current.TotalSeconds));
    }
}
