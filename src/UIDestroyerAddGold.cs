/*
 * Floating gold label that stays hidden until Play shows it and restarts its fade and move tweens
 * from the start; when the position tween finishes, EndTween hides it again.
 */
using UnityEngine;

public class UIDestroyerAddGold : MonoBehaviour
{
    public TweenAlpha _tweenAlpha;
    public TweenPosition _tweenPos;
    public UILabel _label;

    private void Awake()
    {
        // The finish hook is registered before hiding, so it is in place for every later Play.
        _tweenPos.SetOnFinished(EndTween);
        
        Hide();
    }

    public void SetLabel(string str)
    {
        _label.text = str;
    }
    
    public void Show()
    {
        this.gameObject.SetActive(true);
    }
    
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void Play()
    {
        Show();
        
        _tweenAlpha.ResetToBeginning();
        _tweenAlpha.PlayForward();
        
        _tweenPos.ResetToBeginning();
        _tweenPos.PlayForward();
    }

    private void EndTween()
    {
        Hide();;
    }
}
