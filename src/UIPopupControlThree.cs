/// <summary>
/// Popup with three choices. SetMsgPopThree shows Yes, No and Confirm and stores a callback that
/// takes the pressed eBtnType itself. The onExitWithCallback override passes that value on instead
/// of the base true or false, then calls Exit.
/// </summary>
public class UIPopupControlThree : UIPopupControl
{
    System.Action<eBtnType> _onClickThree;

    public void SetMsgPopThree(string contextKey, string btnYes, string btnNo, string btnConfirm, System.Action<eBtnType> onClick, bool selfDestory)
    {
        InitButtonController();

        _btnDic["Btn_Yes"].SetActive(true);
        _btnDic["Btn_No"].SetActive(true);
        _btnDic["Btn_Confirm"].SetActive(true);

        _onClickThree = onClick;
        _selfDestory = selfDestory;

        SetTitle(_baseTitle);
        SetLabels(contextKey, btnYes, btnNo, btnConfirm);
    }

    protected override void onExitWithCallback(eBtnType btnType)
    {
        if (_onClickThree != null)
        {
            _onClickThree(btnType);
        }

        Exit();
    }
}
