using UnityEngine;

/// <summary>
/// Escort-mode message on the battle HUD (the escorted unit is hit, or has died).
/// </summary>
public class UIPopPveEscortPopupMsg : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
