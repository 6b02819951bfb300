/*
 * Groups tabs so that exactly one looks enabled. Setup gives each tab TabClick as its click
 * handler, along with a shared optional check, and every tab starts disabled. A click enables the
 * chosen tab, disables the rest, then passes the tab to the change callback. ShortCutTabClick does
 * the same by list index, without the click check.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UITabButton_Control : MonoBehaviour
{
    public List<UITabButton> _tabObjs;

    Action<UITabButton> _onChange;

    public void Setup(Action<UITabButton> change, Func<UITabButton, bool> clickCheck = null)
    {
        // Tabs are set up with no start-active flag, so all of them show the disabled look until a
        // click.
        foreach (var tabObj in _tabObjs)
            tabObj.Setup(TabClick, clickCheck);
        _onChange = change;
    }

    void TabClick(UITabButton obj)
    {
        // Equals compares tabs here, and the matching tab is enabled while every other is
        // disabled.
        foreach (var tabObj in _tabObjs)
            if (tabObj.Equals(obj))
            {
                tabObj.EnableTab();
            }
            else
            {
                tabObj.DisableTab();
            }

        if (_onChange != null)
        {
            _onChange(obj);
        }
    }

    public List<UITabButton> GetTabObjects()
    {
        return _tabObjs;
    }

    /// <summary>
    /// A private overload by index. An index outside the list throws.
    /// </summary>
    private UITabButton GetTabObjects(int tabIdx)
    {
        return _tabObjs[tabIdx];
    }

    /// <summary>
    /// Selects a tab from code, without the click check, and still notifies the change callback.
    /// </summary>
    public void ShortCutTabClick(int tabIdx)
    {
        UITabButton obj = GetTabObjects(tabIdx);
        foreach (var tabObj in _tabObjs)
            if (tabObj.Equals(obj))
            {
                tabObj.EnableTab();
            }
            else
            {
                tabObj.DisableTab();
            }

        if (_onChange != null)
        {
            _onChange.Invoke(obj);
        }
    }
}
