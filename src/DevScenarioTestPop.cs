/*
 * A popup with four empty button handlers; its close button runs the callback set through
 * SetCallBack, if there is one, and then destroys the popup.
 */
using System;
using UnityEngine;

public class DevScenarioTestPop : MonoBehaviour
{
    public Action _onCallBack;

    public void SetCallBack(Action func)
    {
        _onCallBack = func;
    }

    public void Btn1()
    {
        
    }

    public void Btn2()
    {

    }

    public void Btn3()
    {
        
    }

    public void Btn4()
    {
       
    }

    public void BtnClose()
    {
        if (_onCallBack != null)
        {
            _onCallBack();
        }

        GameObject.Destroy(gameObject);
    }
}
