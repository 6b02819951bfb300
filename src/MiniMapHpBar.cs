/*
 * Minimap health bar that uses one sprite per team as the slider's foreground. Setup hides every
 * team sprite, then shows the one indexed by the team value and makes it the foreground.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class MiniMapHpBar : MonoBehaviour
{
    public UISlider _hpBar;
    public UISprite[] _hpBarTeamColor;

    public void Setup(E_Team.Enum teamColor)
    {
        ClearTeamColor();

        // The team enum value is used directly as an array index, so the sprite array order must
        // follow the enum order.
        _hpBarTeamColor[(int) teamColor].gameObject.SetActive(true);
        _hpBar.foregroundWidget = _hpBarTeamColor[(int) teamColor];
    }

    public void ClearTeamColor()
    {
        foreach (var color in _hpBarTeamColor)
        {
            color.gameObject.SetActive(false);
        }
    }

    public void SetHpSlider(float currentHp)
    {
        _hpBar.value = currentHp;
    }

    public void SetActive(bool isAvtive)
    {
        gameObject.SetActive(isAvtive);
    }
}
