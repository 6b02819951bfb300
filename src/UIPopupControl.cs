/*
 * Drives a generic message popup whose layout is chosen by which setup method is called. Each
 * setup initialises the button dictionary, shows or hides the named buttons, stores the callback
 * and the self-destroy flag, and fills the title and labels. Yes and Confirm report true to the
 * callback and No reports false, after which Exit destroys the object only if self-destroy was
 * set. Start registers BtnNo with the back-key manager, and Exit or DestoryObject remove it again.
 */
using System;
using UnityEngine;
using System.Collections;

public class UIPopupControl : UIButtonController
{
    /// <summary>
    /// No is 0, and onExitWithCallback maps only No to false.
    /// </summary>
    public enum eBtnType
    {
        No = 0,
        Yes,
        Confirm,
    }

    public UILabel _Label_Context;
    public UILabel _Label_Yes;
    public UILabel _Label_No;
    public UILabel _Label_Confirm;
    public UILabel _title;
    /// <summary>
    /// When set, Start does not register BtnNo for the back key.
    /// </summary>
    public bool _ignoreBackKey;

    protected bool _selfDestory;
    protected Action<bool> _onClick;
    protected string _baseTitle;

    public void Start()
    {
        _baseTitle = DataString.GetUIString("pop_info_title");

        // Popups named Dialogue_MsgOnly are never registered for the back key.
        if (gameObject.name != "Dialogue_MsgOnly" && !_ignoreBackKey)
        {
            SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnNo);
        }
    }

    public void BtnYes()
    {
        onExitWithCallback(eBtnType.Yes);
    }

    public void BtnNo()
    {
        onExitWithCallback(eBtnType.No);
    }

    public void BtnConfirm()
    {
        onExitWithCallback(eBtnType.Confirm);
    }

    /// <summary>
    /// The X on a confirm popup reports No, so the callback gets false.
    /// </summary>
    public void BtnConfirmX()
    {
        onExitWithCallback(eBtnType.No);
    }

    /// <summary>
    /// A missing or null button entry is ignored, so a layout without that button still works.
    /// </summary>
    void SetBtnActive(string btnName, bool isActive)
    {
        if (_btnDic.ContainsKey(btnName) && _btnDic[btnName] != null)
        {
            _btnDic[btnName].SetActive(isActive);
        }
    }

    void GetBaseTitle()
    {
        _baseTitle = DataString.GetUIString("pop_info_title");
    }

    /// <summary>
    /// Hides all four buttons and stores no callback, leaving only a title and text. _selfDestory
    /// keeps its previous value.
    /// </summary>
    public void SetPoweredMsgPop(string contextKey)
    {
        InitButtonController();

        SetBtnActive("Btn_Yes", false);
        SetBtnActive("Btn_No", false);

        SetBtnActive("Btn_Confirm", false);
        SetBtnActive("Btn_Confirm_X", false);

        GetBaseTitle();
        SetTitle(_baseTitle);
        SetLabels(contextKey, null, null, null);
    }

    public virtual void SetComfirmMsgPop(string contextKey, string btnConfirmKey, Action<bool> onCllBack, bool selfDestory, bool useXButtonConfirm = true)
    {
        // Uses _baseTitle as set by Start. If called before Start runs, it is still null and
        // SetTitle leaves the title unchanged.
        SetComfirmMsgPop(_baseTitle, contextKey, btnConfirmKey, onCllBack, selfDestory, useXButtonConfirm);
    }

    public virtual void SetComfirmMsgPop(string title, string contextKey, string btnConfirmKey, Action<bool> onCllBack, bool selfDestory, bool useXButtonConfirm = true)
    {
        InitButtonController();

        // The confirm buttons are not touched here, so they keep whatever active state they
        // already have.
        SetBtnActive("Btn_Yes", false);
        SetBtnActive("Btn_No", false);
        SetTitle(title);

        _onClick = onCllBack;
        _selfDestory = selfDestory;

        SetLabels(contextKey, null, null, btnConfirmKey);
    }

    public virtual void SetMsgPopYesNo(string contextKey, string btnYesKey, string btnNoKey, Action<bool> onCllBack, bool selfDestory)
    {
        InitButtonController();

        SetBtnActive("Btn_Yes", true);
        SetBtnActive("Btn_No", true);

        SetBtnActive("Btn_Confirm", false);
        SetBtnActive("Btn_Confirm_X", false);

        _onClick = onCllBack;
        _selfDestory = selfDestory;

        GetBaseTitle();
        SetTitle(_baseTitle);
        SetLabels(contextKey, btnYesKey, btnNoKey, null);
    }

    /// <summary>
    /// Sets only the context text and the self-destroy flag. Buttons, title and callback are left
    /// as they were.
    /// </summary>
    public void SetInstantMsgPop(string contextKey)
    {
        InitButtonController();

        _selfDestory = true;

        BLUtils.SetLabelText(_Label_Context, contextKey);
    }

    /// <summary>
    /// Each label given a non-empty key first has its LocalizeUILabel turned off, then gets its
    /// text. Null or empty keys leave that component enabled.
    /// </summary>
    protected void SetLabels(string strContextKey, string strYesKey, string strNoKey, string strConfirmKey)
    {
        LocalizeUILabelOFF(_Label_Yes, strYesKey);
        LocalizeUILabelOFF(_Label_No, strNoKey);
        LocalizeUILabelOFF(_Label_Confirm, strConfirmKey);
        LocalizeUILabelOFF(_Label_Context, strContextKey);

        BLUtils.SetLabelText(_Label_Yes, strYesKey);
        BLUtils.SetLabelText(_Label_No, strNoKey);
        BLUtils.SetLabelText(_Label_Confirm, strConfirmKey);
        BLUtils.SetLabelText(_Label_Context, strContextKey);
    }

    void LocalizeUILabelOFF(UILabel label, string text)
    {
        if (string.IsNullOrEmpty(text) == false)
        {
            var component = label.GetComponent<LocalizeUILabel>();
            if (component != null)
            {
                component.enabled = false;
            }
        }
    }

    protected void SetTitle(string title)
    {
        if (string.IsNullOrEmpty(title))
        {
            return;
        }

        BLUtils.SetLabelText(_title, title);
    }

    protected virtual void onExitWithCallback(eBtnType btnType)
    {
        if (_onClick != null)
        {
            // Any button other than No gives true, e.g. Yes or Confirm.
            _onClick(btnType != eBtnType.No ? true : false);
        }

        Exit();
    }

    /// <summary>
    /// Without _selfDestory the popup and its back-key entry both stay, and the owner must close
    /// it, e.g. with DestoryObject.
    /// </summary>
    public void Exit()
    {
        if(_selfDestory)
        {
            SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnNo);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The back-key entry is removed at once, while the object is destroyed only at the end of the
    /// frame by the coroutine.
    /// </summary>
    public void DestoryObject()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnNo);
        StartCoroutine(DestroyAfterFrame(gameObject));
    }

    public IEnumerator DestroyAfterFrame(GameObject go)
    {
        yield return new WaitForEndOfFrame();
        Destroy(go);
    }
}
