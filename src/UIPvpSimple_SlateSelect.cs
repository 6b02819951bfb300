/*
 * A popup that lists the rune pages from QueryData._CrestInfo in a grid, shows the chosen page's
 * slot number, name and summed property bonuses, and returns the chosen page when it closes. Setup
 * must be called first: it stores the callback and starting page, fills the header, subscribes to
 * grid clicks and builds the grid. Clicking a grid item makes it the only selected item, switches
 * _currentPage and redraws the header. Closing, by button or by the back key polled each frame,
 * passes the current page to the callback and destroys the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataForm;
using DataTable;
using DG.Tweening;
using UnityEngine;
using PacketModel;
using UIDataModel;

// Pvp : 룬 선택화면에서 룬선택하는 팝업 //
public class UIPvpSimple_SlateSelect : MonoBehaviour
{
    public UILabel _slateSlotName;
    public List<GameObject> _slotNumbersObj;
    public UILabel _slateProperty;
    public UIBaseGrid _slateGrid;
    public GameObject _buffNone;

    private Action<int> _onCloseCallBack;
    private int _currentPage;
    
    public void Setup(int currentPage, Action<int> closeCallBack)
    {
        _onCloseCallBack = closeCallBack;
        _currentPage = currentPage;
        SetUI();
        InitGrid();
        CreateGrid();
    }

    private void Update()
    {
        if (SingletonMono<AndroidBackKeyManager>.Instance.IsPressBackKey())
        {
            BtnClick_Close();
        }
    }
    
    private void SetUI()
    {
        _slotNumbersObj.ForEach(obj => obj.SetActive(false));
        // _currentPage is 1-based, so page 1 shows _slotNumbersObj[0]; page 0 or a page above the
        // list count would index out of range.
        _slotNumbersObj[_currentPage - 1].SetActive(true);
        BLUtils.SetLabelText(_slateSlotName, QueryData._CrestInfo.FindSlotName(_currentPage));
        SetProperty();
    }

    public void InitGrid()
    {
        // Because the handler is added with +=, every call to InitGrid adds one more subscription.
        _slateGrid._onClickActionGameObject += BtnClick_SlateSlot;
    }

    private void BtnClick_SlateSlot(GameObject obj)
    {
        // Every item is deselected before the clicked one is marked, so only one item shows as
        // selected.
        var slots = _slateGrid.GetAllItemObject();
        slots.ForEach(scObj =>
        {
            scObj.GetComponent<Simple_SlateSlotObject>().isSelect(false);
        });
        Simple_SlateSlotObject select = obj.GetComponent<Simple_SlateSlotObject>();
        select.isSelect(true);

        // The page number comes from the clicked slot component, not from its position in the
        // grid.
        _currentPage = select.RunePage();
        SetUI();
        _slateGrid.MoveScroll(obj.transform.localPosition);
    }

    public void CreateGrid()
    {
        ArrayList array = new ArrayList();
        // Each item is created with isSelect true only when it matches the page passed to Setup.
        foreach (RunePage item in QueryData._CrestInfo._runePages)
        {
            SimpleSlatePageInfo page = new SimpleSlatePageInfo
            {
                page = item.rune_page_idx,
                isSelect = item.rune_page_idx == _currentPage
            };
            array.Add(page);
        }
        _slateGrid.SetData(array);
        // MoveScroll is called by name 0.2 seconds later and scrolls to the item whose page equals
        // _currentPage.
        Invoke("MoveScroll", 0.2f);
    }

    private void MoveScroll()
    {
        List<UIGridBaseItem> slots = _slateGrid.GetAllItemObject();
        slots.ForEach(obj =>
        {
            var slot = obj.GetComponent<Simple_SlateSlotObject>();
            if (slot.RunePage() == _currentPage)
            {
                _slateGrid.MoveScroll(slot.transform.localPosition);
            }
        });
    }

    public void BtnClick_Close()
    {
        // The null-conditional call means the popup still closes when no callback was given.
        _onCloseCallBack?.Invoke(_currentPage);
        Destroy(gameObject);
    }

    public void SetProperty()
    {
        string str = string.Empty;
        Dictionary<int, QueryForm.PropertyData> propertyDic = new Dictionary<int, QueryForm.PropertyData>();
        // The loop adds up Crest_Dec_Value for each Crest_Dec_Idx on this page, skipping runes
        // with rune_idx 0 and runes that have no CrestBase row. For example, two runes that share
        // an index with values 5 and 3 give 8, and the explain text comes from the last of them.
        List<RuneMastery> _buffs = QueryData._CrestInfo.FindRuneMastery(_currentPage);
        _buffs.ForEach(obj =>
        {
            if (obj.rune_idx != 0)
            {
                var crestData = GameData.GetTable<DataTable.CrestBase>().GetData(obj.rune_idx);
                if (crestData != null)
                {
                    if (propertyDic.ContainsKey(crestData._table.Crest_Dec_Idx))
                    {
                        propertyDic[crestData._table.Crest_Dec_Idx]._value +=
                            crestData._table.Crest_Dec_Value;
                        propertyDic[crestData._table.Crest_Dec_Idx]._explain = crestData._Item_Explain;
                    }
                    else
                    {
                        QueryForm.PropertyData pd = new QueryForm.PropertyData();
                        pd._value = crestData._table.Crest_Dec_Value;
                        pd._explain = crestData._Item_Explain;
                        propertyDic.Add(crestData._table.Crest_Dec_Idx, pd);
                    }
                }
            }
        });
        str = QueryData._CrestInfo.SetPropertyLabel(propertyDic);
        BLUtils.SetLabelText(_slateProperty, str);
        // _buffNone is shown only when the built property text is null or empty.
        BLUtils.SetGameObjectActive(_buffNone, String.IsNullOrEmpty(str));
    }
}
