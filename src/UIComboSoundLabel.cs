using UnityEngine;

/// <summary>
/// The combo step's title image on the battle HUD.
/// </summary>
public class UIComboSoundLabel : MonoBehaviour
{
    public UISprite _sprite;

    public void SetSprite(string spriteName)
    {
        _sprite.spriteName = spriteName;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
