/*
 * Screen for selling several crests at once. SetData fills _itemGrid with every owned item whose
 * header is a crest. Clicking a grid item toggles it in _batchSellList, up to _batchSellMaxCount
 * entries. Every change to that list recomputes the animated total sale price and refills
 * _sellGrid, which shows a placeholder when empty. OnClickSell sends the selected item indices as
 * one comma-separated string. On the response it zeroes those items locally, clears the selection
 * and rebuilds the grids and coin label.
 */
using DataTable;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIStoreRuneSellAll : UIBaseModel
{
    /// <summary>
    /// Cap on the number of distinct entries in the sell list.
    /// </summary>
    const int _batchSellMaxCount = 10;

    List<DataForm.ItemHeader> _batchSellList = new List<DataForm.ItemHeader>();

    public UIBaseGrid _itemGrid;
    public UIBaseGrid _sellGrid;
    public GameObject _nonSelectItemObj;
    public GameData _nonSelectItem;
    public List<UIDataModel.UIItemListObject> _batchSellItemPos;
    public UITweenScore _tweenScoreSellPrice;

    public UILabel _heroCoin;

    public void Setup()
    {
        InitGrid();
        SetData();
        SetHeroCoin(QueryData._HeroInfo._MemberInfo.hr_point);
    }

    public override void RefreshUI()
    {
        base.RefreshUI();
        SetHeroCoin(QueryData._HeroInfo._MemberInfo.hr_point);
    }    

    void SetData()
    {
        var list = new System.Collections.ArrayList();
        var items = QueryData._HeroInfo.GetItemList();

        for (int i = 0; i < items.Count; ++i)
        {
            var item = items[i];

            // Items without a header are skipped. Selection flags are cleared on every header
            // found, whether or not it is a crest.
            var itemData = DataForm.ItemHeader.GetItemHeader(item.item_index);
            if (itemData == null)
                continue;

            if (itemData.IsCrest())
                list.Add(itemData);
            itemData._IsSelected = false;
            itemData._IsBatchSelect = false;
        }

        _itemGrid.SetData(list);
    }

    void InitGrid()
    {
        // Adds ItemClick as a click handler. Setup is expected to run once, because a second call
        // would add the handler again.
        _itemGrid._onClickActionGameObject += ItemClick;
    }

    void ItemClick(GameObject obj)
    {
        UIDataModel.UIItemListObject itemObj = obj.GetComponent<UIDataModel.UIItemListObject>();

        if (itemObj == null)
            return;

        // The cap is checked only when selecting, so a selected item can always be removed even at
        // 10 entries.
        if (!itemObj._itemHeader._IsBatchSelect)
        {
            if (_batchSellList.Count >= _batchSellMaxCount)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Item_Total_Sell_Restrict_Noti"));
                return;
            }
        }

        // Membership in _batchSellList decides between adding and removing. Adding also requires
        // the header's batch flag to be false.
        if (!_batchSellList.Contains(itemObj._itemHeader))
        {
            bool batchToggle = !itemObj._itemHeader._IsBatchSelect;

            if (batchToggle && _batchSellList.Count < _batchSellMaxCount)
            {
                _batchSellList.Add(itemObj._itemHeader);
                itemObj.SetBatchSelect(batchToggle);
                SetBatchSellList();
            }
        }
        else
        {
            RemoveBatchSellItem(itemObj._itemHeader);
        }        
    }

    void SellGridData()
    {
        var sellList = new System.Collections.ArrayList();

        for (int i = 0; i < _batchSellList.Count; i++)        
            sellList.Add(_batchSellList[i]);         

        BLUtils.SetGameObjectActive(_nonSelectItemObj, sellList.Count < 1);
        _sellGrid.SetData(sellList);
    }

    public void SetBatchSellList()
    {
        long sellprice = 0;

        // Each entry contributes Sell_Gold × HaveCount, summed in a long. For example, 50 × 3 plus
        // 20 × 1 gives 170.
        for (int i = 0; i < _batchSellList.Count; i++)
            sellprice += _batchSellList[i]._Sell_Gold * _batchSellList[i]._HaveCount;

        _tweenScoreSellPrice.StartCounter(sellprice);
        SellGridData();
    }

    void RemoveBatchSellItem(DataForm.ItemHeader header)
    {
        if(_batchSellList.Contains(header))
        {
            _batchSellList.Remove(header);
            // Clears the highlight on every visible grid object with the same item index. If none
            // matched, the flag is cleared on the matching header in the grid's data list instead.
            var itemList = _itemGrid.GetAllItemObject();
            bool isRemoved = false;
            foreach(var item in itemList)
            {
                var itemUI = item as UIDataModel.UIItemListObject;
                if (itemUI._itemHeader != null && itemUI._itemHeader._item_Idx == header._item_Idx)
                {
                    itemUI.SetBatchSelect(false);
                    isRemoved = true;
                }
            }
            if(!isRemoved)
            {
                var dataList = _itemGrid.GetDataList();
                foreach(var dataItem in dataList)
                {
                    var header2 = dataItem as DataForm.ItemHeader;
                    if(header2._item_Idx == header._item_Idx)
                    {
                        header2._IsBatchSelect = false;
                    }
                }
            }
            SetBatchSellList();
        }
    }

    public void OnClickCancel()
    {
        // Clearing the list before SetData means the rebuilt grid and the price total both start
        // empty.
        _batchSellList.Clear();
        SetData();
        SetBatchSellList();
    }

    public void OnClickSell()
    {
        if (_batchSellList.Count <= 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Crest_Store_Sell_Erorr_Noti"));
            return;
        }
        
        var param = string.Empty;

        for (int i = 0; i < _batchSellList.Count; i++)
        {
            // Commas go between indices only. For example, 12, 15 and 30 become "12,15,30".
            param += (i != _batchSellList.Count - 1) ? _batchSellList[i]._item_Idx.ToString() + "," : _batchSellList[i]._item_Idx.ToString();
        }

        Network.ServerControl._RealServer.ShopRuneSellAll(param, new System.Action<string>(result =>
        {
            foreach (var item in _batchSellList)
                QueryData._HeroInfo.UpdateItem(item._item_Idx, 0);
            _batchSellList.Clear();
            SetData();
            SetBatchSellList();
            SetHeroCoin(QueryData._HeroInfo._MemberInfo.hr_point);
        }));
    }

    void SetHeroCoin(int coin)
    {
        BLUtils.SetLabelText(_heroCoin, BLUtils.SetCommaString(coin));
    }
}
