/*
 * Shows the player's crests as a grid split into fate, training and ordeal tabs, and tracks the
 * selected one. CreateGrid rebuilds a tab: it destroys the current items, reads item headers,
 * looks up their table rows, sorts them by Crest_Sort_Num and instantiates only those whose crest
 * type belongs to the tab. After each build the first item is selected, the info labels follow it
 * and the registered callbacks run. Increase and Decrease change one crest's count by one,
 * removing its item at zero or adding an item for a crest not shown yet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using ZeroFormatter;
using DataForm;
using DataTable;
using CrestBase = DataForm.CrestBase;

public class CrestInven : UIButtonController
{
    public enum eCrestTabType
    {
        none,

        fate,
        training,
        ordeal,

        max
    }

    public UITable _invens;
    public GameObject _crestInvenPrefabs;
    public GameObject _runeNone;
    public UILabel _infoLabel;
    public UILabel _infoNameLabel;
    public UIScrollView _scrollView;
    public UIToggle _fateTab;

    private List<CrestModel> _crestInvenItems = new List<CrestModel>();

    private int _defaultSeq = 0;
    private Action _onClick = null;

    private eCrestTabType _currentTabType = eCrestTabType.none;
    /// <summary>
    /// Maps each tab to the crest types it shows; SetTabInfo fills it, and it has no entry for
    /// none.
    /// </summary>
    private Dictionary<eCrestTabType, List<eCrestType>> _tabHaveItemType = new Dictionary<eCrestTabType, List<eCrestType>>();

    public CrestModel _SelectedCrest { get; set; }
    
    /// <summary>
    /// keepPage rebuilds the current tab, otherwise the fate tab. Either way the tab is reset to
    /// none first, because CreateGrid returns early when asked for the tab already shown.
    /// </summary>
    public void SetupInven(bool keepPage = false)
    {
        if (keepPage)
        {
            eCrestTabType tabType = _currentTabType;
            _currentTabType = eCrestTabType.none;

            SetTabInfo();
            CreateGrid(tabType);
        }
        else
        {
            _currentTabType = eCrestTabType.none;

            SetTabInfo();
            CreateGrid(eCrestTabType.fate);

            // The second argument suppresses the toggle's change notifications, so its toggled
            // objects are not switched by it; that is why the deactivate list is hidden by hand
            // below.
            _fateTab.Set(true, false);

            UIToggledObjects tabState = _fateTab.GetComponent<UIToggledObjects>();
            tabState.deactivate.ForEach(o => o.SetActive(false));
        }
    }

    private void SetTabInfo()
    {
        _tabHaveItemType.Clear();
        _tabHaveItemType.Add(eCrestTabType.fate, new List<eCrestType>() { eCrestType.fate });
        _tabHaveItemType.Add(eCrestTabType.training, new List<eCrestType>() { eCrestType.training });
        _tabHaveItemType.Add(eCrestTabType.ordeal, new List<eCrestType>() { eCrestType.ordeal });
    }

    /// <summary>
    /// Lays the table out, then moves its x to the left edge of the panel's view: with a view width
    /// of 800 the table goes to x = -400.
    /// </summary>
    public void Reposition()
    {
        _invens.Reposition();
        _invens.transform.localPosition = new Vector3(-(_scrollView.panel.GetViewSize().x / 2f), _invens.transform.localPosition.y, _invens.transform.localPosition.z);

        // 스크롤뷰 초기화
        _scrollView.ResetPosition();
    }

    private void CreateGrid(eCrestTabType tabType)
    {
        if (tabType == _currentTabType)
            return;  // 이미 그 탭이면 return

        _currentTabType = tabType;

        DestoryAllItem();

        List<ItemHeader> _mainItem = GetCrestItems();

        List<CrestBase> _infoes = new List<CrestBase>();

        bool isEmpty = true;
        for (int i = 0; i < _mainItem.Count; i++)
        {
            CrestBase info = GameData.GetTable<DataTable.CrestBase>().GetData(_mainItem[i]._item_Idx);
            _infoes.Add(info);
        }

        // Sorting the table rows sets the insertion order; each row's count is then fetched back
        // from the headers by item index.
        _infoes.Sort((x, y) => x._table.Crest_Sort_Num.CompareTo(y._table.Crest_Sort_Num));

        for(int i=0; i < _infoes.Count; i++)
        {
            // 단 해당 영역만 보여줘야 함!
            if (IsTabType(tabType, (eCrestType)_infoes[i]._table.Crest_Type_Idx))
            {
                var item = _mainItem.Find(o => o._item_Idx == _infoes[i]._item_Idx);
                Insert(_infoes[i], item._HaveCount);

                isEmpty = false;
            }
        }

        // _defaultSeq is 0, so the first item in sorted order becomes the selection; an empty tab
        // leaves nothing selected.
        SetupNowSelectInvenCrest(_defaultSeq);
        Reposition();

        BLUtils.SetGameObjectActive(_runeNone, isEmpty);
    }

    private bool IsTabType(eCrestTabType tabType, eCrestType crestType)
    {
        if (_tabHaveItemType.Count == 0)
            SetTabInfo();

        return _tabHaveItemType[tabType].Contains(crestType);
    }

    private void DestoryAllItem()
    {
        _crestInvenItems.ForEach((o) => {
            // DestroyImmediate removes the children at once rather than at frame end, so the
            // table's Reposition and child counting later in the same call no longer include them.
            DestroyImmediate(o.gameObject);
        });
        _crestInvenItems.Clear();
    }

    /// <summary>
    /// Toggles report being switched off as well as on; only the tab being switched on rebuilds the
    /// grid.
    /// </summary>
    public void TabFate(bool inChecked)
    {
        if (inChecked)
            CreateGrid(eCrestTabType.fate);
    }

    public void TabTraining(bool inChecked)
    {
        if (inChecked)
            CreateGrid(eCrestTabType.training);
    }

    public void TabOrdeal(bool inChecked)
    {
        if (inChecked)
            CreateGrid(eCrestTabType.ordeal);
    }

    private void SetInfoLabel(int itemIndex)
    {
        BLUtils.SetLabelText(_infoLabel, GameData.GetTable<DataTable.CrestBase>().GetCrestInfoString(itemIndex));
        BLUtils.SetLabelText(_infoNameLabel, GameData.GetTable<DataTable.CrestBase>().GetCrestNameString(itemIndex));
    }

    private void Insert(CrestBase info, int itemCount)
    {
        var go = BLUtils.CopyGameObjectWithParent(_crestInvenPrefabs, _invens.gameObject);
        go.name = string.Format("crest_{0}", info._table.Crest_Sort_Num);

        var crest = go.GetComponent<CrestModel>();
        crest.SetupInvenStyle(info._item_Idx, itemCount, OnClickInven);

        _crestInvenItems.Add(crest);
    }

    /// <summary>
    /// A crest of the shown tab gets a grid item; a crest of another tab only has its count written
    /// to the hero info.
    /// </summary>
    private void InsertTabNewItem(CrestBase info, int itemCount)
    {
        if (IsTabType(_currentTabType, (eCrestType)info._table.Crest_Type_Idx))
        {
            Insert(info, itemCount);
        }
        else
        {
            QueryData._HeroInfo.UpdateItem(info._item_Idx, info._HaveCount + itemCount);
        }
    }

    /// <summary>
    /// While the tutorial asks for items, they replace the hero's crests entirely; a null or empty
    /// list falls back to the hero's rune items.
    /// </summary>
    private List<ItemHeader> GetCrestItems()
    {
        var tutorialNeedItems = SingletonMono<TutorialManager>.Instance.GetCurTutorialNeedItems();
        if (tutorialNeedItems != null && tutorialNeedItems.Count > 0)
        {
            return tutorialNeedItems;
        }

        return QueryData._HeroInfo.GetRuneItems();
    }

    public int GetSelectCrestIndex()
    {
        return _SelectedCrest._CrestBase._table.Crest_Idx;
    }

    /// <summary>
    /// Returns 0 when nothing is selected, as after building an empty tab.
    /// </summary>
    public int GetSelectCrestType()
    {
        if (_SelectedCrest == null)
            return 0;

        return _SelectedCrest._CrestBase._table.Crest_Type_Idx;
    }

    /// <summary>
    /// Uses +=, so every registered callback is kept and all of them run on each selection change.
    /// </summary>
    public void RegistOnclickCallback(Action callback)
    {
        _onClick += callback;
    }

    /// <summary>
    /// The selection is cleared first. An index past the end, such as 0 on an empty grid, blanks
    /// both labels. In both cases the callbacks still run, so listeners also learn of an empty
    /// selection.
    /// </summary>
    private void SetupNowSelectInvenCrest(int index)
    {
        _SelectedCrest = null;

        if (_crestInvenItems == null || index >= _crestInvenItems.Count)
        {
            BLUtils.SetLabelText(_infoLabel, string.Empty);
            BLUtils.SetLabelText(_infoNameLabel, string.Empty);
            CallbackClickSelected();

            return;
        }

        SetInfoLabel(_crestInvenItems[index]._CrestBase._item_Idx);
        SetupInveItemSelect(_crestInvenItems[index]);
        CallbackClickSelected();
    }

    /// <summary>
    /// Turns off the select box on every item before marking the chosen one, so at most one box
    /// shows.
    /// </summary>
    private void SetupInveItemSelect(CrestModel crestModel)
    {
        _crestInvenItems.ForEach(o => o.SetupSelectBox(false));

        _SelectedCrest = crestModel;
        _SelectedCrest.SetupSelectBox(true);

        SetInfoLabel(crestModel._CrestBase._item_Idx);
    }

    /// <summary>
    /// Decrease and Increase only pass the count minus or plus one, and SetInvenItemCount compares
    /// that with the current count to pick a direction. Example: with a count of 3, Decrease asks
    /// for 2, which is below 3, so one is removed.
    /// </summary>
    public void Decrease(int itemIndex)
    {
        SetInvenItemCount(itemIndex, GetInvenItemCount(itemIndex) - 1);
    }

    public void Increase(int itemIndex)
    {
        SetInvenItemCount(itemIndex, GetInvenItemCount(itemIndex) + 1);
    }

    /// <summary>
    /// A crest with no grid item counts as 0, so Increase on it asks for 1, and an item is created
    /// with a count of 1.
    /// </summary>
    private int GetInvenItemCount(int itemIndex)
    {
        var crestModel = _crestInvenItems.Find(obj => obj._CrestBase._table.Crest_Idx == itemIndex);
        return crestModel != null ? crestModel._ItemCount : 0;
    }

    /// <summary>
    /// Acts on the first matching item only. At zero, the item's object is destroyed, the item
    /// leaves the list, the table is laid out again and the selection returns to the first item,
    /// since the removed item may have been the selected one.
    /// </summary>
    private void SetDecreaseInvenCrest(int itemIndex)
    {
        for (int i = 0; i < _crestInvenItems.Count; ++i)
        {
            if (_crestInvenItems[i]._CrestBase._table.Crest_Idx == itemIndex)
            {
                _crestInvenItems[i].DecreaseCount();
                if (_crestInvenItems[i]._ItemCount == 0)
                {
                    DestroyImmediate(_crestInvenItems[i].gameObject);
                    _crestInvenItems.RemoveAt(i);
                    _invens.Reposition();

                    SetupNowSelectInvenCrest(_defaultSeq);
                }
                break;
            }
        }
    }

    private void SetInvenItemCount(int itemIndex, int amount)
    {
        var crestModel = _crestInvenItems.Find(obj => obj._CrestBase._table.Crest_Idx == itemIndex);
        if (crestModel != null)
        {
            // Any amount below the current count removes exactly one, and any other amount adds
            // exactly one; the size of the difference is not used.
            if (crestModel._ItemCount > amount)
            {
                SetDecreaseInvenCrest(itemIndex);
            }
            else
            {
                crestModel.IncreaseCount();
            }
        }
        else
        {
            var crestInfo = GameData.GetTable<DataTable.CrestBase>().GetData(itemIndex);
            InsertTabNewItem(crestInfo, amount);
            _invens.Reposition();
        }

        BLUtils.SetGameObjectActive(_runeNone, (_invens.GetChildList().Count == 0));
    }

    private void OnClickInven(CrestModel crestModel)
    {
        SetupInveItemSelect(crestModel);
        CallbackClickSelected();
    }

    private void CallbackClickSelected()
    {
        if (_onClick != null)
            _onClick();
    }
}
