/*
 * Tweens a UISlider found on the same GameObject between two values. Every Set overload funnels
 * into the five-argument Set. That method jumps the slider to the start value, stores the range,
 * keeps or replaces the duration, sets or clears the finish callback, and plays the tween forward
 * from the beginning.
 */
using UnityEngine;
using System;

public class UITweenSliderGague : UITweener
{
    public float from;
    public float to;

    private UISlider _slider;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        SetSliderValue(from * (1f - factor) + to * factor);
    }

    static public UITweenSliderGague Begin(GameObject go, float duration)
    {
        UITweenSliderGague comp = UITweener.Begin<UITweenSliderGague>(go, duration);

        if (duration <= 0f)
        {
            // A non-positive duration applies the end state at once and disables the component.
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }

    /// <summary>
    /// Set
    /// </summary>
    /// <param name="to"></param>
    public void Set(float to)
    {
        // Uses the stored from field as the start, which holds the start value of the previous
        // Set.
        Set(from, to, null);
    }

    public void Set(float from, float to)
    {
        Set(from, to, null);
    }

    public void Set(float to, Action<int> onFinsh, int group = 0)
    {
        // Passes a duration of 0, which keeps the duration that is already set.
        Set(from, to, onFinsh, 0, group);
    }

    public void Set(float from, float to, Action<int> onFinsh, int group = 0)
    {
        Set(from, to, onFinsh, 0, group);
    }


    public void SetSliderValue(float value)
    {
        if(_slider == null)
        {
            // The slider is looked up on first use and then cached.
            _slider = this.gameObject.GetComponent<UISlider>();
        }

        _slider.value = value;
    }

    public float GetSliderValue()
    {
        if (_slider == null)
        {
            _slider = this.gameObject.GetComponent<UISlider>();
        }

        return _slider.value;
    }

    /// <summary>
    /// Clears OnFinished Delegate
    /// </summary>
    public void Set(float fromValue, float toValue, System.Action<int> onFinsh, float durationValue, int group = 0)
    {
        SetSliderValue(fromValue);

        from = fromValue;
        to = toValue;

        if (durationValue > 0)
            this.duration = durationValue;

        if (onFinsh != null)
        {   //add
            // SetOnFinished replaces any earlier callbacks. The group value is passed back so that
            // a single handler can tell tweens apart.
            SetOnFinished(() => { onFinsh(group); });
        }
        else
        {   //clear
            ClearCallback();
        }

        this.ResetToBeginning();
        PlayForward();
    }

    public void ClearCallback()
    {
        ClearOnFinished();
    }
}
