/*
 * Popup that shows a chosen box item and owned count, runs the caller's callback on confirm, then
 * closes.
 */
using System;
using UnityEngine;
using UIDataModel;

public class UIPopChoiceBoxUse : UIBaseModel
{
    #region Variable
    public UIItemListObject _item;
    public UILabel _haveLabel;

    private Action _okCallBack;
    #endregion

    #region System Function
    public void Setup(int itemIdx, int haveCount, Action okCallBack)
    {
        _item.SetCommonInfo(itemIdx, haveCount, true);
        // The callback runs only through OnClickGetItem; cancelling closes without it.
        _okCallBack = okCallBack;
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnPopUpBack);
    }
    #endregion

    #region Button
    public void OnClickGetItem()
    {
        if (_okCallBack != null)
        {
            _okCallBack();
        }
        BtnPopUpBack();
    }

    public void OnClickCancel()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickCancel);
        BtnPopUpBack();
    }
    #endregion

}
