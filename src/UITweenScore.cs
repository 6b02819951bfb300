/*
 * Counts a label's integer value toward a target with a tween, then plays a short scale bounce.
 * While no count is running, StartCounter starts one from the last finished value; during a count,
 * it only moves the end point. OnUpdate writes the blended value through _Value. On completion it
 * snaps to _to exactly, records that value and clears _isCounting.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class UITweenScore : UITweener
{
    public UILabel uiText;

    public long _from;
    public long _to;
    public bool _IsComma;

    public string _tag;

    public long _Value
    {
        get
        {
            if (uiText != null)
            {
                //! Remove a text other than a number
                string number = System.Text.RegularExpressions.Regex.Replace(uiText.text, @"\D", string.Empty);
                // Parses only the digits left after the tag text and comma separators are
                // stripped; for example, "x1,250" reads as 1250.
                return long.Parse(number);
            }
            else
                return 0;
        }
        set
        {
            if (uiText != null)
            {
                // A non-empty tag also gets comma formatting even when _IsComma is off. With
                // neither set, the plain number is shown.
                if (_IsComma)
                {
                    uiText.text = string.Format("{0}{1}", _tag, BLUtils.SetCommaString(value));
                }
                else if (_tag != null && !string.IsNullOrEmpty(_tag))
                {
                    uiText.text = string.Format("{0}{1}", _tag, BLUtils.SetCommaString(value));
                }
                else
                {
                    uiText.text = value.ToString();
                }
            }
        }
    }

    private bool _isCounting;
    private long _oldValue;

    public void Init()
    {
        _from = 0;
        _to = 0;
        _Value = 0;
        _oldValue = 0;
        _isCounting = false;
    }

    public void StartCounter(long count)
    {
        if (!_isCounting)
        {
            ResetToBeginning();
            this.enabled = true;
            _from = _oldValue;
            _to = count;

            _isCounting = true;
        }
        else
        {
            // Retargets the running tween without restarting it, so the count keeps its progress
            // while heading for the new end value.
            _to = count;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // The blend is computed in float, so large values lose precision on intermediate frames;
        // the final frame writes _to exactly.
        _Value = System.Convert.ToInt64(_from * (1f - factor) + _to * factor);

        if (isFinished)
        {
            _Value = _to;
            _oldValue = _Value;
            SetEndScaleTween();

            _isCounting = false;
        }
    }

    /// <summary>
    /// Scale complete effect
    /// </summary>
    private void SetEndScaleTween()
    {
        float duration = 0.05f;
        TweenScale tweenScale = TweenScale.Begin(this.gameObject, duration, new Vector3(1.2f, 1.2f, 1.0f));
        tweenScale.onFinished = new System.Collections.Generic.List<EventDelegate>();
        tweenScale.SetOnFinished(() =>
        {
            TweenScale tween = TweenScale.Begin(this.gameObject, duration, new Vector3(1f, 1f, 1f));
            tween.delay = duration;
        });
    }
}
