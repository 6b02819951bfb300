/*
 * Shared base for the lobby alarm speech bubbles. Subclasses choose the text and the click action,
 * and the base fits the click collider to the label and shows or hides it.
 */
using UnityEngine;

public abstract class UI_AlarmEvent_Base : MonoBehaviour
{
    public UILabel _label;
    public UISprite _sprBubble;
    public BoxCollider _collBubble;

    abstract protected void SetText();
    abstract public void OnClick();

    protected void ResizeColliderSize()
    {
        // The width follows the label and the height follows the bubble sprite, centered on the
        // label's x position.
        _collBubble.size = new Vector2(_label.width, _sprBubble.localSize.y);
        _collBubble.center = new Vector2(_label.transform.localPosition.x, 0f);
    }

    protected void ShowBubble() { _collBubble.gameObject.SetActive(true); }
    protected void HideBubble() { _collBubble.gameObject.SetActive(false); }
}
