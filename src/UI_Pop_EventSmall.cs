/*
 * Event popup container that stops guild lobby movement while open and, on close, restores it and
 * the chat buttons before going back.
 */
using UnityEngine;

public class UI_Pop_EventSmall : UIBaseModel
{
    public UIBaseGrid _baseGrid;
    public Transform _anchor;

    public override void Create()
    {
        base.Create();
        UIManager._Instance.SetGuildLobbyMove(false);
    }

    public void OnClickClose()
    {
        UIManager._Instance.SetGuildLobbyMove(true);
        UIManager._Instance.SetChatBtnAllOpenStyleActive(true);
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
    }
}
