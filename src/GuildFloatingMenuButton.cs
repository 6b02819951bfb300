/*
 * Event button in the guild floating menu. Setup shows it, toggles its notification dot and stores
 * a click handler, which OnClickButton invokes with the button itself so callers can read
 * _eventType.
 */
using System;
using UnityEngine;

public class GuildFloatingMenuButton : MonoBehaviour
{
    public GameObject _noti;
    public eGuildLobbyEventType _eventType;
    public Action<GuildFloatingMenuButton> _onClick;

    public void Setup(bool isShowNoti, Action<GuildFloatingMenuButton> onClick)
    {
        gameObject.SetActive(true);
        _noti.SetActive(isShowNoti);
        _onClick = onClick;
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void OnClickButton()
    {
        if (_onClick != null)
        {
            _onClick(this);
        }
    }
}
