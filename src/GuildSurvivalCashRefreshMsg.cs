/*
 * A cash confirmation message that shows a "(current/max)" count and a comma-formatted cash cost.
 * It runs the given callback only when OK is pressed. Setup registers Close as the back-key
 * handler, and Close unregisters it before destroying the object.
 */
using System;
using UnityEngine;

public class GuildSurvivalCashRefreshMsg : MonoBehaviour
{
    public UILabel _msg;
    public UILabel _cashValue;
    Action _okClickCallBack = null;

    public void Setup(Action okClickCallBack, int currentCount, int maxCount, int cashValue)
    {
        _okClickCallBack = okClickCallBack;

        var desc = string.Format("({0}/{1})", currentCount.ToString(), maxCount.ToString());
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
        // The callback runs before Close destroys this object.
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
