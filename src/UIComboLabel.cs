using UnityEngine;

/// <summary>
/// A combo buff label on the battle HUD: the buff's value and which buff it shows, with
/// animator states for appearing, changing buff and hiding.
/// </summary>
public class UIComboLabel : MonoBehaviour
{
    public UILabel _valueLabel;
    public Animator _animator;

    int _buffIdx;

    public void SetComboBuffValue(int value)
    {
        _valueLabel.text = string.Format("+{0}", value);
    }

    public int GetBuffIdx()
    {
        return _buffIdx;
    }

    public void SetBuffIdx(int buffIdx)
    {
        _buffIdx = buffIdx;
    }

    public bool isActive()
    {
        return gameObject.activeSelf;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void PlayAwakeAnimation()
    {
        _animator.Play("awake");
    }

    public void PlayAddAnimation()
    {
        _animator.Play("add");
    }

    public void PlayHideAnimation()
    {
        _animator.Play("hide");
    }
}
