/*
 * Tower health bar with three foreground sprites. UpdateHpBar hides all three, then shows the blue
 * or red sprite for those teams and the normal sprite for any other team. It makes that sprite the
 * slider's foreground and then sets the value.
 */
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class TowerHpBar : MonoBehaviour
{
    public UISlider _hpSlider;

    public UISprite _normalHpBar;
    public UISprite _blueHpBar;
    public UISprite _redHpBar;

    public void UpdateHpBar(float value, E_Team.Enum team)
    {
        _normalHpBar.gameObject.SetActive(false);
        _blueHpBar.gameObject.SetActive(false);
        _redHpBar.gameObject.SetActive(false);

        if (team == E_Team.Enum.Blue)
        {
            _blueHpBar.gameObject.SetActive(true);
            _hpSlider.foregroundWidget = _blueHpBar;
        }
        else if (team == E_Team.Enum.Red)
        {
            _redHpBar.gameObject.SetActive(true);
            _hpSlider.foregroundWidget = _redHpBar;
        }
        else
        {
            _normalHpBar.gameObject.SetActive(true);
            _hpSlider.foregroundWidget = _normalHpBar;
        }

        _hpSlider.value = value;
    }
}
