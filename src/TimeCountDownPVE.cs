/*
 * Countdown that shows minutes and seconds in two labels and does not start while the intro
 * tutorial check is true.
 */
using System;

public class TimeCountDownPVE : TimeCountDownBase {
    public UILabel _timeMinLabel;
    public UILabel _timeSecLabel;

    public override void StartTimer(Action onCounterZero = null) {
        if (SingletonMono<TutorialManager>.Instance.IsIntroTutorial()) {
            return;
        }
        base.StartTimer(onCounterZero);
    }

    protected override void SetLabel(TimeSpan span) {
        // Minutes is the 0 to 59 component, so 75 minutes shows as 15.
        _timeMinLabel.text = string.Format("{0:D2}", span.Minutes);
        _timeSecLabel.text = string.Format("{0:D2}", span.Seconds);
    }
}
