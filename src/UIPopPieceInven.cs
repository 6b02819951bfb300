/*
 * Shows the piece inventory popup. Setup reads the item list from QueryData._HeroInfo and keeps
 * only headers that pass IsPieceInvenAll. CreateGrid filters those headers for one tab, sorts them
 * and hands them to the grid, and InitSelectedBox then selects the first row and fills the detail
 * panel. The tab callbacks must call these two in that order, because InitSelectedBox reads the
 * grid's new data list. The selected cell is what the sell and compose popups act on. When one of
 * them finishes, a count of zero rebuilds everything; any other count redraws only the selected
 * cell and the detail panel.
 */
using ExtensionMethods;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataForm;
using PacketModel;
using System.Linq;

public class UIPopPieceInven : UIBaseModel
{
    public UIBaseGrid _baseGrid;
    public UIDataModel.UIItemListObject _detailItem;
    public GameObject _popSellItem;
    public GameObject _popOffset;
    public GameObject _popCompose;

    /// <summary>
    /// The cell whose header the sell and compose buttons act on; while it is null, both buttons
    /// return without doing anything.
    /// </summary>
    private UIDataModel.UIItemListObject _selected;
    /// <summary>
    /// The last tab filter passed to SortData, which lets OnSellDone and OnCompouseDone rebuild the
    /// grid with the same tab.
    /// </summary>
    private eItemSortType _sortType = eItemSortType.all;

    /// <summary>
    /// Headers whose _HaveCount was filled from the item list; CreateGrid filters this list rather
    /// than reading the item list again.
    /// </summary>
    private List<ItemHeader> _invenItems = new List<ItemHeader>();
    private List<SubItemInfo> _itemDatainfos = new List<SubItemInfo>();

    public override void Create()
    {
        base.Create();

        Setup();
        InitGrid();
    }

    public override void Exit()
    {
        base.Exit();

        _invenItems.Clear();
    }

    public void Setup()
    {
        _itemDatainfos.Clear();
        _invenItems.Clear();

        _itemDatainfos = QueryData._HeroInfo.GetItemList();

        CreateInvenitem();
    }

    void CreateInvenitem()
    {
        for (int i = 0; i < _itemDatainfos.Count; i++)
        {
            SubItemInfo itemInfo = _itemDatainfos[i];
            ItemHeader itemHeader = ItemHeader.GetItemHeader(itemInfo.item_index);

            if(IsInvenItem(itemHeader))
            {
                // The count is stored on the header object itself, and IsUpdateAll and the sell
                // popup later read it from there.
                itemHeader._HaveCount = itemInfo.item_count;
                _invenItems.Add(itemHeader);
            }
        }
    }

    bool IsInvenItem(ItemHeader header)
    {
        return header.IsPieceInvenAll();
    }

	private void SetItemDetailPanel(UIDataModel.UIItemListObject obj)
	{
		_detailItem.SetDetail(obj._itemHeader, UIDataModel.eItemDetailType.normal);
	}

    public void InitGrid()
    {
        // Adds OnClickItem to the grid's click event. Create calls this once, and every full
        // refresh after a sell or compose calls it again.
        _baseGrid._onClickActionGameObject += OnClickItem;
    }

    public void OnClickItem(GameObject go)
    {
        UIDataModel.UIItemListObject item = go.GetComponent<UIDataModel.UIItemListObject>();
        if (item == null)
            return;

        // Clears _IsSelected on every header in the grid's current data before the clicked cell is
        // highlighted.
        InitDataSelected();

        if (_selected != null)
            _selected.SetActiveSelect(false);

        item.SetActiveSelect(true);
        _selected = item;

        SetItemDetailPanel(_selected);
    }

    private void InitDataSelected()
    {
        ArrayList dataList = _baseGrid.GetDataList();

        // Each element is cast to ItemHeader, so the grid's data list must hold only ItemHeader
        // objects, as CreateGrid supplies.
        foreach (ItemHeader obj in dataList)
        {
            obj._IsSelected = false;
        }
    }

    public void CreateGrid(eItemSortType eType)
    {
        ArrayList dataList = new ArrayList();

        // Each header is unselected first and then kept only if it matches the tab: all uses
        // IsPieceInvenAll, Hero uses IsPieceInvenHeroSoul and Material uses IsPieceInvenMaterial.
        // Any other enum value produces an empty list.
        _invenItems.ForEach(delegate (ItemHeader obj)
        {
            obj._IsSelected = false;

            if (eType == eItemSortType.all)
            {
                if (obj.IsPieceInvenAll())
                {
                    dataList.Add(obj);
                }
            }
            else if (eType == eItemSortType.Hero)
            {
                if (obj.IsPieceInvenHeroSoul())
                {
                    dataList.Add(obj);
                }
            }
            else if (eType == eItemSortType.Material)
            {
                if (obj.IsPieceInvenMaterial())
                {
                    dataList.Add(obj);
                }
            }
        });

        // Sorts the same ArrayList in place, so the grid receives the sorted order.
        SortData(eType, ref dataList);
        _baseGrid.SetData(dataList);
    }

    void InitSelectedBox()
    {
        if (_selected != null)
            _selected.SetActiveSelect(false);

        _selected = null;

        ArrayList dataList = _baseGrid.GetDataList();
        // After sorting, the first row becomes the selection. On an empty grid _selected stays
        // null and the detail panel keeps its previous content.
        ItemHeader firstSlot = dataList.Count <= 0 ? null : dataList[0] as ItemHeader;

        if (firstSlot != null)
        {
            // The cell is looked up by the header's _item_Idx, so each index must map to a cell in
            // the grid.
            GameObject cell = _baseGrid.GetItemGameObject(firstSlot._item_Idx);
            _selected = cell.GetComponent<UIDataModel.UIItemListObject>();
            _selected.SetActiveSelect(true);

            _detailItem.SetDetail(firstSlot, UIDataModel.eItemDetailType.normal);
        }
    }

    public void TabCbAll(bool inChecked)
    {
        if (inChecked)
        {
            CreateGrid(eItemSortType.all);
            InitSelectedBox();
        }
    }

    public void TabCbHero(bool inChecked)
    {
        if (inChecked)
        {
            CreateGrid(eItemSortType.Hero);
            InitSelectedBox();
        }
    }

    public void TabCbMaterial(bool inChecked)
    {
        if (inChecked)
        {
            CreateGrid(eItemSortType.Material);
            InitSelectedBox();
        }
    }

    private void SortData(eItemSortType sortType, ref ArrayList datas)
    {
        // _sortType is recorded even when the list is empty, so a later rebuild still uses this
        // tab.
        _sortType = sortType;

        if (datas == null || datas.Count == 0)
            return;

        List<ItemHeader> convertDatas = datas.ToList<ItemHeader>();
        // The primary key depends on the tab. On the all tab it is item type ascending, then
        // non-material before material. On the Material tab it is grade ascending, and on the Hero
        // tab it is count descending. Any tie falls through to SortSubOption.
        convertDatas.Sort(delegate (ItemHeader x, ItemHeader y)
        {
            int compare = 0;

            if (sortType == eItemSortType.all)
            {
                compare = CompareItemType(x, y);
                if (compare == 0)
                {
                    compare = CompareTypeMaterial(x, y);
                }
            }
            else if (sortType == eItemSortType.Material)
                compare = CompareItemGrade(x, y);
            else if (sortType == eItemSortType.Hero)
                compare = CompareHaveCount(x, y);

            //서브 정렬 옵션.
            SortSubOption(x, y, ref compare);

            return compare;
        });

        // The sorted result is written back into the caller's ArrayList, because that same object
        // is what CreateGrid passes to SetData.
        datas.Clear();
        for (int i = 0; i < convertDatas.Count; i++)
        {
            datas.Add(convertDatas[i]);
        }
    }

    int CompareTypeMaterial(ItemHeader x, ItemHeader y)
    {
        // bool.CompareTo puts false before true, so when item types tie, headers that are not
        // inventory materials come first.
        return x.IsInvenMaterial().CompareTo(y.IsInvenMaterial());
    }

    int CompareItemType(ItemHeader x, ItemHeader y)
    {
        return (x._item_Type_Idx).CompareTo(y._item_Type_Idx);
    }

    int CompareItemGrade(ItemHeader x, ItemHeader y)
    {
        return x._Item_Grade_Idx.CompareTo(y._Item_Grade_Idx);
    }

    int CompareSellPrice(ItemHeader x, ItemHeader y)
    {
        // The operands are swapped so the higher sell gold comes first.
        return y._Sell_Gold.CompareTo(x._Sell_Gold);
    }

    int CompareItemName(ItemHeader x, ItemHeader y)
    {
        // The operands are swapped, so names sort in reverse string order.
        return y._Item_Name.CompareTo(x._Item_Name);
    }

    int CompareHaveCount(ItemHeader x, ItemHeader y)
    {
        // The operands are swapped so larger counts come first; for example, counts 5 and 2 give
        // 2.CompareTo(5) = -1, so the 5 sorts ahead.
        return y._HaveCount.CompareTo(x._HaveCount);
    }

    /// <summary>
    /// 서브 정렬 옵션.
    /// </summary>
    int SortSubOption(ItemHeader xObj, ItemHeader yObj, ref int compare)
    {
        // A nonzero primary result is kept. Otherwise ties are broken in turn by type, grade
        // ascending, sell gold descending, count descending and reverse name. The sort delegate
        // uses the value written through ref, not the return value.
        if (compare != 0)
            return compare;

        compare = CompareItemType(xObj, yObj);
        if (compare != 0)
            return compare;

        compare = CompareItemGrade(xObj, yObj);
        if (compare != 0)
            return compare;

        compare = CompareSellPrice(xObj, yObj);
        if (compare != 0)
            return compare;

        compare = CompareHaveCount(xObj, yObj);
        if (compare != 0)
            return compare;

        compare = CompareItemName(xObj, yObj);
        return compare;
    }

    // 인벤토리 조각 판매가 끝났을때,
    public void OnSellDone(UIDataModel.UIItemListObject item)
    {
        // A count of zero reloads the data, re-adds the click handler, rebuilds the grid with the
        // remembered tab and reselects the first row. Any other count redraws only the selected
        // cell and the detail panel.
        if (IsUpdateAll(item))
        {
            Setup();
            InitGrid();
            CreateGrid(_sortType);
            InitSelectedBox();
        }
        else
        {
            // This uses _selected rather than the argument; BtnSell hands _selected to the popup,
            // which passes that same object back.
            _baseGrid.ReSetItem(_selected._itemHeader._item_Idx, _selected._itemHeader);
            _detailItem.SetDetail(_selected._itemHeader, UIDataModel.eItemDetailType.normal);
        }
    }

    public void OnCompouseDone(UIDataModel.UIItemListObject item)
    {
        if (IsUpdateAll(item))
        {
            Setup();
            InitGrid();
            CreateGrid(_sortType);
            InitSelectedBox();
        }
        else
        {
            _baseGrid.ReSetItem(_selected._itemHeader._item_Idx, _selected._itemHeader);
            _detailItem.SetDetail(_selected._itemHeader, UIDataModel.eItemDetailType.normal);
        }
    }

    bool IsUpdateAll(UIDataModel.UIItemListObject item)
    {
        // True only when the header's count is exactly zero.
        return item._itemHeader._HaveCount == 0;
    }

    #region DCs
    public void BtnSell()
    {
        if (IsNoHaveSelectedItem())
            return;

        // Copies the sell popup under _popOffset and gives it the selected cell, with OnSellDone
        // as the completion callback.
        GameObject go = _popSellItem.CopyGameObjectWithParent(_popOffset);
        UIPopSellItem popComp = go.GetComponent<UIPopSellItem>();
        popComp.Setup(_selected, OnSellDone);
    }

    public void BtnCompound()
    {
        if (IsNoHaveSelectedItem())
            return;

        // Only headers that pass IsPieceInvenMaterial open the compose popup; any other header
        // shows a notice instead.
        if (IsCompoundType(_selected._itemHeader))
        {
            GameObject go = _popCompose.CopyGameObjectWithParent(_popOffset);
            UIPopInvenPieceCompose popComp = go.GetComponent<UIPopInvenPieceCompose>();
            popComp.Setup(_selected, UIManager._Instance._UIParent, OnCompouseDone);
        }
        else
        {
            CreatePopNotice.CantPieceCompound();
        }
    }

    bool IsNoHaveSelectedItem()
    {
        return _selected == null;
    }

    public bool IsCompoundType(ItemHeader header)
    {
        return header.IsPieceInvenMaterial();
    }

    public enum eItemSortType
    {
        all = -5,
        Hero = -6,
        Material = -7
    }
    #endregion
}
