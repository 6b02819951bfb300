/*
 * Works like the refresh message, but the count line starts with a localized remaining-battle
 * text: currentCount 2 and maxCount 5 give that text followed by "(2/5)". Setup registers Close as
 * the back-key handler, Close unregisters it and destroys the object, and OK runs the callback
 * first if one was given.
 */
using System;
using UnityEngine;

public class GuildSurvivalCashTryMsg : MonoBehaviour
{
    public UILabel _msg;
    public UILabel _cashValue;
    Action _okClickCallBack = null;

    public void Setup(Action okClickCallBack, int currentCount, int maxCount, int cashValue)
    {
        _okClickCallBack = okClickCallBack;

        var desc = string.Format("{0} ({1}/{2})", DataString.GetUIString("PVP_Left_Battle_Count"), currentCount.ToString(), maxCount.ToString());
        BLUtils.SetLabelText(_msg, desc);
        BLUtils.SetLabelText(_cashValue, BLUtils.SetCommaString(cashValue));
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Close);
    }

    public void Close()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Close);
        Destroy(gameObject);
    }

    #region userAction
    public void OnClickOk()
    {
        if (_okClickCallBack != null)
            _okClickCallBack();

        Close();
    }

    public void OnClickCancel()
    {
        Close();
    }
    #endregion
}
