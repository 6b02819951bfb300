/*
 * Drives an inventory popup that lists the player's owned items in a grid filtered by a main tab
 * and a sub tab, shows the selected item's details and sell price, and sells or opens items
 * through server calls. SetItemData pulls item data from QueryData._HeroInfo into _invenItems,
 * CreateGrid filters it by the current sub tab and sorts it into _baseGrid, and InitSelectedBox
 * then selects the first grid entry. A batch sell mode collects up to BatchSellMaxCount items in
 * _batchSellList and sends them in one request, after which data, grid and selection are rebuilt
 * in that order. ItemHeader objects are shared by the inventory list, the grid data and the batch
 * list, so their _IsSelected and _IsBatchSelect flags are reset whenever the grid is rebuilt or
 * batch mode is entered.
 */
using DataForm;
using ExtensionMethods;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPopInven : UIBaseModel
{
    /// <summary>
    /// Main tab order must match _mainTabName and the tab objects of _mainTabControl, because
    /// SetMainTab uses each tab's position as both its enum value and its unique index.
    /// </summary>
    public enum eInvenMainTabType
    {
        Consumable,
        Material,
        Soul,
        Box,
    }

    /// <summary>
    /// Values index _subTabName directly and are stored as each sub tab's unique index; None has no
    /// name entry and marks item types that no tab shows.
    /// </summary>
    public enum eInvenSubTabType
    {
        Exp,
        Consumable,
        Gear,
        Jewel,
        Enchant,
        Hero,
        Crest,
        Box,
        None,
    }

    public UIBaseGrid _baseGrid;
    public UIDataModel.UIItemListObject _detailItem;
    public GameObject _popSellItem;
    public GameObject _popUsePackageItem;
    public GameObject _popOffset;

    public GameObject _deateilPanel;
    public UITweenScore _tweenScoreSellPrice;
    /// <summary>
    /// Slot widgets for the batch sell preview; SetBatchSellList indexes the first
    /// BatchSellMaxCount entries, so the list needs at least that many.
    /// </summary>
    public List<UIDataModel.UIItemListObject> _batchSellItemPos;

    public UITabButton_Control _mainTabControl;
    public UITabButton_Control _subTabControl;

    public GameObject _sellBtnInfo;
    public GameObject _sellPriceInfo;
    public GameObject _batchSellInfo;
    public GameObject _useInfo;
    public GameObject _defaultInfo;
    public UILabel _noHaveItem;
    public UILabel _nonSelectItem;

    private const int BatchSellMaxCount = 12;
    /// <summary>
    /// True while the batch sell panel is open; OnClickItem then toggles items in _batchSellList
    /// instead of changing the single selection.
    /// </summary>
    private bool _batchSellMode = false;

    public enum eItemSortType
    {
        all = -5,
        Consumable = -6,
        Material = -7,
        HeroSoulStone = -8
    }

    public eInvenMainTabType _currentMainTab = eInvenMainTabType.Consumable;
    public eInvenSubTabType _currentSubTab = eInvenSubTabType.Exp;

    /// <summary>
    /// Grid widget currently highlighted for single selection; null when the grid is empty, which
    /// makes BtnSell and BtnUsePackage do nothing.
    /// </summary>
    private UIDataModel.UIItemListObject _selected;

    private List<ItemHeader> _batchSellList = new List<ItemHeader>();
    /// <summary>
    /// Owned items across all tabs that pass IsInvenItem with a count above zero; CreateGrid
    /// filters this per sub tab.
    /// </summary>
    private List<ItemHeader> _invenItems = new List<ItemHeader>();
    /// <summary>
    /// Gold-type items found by SetItemData, which appends to this list but does not clear it;
    /// GoldItemCheck offers to sell its contents.
    /// </summary>
    private List<ItemHeader> _goldItems = new List<ItemHeader>();
    private List<PacketModel.SubItemInfo> _itemDatainfos = new List<PacketModel.SubItemInfo>();
    private List<string> _mainTabName = new List<string>();
    private List<string> _subTabName = new List<string>();

    public override void Create()
    {
        base.Create();

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1.0f);


        // Setup must load the item data before GoldItemCheck reads _goldItems; InitGrid then
        // routes item clicks from the grid.
        Setup();
        GoldItemCheck();
        InitGrid();        
    }

    /// <summary>
    /// Reloads data and rebuilds the grid for the current tabs without touching tab state; passed
    /// as the completion callback to the package select popups.
    /// </summary>
    public override void RefreshUI()
    {
        SetItemData();
        CreateGrid();
        InitSelectedBox();
    }

    /// <summary>
    /// Order must follow eInvenMainTabType, since SetMainTab looks names up by tab position.
    /// </summary>
    private void SetMainTabName()
    {
        _mainTabName.Add("inven_consumption_tap");
        _mainTabName.Add("inven_stuff_tap");
        _mainTabName.Add("main_rolldown_menu_part");
        _mainTabName.Add("inven_box_tap");
    }

    /// <summary>
    /// Order must follow eInvenSubTabType from Exp to Box, since SetSubTab looks names up by the
    /// enum's integer value.
    /// </summary>
    private void SetSubTabName()
    {
        _subTabName.Add("inven_exp_tap"); // eInvenSubTabType.Exp
        _subTabName.Add("inven_use_tap"); // Consumable,
        _subTabName.Add("inven_gear_tap"); // Gear,
        _subTabName.Add("inven_jewel_tap"); // Jewel,
        _subTabName.Add("inven_upgrade_tap"); // eInvenSubTabType.Enchant
        _subTabName.Add("inven_hero_soul_tap"); // eInvenSubTabType.Hero
        _subTabName.Add("inven_sentence_tap"); // eInvenSubTabType.Crest
        _subTabName.Add("inven_box_tap"); // Box,
    }

    /// <summary>
    /// Hides all five info panels, then shows the set for the requested mode: batch sell shows the
    /// batch list and a price reset to zero; otherwise the Box sub tab shows the use button, and
    /// every other sub tab shows the sell button and price.
    /// </summary>
    private void SetDetailInfo(bool isBatchSell = false)
    {
        _sellPriceInfo.SetActive(false);
        _sellBtnInfo.SetActive(false);
        _batchSellInfo.SetActive(false);
        _useInfo.SetActive(false);
        _defaultInfo.SetActive(false);

        if (isBatchSell)
        {
            // Clearing both flags on every grid entry lets OnClickItem treat each item as
            // unselected the first time it is toggled; _selected itself is only unhighlighted, not
            // cleared.
            InitDataSelected();

            if (_selected != null)
            {
                _selected.SetActiveSelect(false);
            }

            _batchSellInfo.SetActive(true);
            _sellPriceInfo.SetActive(true);
            _tweenScoreSellPrice.StartCounter(0);
            // A batch always starts from an empty list, so SetBatchSellList hides all twelve slots
            // here.
            _batchSellList.Clear();
            SetBatchSellList();
            _nonSelectItem.gameObject.SetActive(false);
        }
        else
        {
            // Leaving batch mode here means a tab change or a finished sale also exits it.
            _batchSellMode = false;
            _defaultInfo.SetActive(true);

            switch (_currentSubTab)
            {
                case eInvenSubTabType.Box:
                    {
                        _useInfo.SetActive(true);
                        break;
                    }
                default:
                    {
                        _sellBtnInfo.SetActive(true);
                        _sellPriceInfo.SetActive(true); 
                        break;
                    }
            }
        }
    }

    private void SetMainTab()
    {
        _mainTabControl.Setup(MainTabChange);

        var tabs = _mainTabControl.GetTabObjects();

        for (int i = 0; i < tabs.Count; i++)
        {
            // Tab position doubles as the enum value, so the tab at index (int)_currentMainTab
            // starts enabled.
            if (i == (int)_currentMainTab)
            {
                tabs[i].EnableTab();
            }
            else
            {
                tabs[i].DisableTab();
            }

            tabs[i].SetTabName(DataString.GetUIString(_mainTabName[i]));
            // MainTabChange casts this index back to eInvenMainTabType.
            tabs[i].SetUniqueIndex(i);

            // Only the Box tab can show a notification badge, and only while
            // UIContentChecker.InvenGetNewBox reports a new box; MainTabChange removes it.
            if (i == (int)eInvenMainTabType.Box &&
                UIContentChecker.InvenGetNewBox())
            {
                tabs[i].ShowNoti();
            }
        }
    }

    /// <summary>
    /// Each main tab maps to at least one sub tab, which SetSubTab relies on when it reads element
    /// 0; Crest is not listed under any main tab.
    /// </summary>
    private List<eInvenSubTabType> GetSubTabList(eInvenMainTabType mainTabType)
    {
        var subTabList = new List<eInvenSubTabType>();

        switch (mainTabType)
        {
            case eInvenMainTabType.Consumable:
                subTabList.Add(eInvenSubTabType.Exp);
                subTabList.Add(eInvenSubTabType.Consumable);
                break;
            case eInvenMainTabType.Material:
                subTabList.Add(eInvenSubTabType.Gear);
                subTabList.Add(eInvenSubTabType.Jewel);
                subTabList.Add(eInvenSubTabType.Enchant);
                break;
                
            case eInvenMainTabType.Soul:
                subTabList.Add(eInvenSubTabType.Hero);
                break;
            case eInvenMainTabType.Box:
                subTabList.Add(eInvenSubTabType.Box);
                break;
        }

        return subTabList;
    }

    /// <summary>
    /// Shows one tab object per sub tab of the current main tab and hides the rest. Example:
    /// Material gives Gear, Jewel and Enchant, so tabs 0 to 2 show names from _subTabName[2], [3]
    /// and [4] with unique indexes 2, 3 and 4, tab 0 is enabled, and any later tabs are hidden.
    /// </summary>
    private void SetSubTab()
    {
        var tabs = _subTabControl.GetTabObjects();
        var subTabList = GetSubTabList(_currentMainTab);

        for (int i = 0; i < tabs.Count; i++)
        {
            if (subTabList.Count <= i)
            {
                tabs[i].Hide();
                continue;
            }

            if (i == 0)
            {
                tabs[i].EnableTab();
            }
            else
            {
                tabs[i].DisableTab();
            }

            tabs[i].Show();
            tabs[i].SetTabName(DataString.GetUIString(_subTabName[(int)subTabList[i]]));
            tabs[i].SetUniqueIndex((int)subTabList[i]);
        }

        // The first sub tab becomes current to match the tab enabled above, so switching the main
        // tab always resets the sub tab.
        _currentSubTab = subTabList[0];
    }

    /// <summary>
    /// Order matters: the sub tab must be set before SetDetailInfo and CreateGrid, because both
    /// read _currentSubTab.
    /// </summary>
    private void MainTabChange(UITabButton obj)
    {
        _currentMainTab = (eInvenMainTabType)obj.GetUniqueIndex();

        if(_currentMainTab == eInvenMainTabType.Box)
        {
            // Opening the Box tab confirms new boxes with the hero info and removes the badge.
            QueryData._HeroInfo.ConfirmNewBox();
            obj.HideNoti();
        }

        SetSubTab();
        SetDetailInfo(false);
        CreateGrid();
        InitSelectedBox();
    }

    private void SubTabChange(UITabButton obj)
    {
        // SetSubTab stored the eInvenSubTabType value as the unique index, so the cast is direct.
        _currentSubTab = (eInvenSubTabType)obj.GetUniqueIndex();
        SetDetailInfo(false);
        CreateGrid();
        InitSelectedBox();
    }

    public override void Exit()
    {
        base.Exit();
        _invenItems.Clear();
    }

    /// <summary>
    /// Full rebuild: registers tab callbacks, loads data, fills the name lists, builds both tab
    /// rows, resets the info panels, then builds the grid and selects its first entry. OnSellDone
    /// also calls it after an item runs out.
    /// </summary>
    public void Setup()
    {
        _mainTabControl.Setup(MainTabChange);
        _subTabControl.Setup(SubTabChange);

        SetItemData();
        SetMainTabName();
        SetSubTabName();
        SetMainTab();
        SetSubTab();
        SetDetailInfo(false);
        CreateGrid();
        InitSelectedBox();
    }

    /// <summary>
    /// Rebuilds _invenItems from the hero's item list, keeping only inventory-type items with a
    /// count above zero; zero-count entries are dropped, which is how sold items leave the grid.
    /// </summary>
    private void SetItemData()
    {
        _itemDatainfos.Clear();
        _invenItems.Clear();
        _itemDatainfos = QueryData._HeroInfo.GetItemList();

        for (int i = 0; i < _itemDatainfos.Count; i++)
        {
            PacketModel.SubItemInfo info = _itemDatainfos[i];
            ItemHeader itemHeader = ItemHeader.GetItemHeader(info.item_index);

            if (IsInvenItem(itemHeader) &&
                info.item_count > 0)
            {
                _invenItems.Add(itemHeader);

                // Gold items also go to _goldItems for the sell-all prompt in GoldItemCheck.
                if (itemHeader._item_Type_Idx == eItem_Type_Idx.Gold_Item)
                {
                    _goldItems.Add(itemHeader);
                }
            }
        }
    }

    /// <summary>
    /// When gold items are owned, asks whether to sell them all and quotes the summed value.
    /// Example: two gold items worth 500 each, with 3 and 2 owned, give 500*3 + 500*2 = 2500.
    /// Confirming sends _goldItems through BatchSellProtocol.
    /// </summary>
    private void GoldItemCheck()
    {
        if (_goldItems.Count > 0)
        {
            long goldItemSellValue = 0;
            _goldItems.ForEach(obj =>
            {
                goldItemSellValue += obj._Sell_Gold * obj._HaveCount;
            });

            BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_1,
                DataString.GetUIString("inven_goldsell_pop_dec", new string[]
                { "<>value<>",BLUtils.SetCommaString(goldItemSellValue)}), 
                DataString.GetUIString("common_pop_button_ok_button"),
                DataString.GetUIString("common_pop_button_cancel_button"), isOk =>
                {
                    if (isOk)
                    {
                        BatchSellProtocol(_goldItems);
                    }
                });
        }
    }

    /// <summary>
    /// Shows the detail widget only when the grid has entries; otherwise shows the empty and
    /// no-selection labels and resets the price to zero.
    /// </summary>
    private void CheckEmptyItem()
    {
        bool notHaveItem = IsEmptyItem();

        _detailItem.gameObject.SetActive(!notHaveItem);
        _nonSelectItem.gameObject.SetActive(notHaveItem);
        _noHaveItem.gameObject.SetActive(notHaveItem);

        if (notHaveItem)
        {
            _tweenScoreSellPrice.StartCounter(0);
        }
    }

    private bool IsEmptyItem()
    {
        // Checks the grid's data list rather than _invenItems, so it reports emptiness for the
        // current sub tab only.
        ArrayList values = _baseGrid.GetDataList();
        return values.Count < 1;
    }

    /// <summary>
    /// Item kinds outside these predicates never enter _invenItems and so appear on no tab.
    /// </summary>
    private bool IsInvenItem(ItemHeader header)
    {
        return header.IsInvenMaterial() ||
            header.IsPieceInvenHeroSoul() ||
            header.IsFinishSoul() ||
            header.IsInvenConsumable() ||
            header.IsBox() ||
            header.IsJewel();
    }

    private void SetItemDetailPanel(ItemHeader header)
    {
        _detailItem.SetDetail(header, UIDataModel.eItemDetailType.normal);
        // Shows the unit sell price, not price times count as the batch total does.
        _tweenScoreSellPrice.StartCounter(header._Sell_Gold);
    }

    public void InitGrid()
    {
        // Routes grid item clicks to OnClickItem; Create calls this once.
        _baseGrid._onClickActionGameObject += OnClickItem;
    }

    public void OnClickItem(GameObject go)
    {
        var component = go.GetComponent<UIDataModel.UIItemListObject>();

        if (component == null)
        {
            return;
        }

        // In batch mode a click toggles the item: an item already in the list is removed;
        // otherwise it is added only when it is not already flagged and fewer than
        // BatchSellMaxCount are listed, so a thirteenth item is ignored.
        if(_batchSellMode)
        {
            if(!_batchSellList.Contains(component._itemHeader))
            {
                bool selected = !component._itemHeader._IsBatchSelect;

                if(selected && _batchSellList.Count < BatchSellMaxCount)
                {
                    _batchSellList.Add(component._itemHeader);
                    component.SetBatchSelect(selected);
                    SetBatchSellList();
                }
            }
            else
            {
                RemoveBatchSellItem(component._itemHeader);
            }
            
        }
        else
        {
            // Single selection: clears the data flags, unhighlights the old widget, highlights the
            // clicked one and shows its details.
            InitDataSelected();

            if (_selected != null)
            {
                _selected.SetActiveSelect(false);
            }

            component.SetActiveSelect(true);
            _selected = component;
            SetItemDetailPanel(_selected._itemHeader);
        }
    }

    /// <summary>
    /// Finds the grid widget whose header has the given item index, skipping widgets with no
    /// header; returns null when the item is no longer in the grid.
    /// </summary>
    private UIDataModel.UIItemListObject FindItem(int idx)
    {
        var items = _baseGrid.GetAllItemObject();

        foreach (var child in items)
        {
            var item = child as UIDataModel.UIItemListObject;

            if(item._itemHeader == null)
            {
                continue;
            }

            if(item._itemHeader._item_Idx == idx)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Fills the twelve preview slots from _batchSellList, hides unused ones, and counts up to the
    /// total of sell price times owned count. Example: an item of 100 gold with 3 owned and one of
    /// 50 gold with 4 owned give 300 + 200 = 500, with slots 2 to 11 hidden.
    /// </summary>
    public void SetBatchSellList()
    {
        long goldValue = 0;

        for (int i = 0; i < BatchSellMaxCount; i++)
        {
            if (i >= _batchSellList.Count)
            {
                _batchSellItemPos[i].gameObject.SetActive(false);
                continue;
            }

            _batchSellItemPos[i].gameObject.SetActive(true);
            _batchSellItemPos[i].SetData(_batchSellList[i]);
            goldValue += _batchSellList[i]._Sell_Gold * _batchSellList[i]._HaveCount;
        }

        _tweenScoreSellPrice.StartCounter(goldValue);
    }

    /// <summary>
    /// Resets both selection flags on every entry in the current grid data; every entry must be an
    /// ItemHeader, or the foreach cast throws.
    /// </summary>
    private void InitDataSelected()
    {
        ArrayList values = _baseGrid.GetDataList();

        foreach (ItemHeader value in values)
        {
            value._IsSelected = false;
            value._IsBatchSelect = false;
        }
    }

    /// <summary>
    /// Resets the flags on all inventory items, not only the visible ones, then keeps those whose
    /// type maps to the current sub tab, sorts them and hands them to the grid.
    /// </summary>
    public void CreateGrid()
    {
        ArrayList dataList = new ArrayList();
        _invenItems.ForEach(child =>
        {
            // 선택상태 초기화, 선택 버튼 비활성화 초기화.

            child._IsSelected = false;
            child._IsBatchSelect = false;

            eInvenSubTabType tabType = GetTabTypeVIaItemType(child._item_Type_Idx);

            if (tabType == _currentSubTab)
            {
                dataList.Add(child);
            }
        });

        SortData(ref dataList);
        _baseGrid.SetData(dataList);

        CheckEmptyItem();
    }

    /// <summary>
    /// Maps each item type to the sub tab that lists it; unmapped types return None, which is never
    /// a current sub tab, so they are not shown.
    /// </summary>
    private eInvenSubTabType GetTabTypeVIaItemType(eItem_Type_Idx type)
    {
        switch (type)
        {
            //경험치 물약
            case eItem_Type_Idx.Hero_Exp_Potion:
                return eInvenSubTabType.Exp;
            //자동 전투 이용권, 황금, 동료 영입권
            case eItem_Type_Idx.AutoPlay_Ticket:
            case eItem_Type_Idx.Gold_Item:
            case eItem_Type_Idx.Complete_Hero_Ticket:
                return eInvenSubTabType.Consumable;
            //장비강화재료, 기타
            case eItem_Type_Idx.Meterial_Gear:
            case eItem_Type_Idx.Meterial:
                return eInvenSubTabType.Gear;
            case eItem_Type_Idx.Jewel:
                return eInvenSubTabType.Jewel;

            //장인의 도구, 각인 재료, 문장 제작 키트
            case eItem_Type_Idx.Meterial_Smelt:
            case eItem_Type_Idx.Meterial_Hero:
            case eItem_Type_Idx.Enchant_Item:
                return eInvenSubTabType.Enchant;
            // 영혼석.
            case eItem_Type_Idx.Soul:
            case eItem_Type_Idx.Complete_Hero_Soul:
            case eItem_Type_Idx.Finish_Soul:
                return eInvenSubTabType.Hero;
            //문장
            case eItem_Type_Idx.Crest:
                return eInvenSubTabType.Crest;
            case eItem_Type_Idx.Soul_Box:
            case eItem_Type_Idx.Crest_Box:
            case eItem_Type_Idx.Package:
            case eItem_Type_Idx.Box_Random:
            case eItem_Type_Idx.Box_Choice_Hero:
            case eItem_Type_Idx.Box_Choice_Item:
                return eInvenSubTabType.Box;

            default:
                return eInvenSubTabType.None;
        }
    }

    private bool IsBoxTab()
    {
        return _currentSubTab == eInvenSubTabType.Box;
    }

    /// <summary>
    /// Drops the old selection and selects the first sorted grid entry, showing its details; with
    /// an empty grid _selected stays null.
    /// </summary>
    private void InitSelectedBox()
    {
        if (_selected != null)
        {
            _selected.SetActiveSelect(false);
        }

        _selected = null;

        ArrayList values = _baseGrid.GetDataList();
        ItemHeader value = values.Count <= 0 ? null : values[0] as ItemHeader;

        if (value != null)
        {
            // Assumes the grid has a widget for its first data entry; a null here would throw on
            // GetComponent.
            GameObject firstItem = _baseGrid.GetItemGameObject(value._item_Idx);
            _selected = firstItem.GetComponent<UIDataModel.UIItemListObject>();
            _selected.SetActiveSelect(true);
            SetItemDetailPanel(value);
        }
    }

    /// <summary>
    /// Sorts by grade descending, then by item index descending. The sub-option chain of type,
    /// grade, price, count and name runs only when both of those tie, that is, for entries with the
    /// same item index. The sorted order is copied back into the same ArrayList.
    /// </summary>
    private void SortData(ref ArrayList datas)
    {
        if (datas == null ||
            datas.Count == 0)
        {
            return;
        }

        List<ItemHeader> dataList = datas.ToList<ItemHeader>();

        dataList.Sort((x, y) =>
        {
            int compare = 0;
            compare = CompareItemGrade(x, y);

            if (compare == 0)
            {
                compare = CompareIndex(x, y);
            }

            // SortSubOption returns early when compare is non-zero and otherwise updates it
            // through the ref; its return value is not used.
            SortSubOption(x, y, ref compare);
            return compare;
        });

        datas.Clear();

        for (int i = 0; i < dataList.Count; i++)
        {
            datas.Add(dataList[i]);
        }
    }

    /// <summary>
    /// Ascending bool compare, so non-material items come before materials.
    /// </summary>
    private int CompareTypeMaterial(ItemHeader x, ItemHeader y)
    {
        return x.IsInvenMaterial().CompareTo(y.IsInvenMaterial());
    }

    /// <summary>
    /// Consumables come first, since y is compared to x and true sorts after false; ties fall back
    /// to item type ascending.
    /// </summary>
    private int CompareTypeComsumable(ItemHeader x, ItemHeader y)
    {
        int compare = y.IsInvenConsumable().CompareTo(x.IsInvenConsumable());

        if (compare == 0)
        {
            compare = CompareItemType(x, y);
        }

        return compare;
    }

    private int CompareItemType(ItemHeader x, ItemHeader y)
    {
        return x._item_Type_Idx.CompareTo(y._item_Type_Idx);
    }

    /// <summary>
    /// Comparing y against x gives descending order, highest grade first; the price, name, count
    /// and index comparers below use the same reversal.
    /// </summary>
    private int CompareItemGrade(ItemHeader x, ItemHeader y)
    {
        return y._Item_Grade_Idx.CompareTo(x._Item_Grade_Idx);
    }

    private int CompareSellPrice(ItemHeader x, ItemHeader y)
    {
        return y._Sell_Gold.CompareTo(x._Sell_Gold);
    }

    private int CompareItemName(ItemHeader x, ItemHeader y)
    {
        // Culture-sensitive string compare, reversed, so names sort from last to first.
        return y._Item_Name.CompareTo(x._Item_Name);
    }

    private int CompareHaveCount(ItemHeader x, ItemHeader y)
    {
        return y._HaveCount.CompareTo(x._HaveCount);
    }

    private int CompareIndex(ItemHeader x, ItemHeader y)
    {
        return y._item_Idx.CompareTo(x._item_Idx);
    }

    private int SortSubOption(ItemHeader xObj, ItemHeader yObj, ref int compare)
    {
        if (compare != 0)
        {
            return compare;
        }

        // 기존 타입 분류.
        compare = CompareItemType(xObj, yObj);
        if (compare != 0)
        {
            return compare;
        }

        // 기존 등급순.
        compare = CompareItemGrade(xObj, yObj);
        if (compare != 0)
        {
            return compare;
        }

        // 판매가순.
        compare = CompareSellPrice(xObj, yObj);
        if (compare != 0)
        {
            return compare;
        }

        // 보유량
        compare = CompareHaveCount(xObj, yObj);
        if (compare != 0)
        {
            return compare;
        }

        // 이름순.
        compare = CompareItemName(xObj, yObj);
        return compare;
    }

    /// <summary>
    /// Callback from the sell popup: when the item ran out, a full Setup rebuild removes it from
    /// the grid; otherwise only the selected widget and the details are refreshed with the new
    /// count.
    /// </summary>
    public void OnSellDone(UIDataModel.UIItemListObject item)
    {
        if (IsUpdateAll(item))
        {
            Setup();
            InitSelectedBox();
        }
        else
        {
            // Relies on _selected still being the sold item's widget, since the popup was opened
            // for it.
            _selected.SetBaseGridData(_selected._itemHeader);
            SetItemDetailPanel(_selected._itemHeader);
        }
    }

    private bool IsUpdateAll(UIDataModel.UIItemListObject item)
    {
        return item._itemHeader._HaveCount == 0;
    }

    private bool IsNoHaveSelectedItem()
    {
        return _selected == null;
    }

    public void BtnSell()
    {
        if (!IsNoHaveSelectedItem())
        {
            // The popup is cloned under _popOffset and receives OnSellDone so the grid updates
            // after the sale.
            var copy = BLUtils.CopyGameObjectWithParent(_popSellItem, _popOffset);
            var pop = copy.GetComponent<UIPopSellItem>();
            pop.Setup(_selected, OnSellDone);
        }
    }

    public void BtnOpenBatchSellInfo()
    {
        // Batch mode can only open when the current sub tab has items.
        if(!IsEmptyItem())
        {
            _batchSellMode = true;
            SetDetailInfo(_batchSellMode);
        }
        
    }

    public void BtnBatchSell()
    {
        if(_batchSellList.Count > 0)
        {
            BatchSellProtocol(_batchSellList);
        }
    }

    /// <summary>
    /// Sells every item in list in one request. The indices are joined by commas with no trailing
    /// one, so items 101, 205 and 309 give "101,205,309". The gold total is computed before the
    /// call, so the success notice shows the pre-sale amount.
    /// </summary>
    private void BatchSellProtocol(List<ItemHeader> list)
    {
        string itemidxList = string.Empty;
        long totalGold = 0;

        for (int i = 0; i < list.Count; i++)
        {
            itemidxList += i != list.Count - 1 ? list[i]._item_Idx.ToString() + "," : list[i]._item_Idx.ToString();
            totalGold += list[i]._Sell_Gold * list[i]._HaveCount;
        }

        Network.ServerControl._RealServer.ItemSellAll(itemidxList,
            result =>
            {
                // On response each sold item's count is set to zero locally, so SetItemData drops
                // it from the grid.
                foreach (ItemHeader header in list)
                {
                    QueryData._HeroInfo.UpdateItem(header._item_Idx, 0);
                }

                // Empties the list that was passed in, which is _goldItems or _batchSellList
                // depending on the caller; clearing it before SetBatchSellList hides all preview
                // slots.
                list.Clear();
                UIManager._Instance.UpdateTopMenu();

                if (_batchSellMode)
                {
                    SetBatchSellList();
                }

                SetItemData();
                CreateGrid();
                CreatePopNotice.InvenSellSuccess(totalGold);

                // Selection and detail panels are reset after the grid is rebuilt;
                // SetDetailInfo(false) also ends batch mode.
                InitSelectedBox();
                SetDetailInfo(false);
            });
    }

    public void BtnBatchSellCancel()
    {
        _batchSellMode = false;
        // RemoveBatchSellItem removes from _batchSellList, so the loop walks a copy; removing
        // while enumerating the live list would throw.
        var cancelList = new List<ItemHeader>();
        _batchSellList.ForEach(obj =>
        {
            cancelList.Add(obj);
        });

        for (int i = 0; i < cancelList.Count; i++)
        {
            RemoveBatchSellItem(cancelList[i]);
        }

        // Batch mode is already false, so this restores the normal sell or use panel.
        SetDetailInfo(_batchSellMode);
    }

    public void BtnBack()
    {
        UIPopUpStack.BackOrExitProc();
    }

    public void BtnBatchSellItemRemove(GameObject ob)
    {
        UIDataModel.UIItemListObject item = ob.GetComponent<UIDataModel.UIItemListObject>();
        RemoveBatchSellItem(item._itemHeader);
    }

    /// <summary>
    /// Removes the item from the batch list and clears the highlight on its grid widget, or, when
    /// no widget matches, clears _IsBatchSelect on the grid's data entry; it then redraws the
    /// preview and total. Does nothing if the item is not listed.
    /// </summary>
    private void RemoveBatchSellItem(ItemHeader header)
    {
        if (_batchSellList.Contains(header))
        {
            _batchSellList.Remove(header);

            var gridObjs = _baseGrid.GetAllItemObject();
            bool find = false;

            foreach (var one in gridObjs)
            {
                UIDataModel.UIItemListObject component = one as UIDataModel.UIItemListObject;
                if (component._itemHeader != null)
                {
                    if (component._itemHeader._item_Idx == header._item_Idx)
                    {
                        component.SetBatchSelect(false);
                        find = true;
                    }
                }
            }

            if (!find)
            {
                ArrayList values = _baseGrid.GetDataList();
                foreach (var data in values)
                {
                    ItemHeader grid_info = data as ItemHeader;

                    if (grid_info._item_Idx == header._item_Idx)
                    {
                        grid_info._IsBatchSelect = false;
                    }
                }
            }

            SetBatchSellList();
        }
    }

    public void BtnUsePackage()
    {
        if (!IsNoHaveSelectedItem())
        {

            ItemHeader info = _selected._itemHeader;

            // Choice boxes open a selection popup that calls RefreshUI when done; other boxes and
            // packages use the generic use popup.
            if(info._item_Type_Idx == eItem_Type_Idx.Box_Choice_Hero)
            {
                CreateHeroPackageSelectPopup(info._item_Idx);
                return;
            }
            else if(info._item_Type_Idx == eItem_Type_Idx.Box_Choice_Item)
            {
                CreateItemPackageSelectPopup(info._item_Idx);
                return;
            }

            var copy = BLUtils.CopyGameObjectWithParent(_popUsePackageItem, _popOffset);
            var pop = copy.GetComponent<UIPopPacekageUse>();

            // After use, data and grid are rebuilt; if the same item index is still present it is
            // reselected, otherwise the first entry is, so the selection stays put while some of
            // the item remains.
            pop.Setup(_selected._itemHeader, () =>
            {
                UIManager._Instance.UpdateTopMenu();

                if (_batchSellMode)
                {
                    SetBatchSellList();
                }

                SetItemData();
                CreateGrid();

                // The old _selected widget belongs to the grid from before CreateGrid, so the
                // widget is looked up again by item index.
                var item = FindItem(info._item_Idx);

                if(item != null)
                {
                    _selected = item;
                    item.SetActiveSelect(true);
                    SetItemDetailPanel(item._itemHeader);
                }
                else
                {
                    InitSelectedBox();
                }
            });
        }
    }

    private void CreateHeroPackageSelectPopup(int packageIdx)
    {
        GameObject clone = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopSummonSelect);
        var pop = clone.GetComponent<UIPopSoulPackageSelectPopup>();
        pop.Create();
        pop.Setup(packageIdx, RefreshUI);
    }

    private void CreateItemPackageSelectPopup(int packageIdx)
    {
        GameObject clone = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopItemSelect);
        var pop = clone.GetComponent<UIPopPackageSelectPopup>();
        pop.Create();
        pop.SetupPackageSelect(packageIdx, RefreshUI);
    }
}
