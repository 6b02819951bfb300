/*
 * Animates a label's number from the last finished value to a new one, then plays a short scale
 * bounce. StartCounter sets the range and restarts the tween. OnUpdate, driven by the tweener
 * base, blends _from and _to and writes the result through _Value, which rounds and formats the
 * label text.
 */
using UnityEngine;

public class UITweenFloatScore : UITweener
{
    public UILabel uiText;

    public float _from;
    public float _to;

    public float _floatPosition = 100f;
    public string _expressValue = "{0:N1}";

    public float _Value
    {
        get
        {
            if (uiText != null)
            {
                return float.Parse(uiText.text);
            }
            else
                return 0f;
        }
        set
        {
            if (uiText != null)
            {
                uiText.text = string.Format(_expressValue, BLUtils.GetRound(value, _floatPosition));
            }
        }
    }

    private float _oldValue = 0;

    public void Init()
    {
        _from = 0;
        _to = 0;
        _Value = 0;
        _oldValue = 0;
    }

    public void StartCounter(float count)
    {
        // A request equal to the last finished value is ignored. A new request during a tween
        // restarts from _oldValue, not from the number currently on screen.
        if (_oldValue != count)
        {
            ResetToBeginning();
            this.enabled = true;
            _from = _oldValue;
            _to = count;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        _Value = _from * (1f - factor) + _to * factor;

        if (isFinished)
        {
            // Reads back the rounded value shown on the label, so the next count starts from what
            // was displayed.
            _oldValue = _Value;
            SetEndScaleTween();
        }
    }

    /// <summary>
    /// Scale complete effect
    /// </summary>
    private void SetEndScaleTween()
    {
        float duration = 0.05f;
        // Scales up to 1.2 over 0.05 s. Replacing onFinished drops any earlier callbacks, and the
        // added callback scales back to 1 after a further 0.05 s delay.
        TweenScale tweenScale = TweenScale.Begin(this.gameObject, duration, new Vector3(1.2f, 1.2f, 1.0f));
        tweenScale.onFinished = new System.Collections.Generic.List<EventDelegate>();
        tweenScale.SetOnFinished(() =>
        {
            TweenScale tween = TweenScale.Begin(this.gameObject, duration, new Vector3(1f, 1f, 1f));
            tween.delay = duration;
        });
    }
}
