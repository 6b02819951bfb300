/*
 * Wraps a UILabel with show, hide, text and gradient access. _isActive follows only the calls to
 * Show and Hide, so it can differ from the GameObject's state if that is toggled elsewhere.
 */
using UnityEngine;

public class SimpleLabel : MonoBehaviour
{
    private bool _isActive;
    public UILabel _label;

    public void SetLabel(string label)
    {
        _label.text = label;
    }

    public void Show()
    {
        _isActive = true;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        _isActive = false;
        gameObject.SetActive(false);
    }

    public bool IsActive()
    {
        return _isActive;
    }

    public void SetColorGradientTop(Color color)
    {
        _label.gradientTop = color;
    }

    public Color GetColorGradientTop()
    {
        return _label.gradientTop;
    }
}
