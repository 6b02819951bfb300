using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tween the fill amount of a sprite toward the value of a slider.
/// </summary>
public class UITweenSlider : UITweener
{
    public UIBasicSprite mSprite;
    public System.Action _OnFinshTween;


    /// <summary>
    /// Bar progress
    /// </summary>
    public UISlider mBar;

    /// <summary>
    /// Previous value
    /// </summary>
    float from;

    /// <summary>
    /// Current value
    /// </summary>
    float to;

    /// <summary>
    /// Value
    /// </summary>
    float value;

    /// <summary>
    /// Value que
    /// </summary>
    Queue<float> _dataQueue = new Queue<float>();

    /// <summary>
    /// Is tweening finish
    /// </summary>
    bool isFinish = true;

    //! Prev_Value
    protected override void Start()
    {
        // The gauge starts full, so the first tween drains from 1.0.
        from = 1.0f;
        to = 1.0f;

        base.Start();
    }

    /// <summary>
    /// Parameter initialization
    /// </summary>
    public void Reset()
    {
        // Each step starts from where the bar currently shows, chaining the queued targets one
        // after another.
        from = value;

        if (true == (_dataQueue.Count > 0))
        {
            to = _dataQueue.Dequeue();
            ResetToBeginning();
            this.enabled = true;
        }
        else
        {
            to = value;
        }
    }

    /// <summary>
    /// add value
    /// </summary>
    /// <param name="addValue"></param>
    private void AddValue(float addValue)
    {
        // Values are queued, so quick successive changes play one after another instead of
        // jumping.
        _dataQueue.Enqueue(addValue);

        // isFinish starts true and only ever becomes true in OnUpdate, so every call restarts from
        // the queue.
        if (isFinish)
        {
            Reset();
        }
    }

    /// <summary>
    /// Update tween
    /// </summary>
    /// <param name="factor"></param>
    /// <param name="isFinished"></param>
    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
        mSprite.fillAmount = value;
        if (isFinished)
        {
            if(_OnFinshTween != null)
            {
                _OnFinshTween();
            }
            isFinish = isFinished;
            Reset();
        }
    }

    /// <summary>
    /// Begin tween
    /// </summary>
    /// <param name="go"></param>
    /// <param name="duration"></param>
    /// <returns></returns>
    static public UITweenSlider Begin(GameObject go, float duration)
    {
        UITweenSlider comp = UITweener.Begin<UITweenSlider>(go, duration);

        // With zero or negative duration the tween jumps straight to its end and stays disabled.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }

        return comp;
    }

    /// <summary>
    /// Begin tween slider
    /// </summary>
    public void BeginSliderTween()
    {
        if (mSprite == null || mBar == null)
            return;

        AddValue(mBar.value);
    }
}
