/*
 * Provides two popup bases. The first is for event views hosted inside a small event popup and
 * closes through that parent. The second is for standalone event popups; it turns guild lobby
 * movement off on Create and back on, together with the chat buttons, on close.
 */
using UIDataModel;
using UnityEngine;

public abstract class UI_Pop_Event_Base : UIBaseModel
{
    protected UI_Pop_EventSmall _parentEventSmall = null;

    public virtual void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
    {
        _parentEventSmall = parentSmall;
    }

    public void Close()
    {
        // Unity's object check also treats a destroyed parent as absent.
        if (_parentEventSmall)
            _parentEventSmall.OnClickClose();
    }

    public override void RefreshUI()
    {
    }
}

public abstract class UI_Pop_Event_Base_Single : UIBaseModel
{
    public abstract void Setup();

    public override void Create()
    {
        base.Create();
        UIManager._Instance.SetGuildLobbyMove(false);
    }

    public void OnClickClose()
    {
        UIManager._Instance.SetGuildLobbyMove(true);
        ClearBtnPopUpBackReplace();
        BtnPopUpBack();
        UIManager._Instance.SetChatBtnAllOpenStyleActive(true);
    }

    public virtual void UpdateGrid()
    {

    }
}
