/*
 * Shows one buff icon: Set stores the index, activates the object and fills the sprite and count
 * label, while Init clears the index and hides the object.
 */
using UnityEngine;

public class BuffIconModel : MonoBehaviour
{
    public UISprite _sprite;
    public UILabel _label;

    [HideInInspector]
    public int _buffIdx = 0;

    public void Init()
    {
        _buffIdx = 0;
        gameObject.SetActive(false);
    }

    public void Set(int buffIdx, string iconName, int count)
    {
        _buffIdx = buffIdx;
        gameObject.SetActive(true);
        BLUtils.NGUISpriteChange(_sprite, iconName, false);
        BLUtils.SetLabelText(_label, string.Format("{0}", count));

        // A count of zero hides the label, so only the icon shows.
        BLUtils.SetGameObjectActive(_label.gameObject, count == 0 ? false : true);
    }
    
}
