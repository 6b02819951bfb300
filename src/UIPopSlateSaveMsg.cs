/*
 * Yes/no dialog that reports the choice through a bool callback and closes itself. While it is
 * open, it is registered with the Android back-key manager.
 */
using System;
using UnityEngine;

public class UIPopSlateSaveMsg : MonoBehaviour
{
    Action<bool> _resultCallBack;

    public void Setup(Action<bool> resultCallBack)
    {
        _resultCallBack = resultCallBack;
        // The back key closes the dialog without calling the callback.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickClose);
    }

    void Exit()
    {
        // The back-key handler is removed before the object is destroyed, so the manager does not
        // keep a handler for a popup that no longer exists.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickClose);
        Destroy(gameObject);
    }

    public void OnClickCancel()
    {
        if (_resultCallBack != null) _resultCallBack(false);
        Exit();
    }

    public void OnClickOk()
    {
        if (_resultCallBack != null) _resultCallBack(true);
        Exit();
    }

    public void OnClickClose()
    {
        Exit();
    }
}
