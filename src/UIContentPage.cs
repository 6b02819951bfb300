/*
 * Base type for the pages hosted in the hero info window. It stores the page id given to Init, the
 * parent object from SetParent, and three callbacks the host registers. Setup, SetUI, RefreshUI
 * and UpdateGoldToRefreshUI are empty hooks for subclasses, and Show and Hide only toggle the
 * page's own game object.
 */
using UnityEngine;
using UI;
using System;

public class UIContentPage : UIButtonController
{
    protected eHeroInfoContentPage _pageIdx;
    protected Action<bool> _refreshUICallBack;
    protected Action<bool> _contentHideCallBack;
    protected Action _cotentEquipSuccessCallBack;

    protected GameObject _parent;

    public eHeroInfoContentPage pageIdx { get { return _pageIdx; } }

    public virtual void SetParent(GameObject parent)
    {
        _parent = parent;
    }

    public virtual void Init(eHeroInfoContentPage page)
    {
        _pageIdx = page;
    }

    public virtual void Setup(QueryForm.HeroInfoData data, eItem_Parts_Idx parts = eItem_Parts_Idx.non)
    {

    }

    public virtual void SetUI()
    {

    }

    public virtual void UpdateGoldToRefreshUI()
    {

    }

    /// <summary>
    /// Each Register method overwrites the previous callback, so only one listener per event is
    /// held.
    /// </summary>
    public void RegisterRefreshCallBack(Action<bool> _refreshUI)
    {
        _refreshUICallBack = _refreshUI;
    }

    public void RegisterCotentActiveCallBack(Action<bool> contentHide)
    {
        _contentHideCallBack = contentHide;
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    public virtual void RefreshUI()
    {
    }

    public virtual void RegisterCotentEquipSuccess(Action _equipItem)
    {
        _cotentEquipSuccessCallBack = _equipItem;
    }
}
