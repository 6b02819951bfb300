/*
 * A tab with enabled and disabled visuals, a notice marker and an integer index. Clicks go through
 * Click_Tab, which calls the tab-click handler, optionally gated by a check. The tab does not
 * change its own visuals on click; the handler decides that, for example UITabButton_Control.
 */
using UnityEngine;
using System;

public class UITabButton : MonoBehaviour
{
    public GameObject _enableTab;
    public GameObject _disableTab;

    public UILabel _enableTabName;
    public UILabel _disableTabName;

    public GameObject _noti;

    private Action<UITabButton> _onTabClick;
    /// <summary>
    /// When set, this decides whether a click is passed on. Returning false drops the click.
    /// </summary>
    private Func<UITabButton, bool> _onClickCheck;

    private int _uniqueIdx;

    public void Setup(Action<UITabButton> tabClick, Func<UITabButton, bool> clickCheck, bool isStartActive = false)
    {
        _onTabClick = tabClick;
        SetTapClickCheckCallBack(clickCheck);

        // Without isStartActive, a tab starts in the disabled look.
        if (isStartActive)
            EnableTab();
        else
            DisableTab();
    }

    public void SetTapClickCheckCallBack(Func<UITabButton, bool> clickCheck)
    {
        _onClickCheck = clickCheck;
    }

    public void SetUniqueIndex(int uniqueIdx)
    {
        _uniqueIdx = uniqueIdx;
    }

    public void SetTabName(string name)
    {
        BLUtils.SetLabelText(_enableTabName, name);
        BLUtils.SetLabelText(_disableTabName, name);
    }

    /// <summary>
    /// Virtual, so a derived tab can add to the enabled state.
    /// </summary>
    public virtual void EnableTab()
    {
        BLUtils.SetGameObjectActive(_enableTab, true);
        BLUtils.SetGameObjectActive(_disableTab, false);
    }

    public void DisableTab()
    {
        BLUtils.SetGameObjectActive(_enableTab, false);
        BLUtils.SetGameObjectActive(_disableTab, true);
    }

    public void Show()
    {
        BLUtils.SetGameObjectActive(gameObject, true);
    }

    public void Hide()
    {
        BLUtils.SetGameObjectActive(gameObject, false);
    }

    public bool IsShow()
    {
        // Reads the object's own active flag, which can be true while a parent is inactive.
        return gameObject.activeSelf;
    }

    public void ShowNoti()
    {
        BLUtils.SetGameObjectActive(_noti, true);
    }

    public void HideNoti()
    {
        BLUtils.SetGameObjectActive(_noti, false);
    }

    public void SetNoti(bool isNoti)
    {
        if (isNoti)
            ShowNoti();
        else
            HideNoti();
    }

    /// <summary>
    /// Nothing happens without a click handler. With a check set, the handler runs only when the
    /// check returns true; otherwise every click reaches it.
    /// </summary>
    public void Click_Tab()
    {
        if (_onTabClick != null)
        {
            if (_onClickCheck != null)
            {
                if (_onClickCheck(this) == true)
                {
                    _onTabClick(this);
                }
            }
            else
            {
                _onTabClick(this);
            }
        }
    }

    public int GetUniqueIndex()
    {
        return _uniqueIdx;
    }

}
