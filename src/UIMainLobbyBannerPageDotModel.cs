/*
 * Page indicator dot whose focus marker is shown only when the focused sequence number equals its
 * own.
 */
using UnityEngine;
using Network;
using PacketModel;


public class UIMainLobbyBannerPageDotModel : MonoBehaviour
{
    public GameObject _focus;
    private int _seq;

    public void Set(int seq, bool isFocusing)
    {
        _seq = seq;
        _focus.SetActive(isFocusing);
    }

    public void OnFocus(int seq)
    {
        _focus.SetActive(_seq == seq);
    }
}
