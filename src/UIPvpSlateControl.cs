/*
 * A control bar that moves between rune pages with previous and next buttons or with a selection
 * popup, shows the current page's number object and name, and reports every page change through a
 * registered callback. The page number is 1-based and starts at 1. SetData redraws the bar and
 * shows each arrow only when HasPageCheck finds a neighbouring page. Each way of changing the page
 * sets the page, calls SetData, and then calls the callback. If the popup is still open, it is
 * destroyed along with this object.
 */
using System;
using System.Collections.Generic;
using DataTable;
using QueryForm;
using UnityEngine;

public class UIPvpSlateControl : MonoBehaviour
{
    public GameObject _disableObj;
    public GameObject _disableOnlyTeamMatchObj;
    public List<GameObject> _prvBtn;
    public List<GameObject> _nextBtn;
    public List<GameObject> _slotNumbers;
    public UILabel _slotName;
    
    private int _currentPage = 1;
        
    private Action<int> _onChangeCrestPage;
    private GameObject _slateSelectPop;

    public int _CurrentPage
    {
        get { return _currentPage; }
        set { _currentPage = value; }
    }

    public void Show()
    {
        BLUtils.SetGameObjectActive(_disableObj, false);
    }
    /// <summary>
    /// _disableObj is always turned on, while _disableOnlyTeamMatchObj follows isNoUse and is
    /// turned off when isNoUse is false.
    /// </summary>
    public void Hide(bool isNoUse = false)
    {
        BLUtils.SetGameObjectActive(_disableObj, true);
        BLUtils.SetGameObjectActive(_disableOnlyTeamMatchObj, isNoUse);
    }
    public void SetActive(bool isActive)
    {
        this.gameObject.SetActive(isActive);
    }
    
    public void SetData()
    {
        // When there are no pages, the bar is disabled with isNoUse false, and the buttons, name
        // and number are left as they are.
        if (QueryData._CrestInfo._runePages.Count == 0)
        {
            Hide();
            return;
        }
        
        var preValue = QueryData._CrestInfo.HasPageCheck(_CurrentPage - 1);
        _prvBtn.ForEach(o => {
            BLUtils.SetGameObjectActive(o, preValue); 
        });
        var nextValue = QueryData._CrestInfo.HasPageCheck(_CurrentPage + 1);
        _nextBtn.ForEach(o => {
            BLUtils.SetGameObjectActive(o, nextValue);
        });
        BLUtils.SetLabelText(_slotName, QueryData._CrestInfo.FindSlotName(_CurrentPage));

        _slotNumbers.ForEach(obj => obj.SetActive(false));
        // This guard stops page 0 from indexing -1; it returns after all the number objects are
        // already hidden.
        if (_CurrentPage - 1 < 0) return;
        _slotNumbers[_CurrentPage - 1].SetActive(true);
    }

    public void BtnClick_Next()
    {
        // Nothing checks the bound here; the button is shown only when SetData found a next page.
        _CurrentPage += 1;
        SetData();
        OnChangeCrestPageCall(_CurrentPage);
    }

    public void BtnClick_Prv()
    {
        _CurrentPage -= 1;
        SetData();
        OnChangeCrestPageCall(_CurrentPage);
    }

    public void BtnClick_OpenPopUpSlate()
    {
        CreateSimpleSlatePopup();
    }

    public void RegistCallback(Action<int> onChangeCrestPage)
    {
        _onChangeCrestPage = onChangeCrestPage;
    }
    
    private void CreateSimpleSlatePopup()
    {
        // The popup is created under popup layer 1, and its reference is kept so that OnDestroy
        // can remove it.
        _slateSelectPop = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1),
                                                            ConstValues.PopsNames._simpleSlateCrestPop);
        var component = _slateSelectPop.GetComponent<UIPvpSimple_SlateSelect>();
        // The popup calls this when it closes, even if the page did not change, so the change
        // callback still runs.
        component.Setup(_CurrentPage, (selectPage) =>
        {
            _CurrentPage = selectPage;
            SetData();
            OnChangeCrestPageCall(_CurrentPage);
        });
    }

    private void OnChangeCrestPageCall(int page)
    {
        _onChangeCrestPage?.Invoke(page);
    }

    private void OnDestroy()
    {
        Destroy(_slateSelectPop);
    }
}
