/*
 * Manages the jewel sockets of one equipment part on a hero. Setup stores the hero, the part and
 * its equipped item and registers click handlers. SetUI builds the sort lists, then draws the
 * item, the slots from the Jewel_Slot_Base table and a filtered grid of owned jewels. Clicking a
 * grid jewel selects it, and Click_EquipJewel switches to equip mode and highlights matching open
 * slots. A slot click then equips or swaps (after confirmation) or, in unequip mode, offers
 * removal. Server equip, unequip and synthesis calls run the shared success callback so the owner
 * can refresh.
 */
using DataTable;
using UIDataModel;
using PacketModel;
using UnityEngine;
using System.Collections.Generic;
using System;
using Network;
using QueryForm;

public class Jewel_ContentPage : UIContentPage {

	/// <summary>
	/// Decides what a slot click does: equip the selected jewel, or offer to remove the slot's
	/// jewel.
	/// </summary>
	public enum eJewelActionStyle
	{
		None,
		JewelEquip,
		JewelUnEquip
	}

	/// <summary>
	/// These values are also stored as the sort popup's item data, so GradeUp is 1 and GradeDn is
	/// 2.
	/// </summary>
	public enum eSortJewelGrade
	{
		None,
		GradeUp,
		GradeDn,
	}

	public UIItemObject _itemInfo;
	public Jewel_Slot_Info _selectJewlInfo;
	public UILabel _warPoint;

	/// <summary>
	/// UI slot i stands for server slot_no i + 1.
	/// </summary>
	public List<Jewel_Slot_Info> _defaultSlotList;
	public GameObject _defaultSlotObj;

	public UIBaseGrid _grid;
	public GameObject _blankList;
	public GameObject _selectJewelInfoObj;
	public GameObject _nonSelectJewel;

	public UIButtonToogle _btnSynthesis;
	public UIButtonToogle _btnEquip;
    
    public UIPopupList _sortJewelTypeList;
    public UIPopupList _sortStyleList;

    public UILabel _sortJewelLabel;
    public UILabel _sortStyleLabel;

    /// <summary>
    /// Starts in unequip mode, so a slot click before Click_EquipJewel offers removal.
    /// </summary>
    private eJewelActionStyle _curActionStyle = eJewelActionStyle.JewelUnEquip;
    /// <summary>
    /// 0 shows all jewels; 1 to 5 match the popup items and filter by Jewel_Slot_Type_Idx.
    /// </summary>
    private int _sortJewelType = 0;
    /// <summary>
    /// Starts at 0 (None), which like GradeUp is not GradeDn and so requests the same list order as
    /// GradeUp.
    /// </summary>
    private int _sortStyle = 0;

    eItem_Parts_Idx _currentPartsIdx;
    /// <summary>
    /// Part shown last time, used to clear slot equip effects when the part changes.
    /// </summary>
    eItem_Parts_Idx _beforePartsIdx;


    private DataForm.BaseStats _BaseStatsInfo { get; set; }

    QueryForm.HeroInfoData _currentHero;
	PacketModel.SubHeroEquipment _currentEquipItem; //선택된 아이템 대표 1개
	/// <summary>
	/// Set by a slot click and reset in SetJewelSlotInfo; the equip and unequip callbacks act on
	/// it.
	/// </summary>
	Jewel_Slot_Info _selectSlotInfo;

	UnitStat _stats;
    [HideInInspector]
	public JewelListItemObject _selectJewelObj;

    private DataForm.BaseStats GetTableBaseStat(eUnitName name)
    {
        return GameData.GetTable<DataTable.Stats>().GetData(name);
    }

    public override void Setup(QueryForm.HeroInfoData data, eItem_Parts_Idx parts)
	{
		_currentHero = data;
		_currentPartsIdx = parts;

        // Runs after _currentPartsIdx is updated, so it compares the new part with the one shown
        // before.
        SetChangeEquipPart();

		_currentEquipItem = QueryData._HeroInfo.GetEquipItemToPart(data._heroInfo.hero_no, (int)parts);
        _BaseStatsInfo = GetTableBaseStat((eUnitName)_currentHero._heroInfo.hero_seq);

        RegistOnClickEvent();
    }

    void SetChangeEquipPart()
    {
        if (_beforePartsIdx != _currentPartsIdx)
        {
            // The first setup (previous part None) has no old effects to clear.
            if(_beforePartsIdx != eItem_Parts_Idx.None)
            {
                _defaultSlotList.ForEach(o => o.SetEquipEff(false));
            }
        }

        _beforePartsIdx = _currentPartsIdx;
    }

    void RegistOnClickEvent()
    {
        // Grid 아이템 클릭 이벤트, 장착 슬롯 클릭 이벤트 등록
        _grid._onClickActionGameObject = OnClickJewel;
        _defaultSlotList.ForEach(obj =>
        {
            // Plain assignment replaces any earlier handler, so registering from Setup, SetUI and
            // RefreshUI leaves one handler per slot.
            UIEventListener.Get(obj.gameObject).onClick = OnClickJewelSlot;
        });
    }

	public void SetSortInfo()
	{

        _sortJewelTypeList.Clear();
        // The item data 0 to 5 are the values that OnChangeJewelType copies into _sortJewelType.
        _sortJewelTypeList.AddItem(DataString.GetUIString("common_heroset_tap_total"), 0);
        _sortJewelTypeList.AddItem(DataString.GetUIString("red_slot"), 1);
        _sortJewelTypeList.AddItem(DataString.GetUIString("blue_slot"), 2);
        _sortJewelTypeList.AddItem(DataString.GetUIString("yellow_slot"), 3);
        _sortJewelTypeList.AddItem(DataString.GetUIString("green_slot"), 4);
        _sortJewelTypeList.AddItem(DataString.GetUIString("white_slot"), 5);
        _sortJewelTypeList.value = DataString.GetUIString("common_heroset_tap_total");

        _sortStyleList.Clear();
        _sortStyleList.AddItem(DataString.GetUIString("Jewel_List_Star_Grade_High"), (int)eSortJewelGrade.GradeUp);
        _sortStyleList.AddItem(DataString.GetUIString("Jewel_List_Star_Grade_Low"), (int)eSortJewelGrade.GradeDn);
        _sortStyleList.value = DataString.GetUIString("Jewel_List_Star_Grade_High");
        
        // The delegates bind by method name, so renaming OnChangeJewelType or OnChangeSortStyle
        // breaks them silently.
        EventDelegate ed1 = new EventDelegate();
        ed1.target = this;
        ed1.methodName = "OnChangeJewelType";

        EventDelegate ed2 = new EventDelegate();
        ed2.target = this;
        ed2.methodName = "OnChangeSortStyle";

        // Clearing before Add keeps repeated SetUI calls from registering the handlers twice.
        _sortJewelTypeList.onChange.Clear();
        _sortJewelTypeList.onChange.Add(ed1);
        _sortStyleList.onChange.Clear();
        _sortStyleList.onChange.Add(ed2);
    }

    public override void RefreshUI()
    {
        // Same as SetUI but without SetSortInfo, so the chosen filter and sort survive a refresh.
        SetupBaseItem(_currentEquipItem);
        SetJewelSlotInfo();
        SetWarPoint();
        CreateJewelGrid();

        RegistOnClickEvent();
    }

    public override void SetUI()
    {
        SetSortInfo();
        SetupBaseItem(_currentEquipItem);
        SetJewelSlotInfo();
        SetWarPoint();
        CreateJewelGrid();

        RegistOnClickEvent();
    }

	void UnEquipConfirm(DataForm.Jewel_Base_Table table)
    {
        UIPopJewelConfirm popJewelConfirm = CreateJewelConfirmPopup();
        // The confirm popup runs Unequip only after the player confirms.
        popJewelConfirm.Setup(table, false, Unequip);
    }

    void ChangeConfirm(DataForm.Jewel_Base_Table table)
    {
        UIPopJewelConfirm popJewelConfirm = CreateJewelConfirmPopup();
        // The swap confirmation runs EquipJewel, which replaces whatever is in the slot.
        popJewelConfirm.Setup(table, true, EquipJewel);
    }

    UIPopJewelConfirm CreateJewelConfirmPopup()
    {
        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopJewelConfirm);
        return go.GetComponent<UIPopJewelConfirm>();
    }

    void OnClickJewelSlot(GameObject obj)
    {
        Jewel_Slot_Info info = obj.GetComponent<Jewel_Slot_Info>();
        string text;

        // A slot opens at a reinforce level; for example, opening level 10 on an item at level 7
        // shows the lock message with the item name and 10, and the selection does not change.
        if (info._slotInfo._slotOpenLv > _currentEquipItem.reinforce_level)
        {
            text = DataString.GetUIString("Jewel_lock_Info_PopUp", new string[] { "<>EquripName<>", _currentEquipItem._itemHeader._Item_Name, "<>value<>", info._slotInfo._slotOpenLv.ToString() });
            BLUtils.CreateDialoguePopInstance(text);
            return;
        }

        // Stored before the confirm popups open, because their callbacks read _selectSlotInfo.
        _selectSlotInfo = info;
        DataForm.Jewel_Base_Table jewel;
        switch (_curActionStyle)
		{
			case eJewelActionStyle.JewelEquip:
				// Equip mode is set only by Click_EquipJewel, which reads _selectJewelObj, so a
				// jewel is selected here.
				jewel = _selectJewelObj._data as DataForm.Jewel_Base_Table;
				// The jewel's slot type must match the slot's type.
				if (info._slotInfo._slotJewelTypeIdx != jewel._table.Jewel_Slot_Type_Idx)
				{
                    text = DataString.GetUIString("Jewel_Not_Available_PopUp");
                    BLUtils.CreateDialoguePopInstance(text);
                    return;
                }

				// An occupied slot asks for a swap first; an empty slot is equipped at once.
				if (_selectSlotInfo._slotInJewelInfo != null)
				{
					ChangeConfirm(jewel);
				}
				else
				{
					EquipJewel();
				}

				break;
			case eJewelActionStyle.JewelUnEquip:
                // Clicking an empty slot in unequip mode does nothing.
                if (_selectSlotInfo._slotInJewelInfo == null) { return; }
                UnEquipConfirm(_selectSlotInfo._slotInJewelInfo);
				break;
			default:
				break;
		}
	}
    


    public void OnClickJewel(GameObject obj)
	{
		// Clears the selected flag on the previous item's data and object before marking the new
		// one.
		var preData = _grid.PrvData();
        if (preData != null)
        {
            var data = preData as DataForm.ItemHeader;
            data._IsSelected = false;
        }
        

		GameObject preObj = _grid.PrvClickObj();
		if (preObj != null)
		{
			var preobjScript = preObj.GetComponent<JewelListItemObject>();
			preobjScript.SetSelect(false);
		}

		var jewel = obj.GetComponent<JewelListItemObject>();
		var jewelData = jewel._data as DataForm.Jewel_Base_Table;

        _selectJewelObj = jewel;
        jewel.SetSelect(true);
		SetSelectJewelInfo(true, jewelData);

		// A Result_Synthesis_Item_Idx of 0 means the jewel has no synthesis result.
		bool isExistresultJewel = (jewelData._table.Result_Synthesis_Item_Idx != 0) ? true : false;
		_btnSynthesis.Setup(isExistresultJewel);

		// Picking another jewel during equip mode cancels the mode and removes the slot
		// highlights.
		if (_curActionStyle == eJewelActionStyle.JewelEquip){
			_curActionStyle = eJewelActionStyle.JewelUnEquip;
			SetJewelEquipPossible(0);
		}
	}

	private void SetSelectJewelInfo(bool isSelect, DataForm.Jewel_Base_Table jewelData = null)
    {
        BLUtils.SetGameObjectActive(_nonSelectJewel, !isSelect);
        BLUtils.SetGameObjectActive(_selectJewelInfoObj, isSelect);
        

        if (jewelData != null) {
			_selectJewlInfo.SetJewelBackground((eJewelType)jewelData._table.Jewel_Slot_Type_Idx);
			_selectJewlInfo.SetJewelIcon(jewelData._table.Jewel_Icon);
			_selectJewlInfo.SetName(jewelData._Item_Name);
			_selectJewlInfo.SetDesc(jewelData._Item_Explain);
            _selectJewlInfo.SetJewelGrade(jewelData._table.Jewel_Grade);
        }
    }

	/// <summary>
	/// Highlights each open slot whose type equals jewelType and returns true if at least one
	/// matches; for example, type 2 with open slots of types 1 and 2 lights only the second and
	/// returns true. Closed slots and slots without data keep their effect.
	/// </summary>
	public bool SetJewelEquipPossible(int jewelType)
	{
		bool isNonEqiupSlot = false;
		foreach (var slot in _defaultSlotList)
		{
			if (slot._slotInfo == null) continue;
			if (!slot.IsSlotOpen()) continue;

			isNonEqiupSlot = slot._slotInfo._slotJewelTypeIdx == jewelType ? true : isNonEqiupSlot;
			// Passing 0 turns the highlight off on each open slot whose type is not 0.
			slot.SetEquipPossibleEff(slot._slotInfo._slotJewelTypeIdx == jewelType);
		}

		return isNonEqiupSlot;
	}

	public void CreateJewelGrid(bool isUseRefresh = false)
	{
        bool isTutorial = true;
        bool isSelectedClear = false;
		
        System.Collections.ArrayList dataList = new System.Collections.ArrayList();
        List<DataForm.ItemHeader> jewelList = QueryData._HeroInfo.GetJewelItems(_sortStyle == (int)eSortJewelGrade.GradeDn); //Item_Grade_Idx desc or asc...

        foreach (var item in jewelList)
        {
            DataForm.Jewel_Base_Table jewel = item as DataForm.Jewel_Base_Table;
            // A filter of 0 keeps every jewel.
            bool filter = _sortJewelType != 0 ? jewel._table.Jewel_Slot_Type_Idx == _sortJewelType : true;

            if (filter)
            {
                // Marks the shared ItemHeader as selected when its item index matches the current
                // selection, so the mark survives rebuilding the grid.
                item._IsSelected = _selectJewelObj != null && item._item_Idx == _selectJewelObj._data._item_Idx;
                
                if (item._IsSelected == true)
                   {
                    isSelectedClear = true;
                }

                dataList.Add(item);
            }
        }

        // isTutorial is always true here, so this shows the "nothing selected" panel when the list
        // is empty, nothing is selected, or the call comes from a sort or filter change.
        bool isUnSelectedActive = dataList.Count == 0 || _selectJewelObj == null || isUseRefresh == isTutorial;

        BLUtils.SetGameObjectActive(_nonSelectJewel, isUnSelectedActive);
        BLUtils.SetGameObjectActive(_selectJewelInfoObj, !isUnSelectedActive);

        BLUtils.SetGameObjectActive(_blankList, dataList.Count == 0);

		if (isUseRefresh)
		{
			// A sort or filter change drops the selection and equip mode; this is local only and
			// makes no server call.
			UnEquipJewel();
		}
        
        // SetData rebuilds the grid objects, so the old _selectJewelObj refers to an object from
        // before the rebuild.
        _grid.SetData(dataList);
        if (isSelectedClear)
        {
            if (isUseRefresh == false)
            {
                // Points the selection at the new grid object that carries the same item index and
                // restores its highlight and info panel.
                for (int i = 0; i < _grid.GetAllItemObject().Count; i++)
                {
                    var jewel = _grid.GetAllItemObject()[i].GetComponent<JewelListItemObject>();
                    var jewelData = jewel._data as DataForm.Jewel_Base_Table;
                    if (jewelData._item_Idx == _selectJewelObj._data._item_Idx)
                    {
                        _selectJewelObj = jewel;
                        jewel.SetSelect(true);
                        SetSelectJewelInfo(true, jewelData);
                       break;

                    }
                }
            }
        }
        
	}

    void UnEquipJewel()
    {
        // Resets the local selection, the slot highlights and the action mode; it makes no server
        // request.
        SetSelectJewelInfo(false);
        SetJewelEquipPossible(0);
        if (_selectJewelObj != null)
        {
            _selectJewelObj.SetSelect(false);
        }
        _curActionStyle = eJewelActionStyle.JewelUnEquip;
    }

    void SelectJewelEquipEffect()
    {
        // Unity's bool conversion treats a null or destroyed slot as false.
        if (_selectSlotInfo)
        {
            _selectSlotInfo.SetEquipEff(true);
        }
    }

	protected void SetWarPoint()
	{
        // Computed by BLUtils from the unit index and the hero, not from _stats.
        _warPoint.text = BLUtils.CalcWarPointCommaString(_BaseStatsInfo.Unit_Idx, _currentHero);
	}

    protected int GetWarPoint()
    {
        return _stats.CalcWarPoint();
    }

    public void SetJewelSlotInfo()
	{
		var jewelInfoList = _defaultSlotList;
        var stat = GameData.GetTable<DataTable.Stats>().GetData((eUnitName)_currentHero._heroInfo.hero_seq);
        // Slot definitions depend on the hero's role, subtype and the equipment part.
        var slotData = GameData.GetTable <DataTable.Jewel_Slot_Base>().FindSlotInfo((int)stat.Role_Idx, (int)stat.SubType_Idx, (int)_currentPartsIdx);
		// Cleared so that no slot from before the redraw is used by a later callback.
		_selectSlotInfo = null;

        BLUtils.SetGameObjectActive(_defaultSlotObj, true);

        for (int i = 0; i < jewelInfoList.Count; ++i)
		{
			// UI slots beyond the table's slot count are hidden and have their data cleared.
			if ( i >= slotData.Count )
			{
				jewelInfoList[i].gameObject.SetActive(false);
				jewelInfoList[i].SetSlotData(null);
				continue;
			}

			bool isBlankJewel = true;
			// slot_no is 1-based, so UI slot 0 matches the jewel equipped in slot 1 of this part.
			var heroEquippedJewel = _currentHero._heroJewelList.Find( jewel => jewel.item_parts_idx == (int)_currentPartsIdx && jewel.slot_no == (i + 1) );
			if ( heroEquippedJewel != null )
			{
				var jewelInfo = GameData.GetTable<DataTable.Jewel_Base_Table>().GetData(heroEquippedJewel.jewel_idx);
				// If the equipped jewel index is not in the jewel table, the slot is drawn as
				// empty.
				if ( jewelInfo != null )
				{
					jewelInfoList[i].SetJewelIcon(jewelInfo._table.Jewel_Icon);
					jewelInfoList[i].SetName(jewelInfo._Item_Name);
					jewelInfoList[i].SetDesc(jewelInfo._Item_Explain);
                    jewelInfoList[i].SetJewelGrade(jewelInfo._table.Jewel_Grade);
                    jewelInfoList[i].SetJewelData(jewelInfo);
                    isBlankJewel = false;
				}
			}

			if ( isBlankJewel )
			{
                jewelInfoList[i].SetJewelData(null);
			}

			jewelInfoList[i].gameObject.SetActive(true);
			jewelInfoList[i].SetSlotData(slotData[i]);
			// A slot is open when its opening level is at most the item's reinforce level; level 5
			// on an item at level 5 is open.
			jewelInfoList[i].SetSlotOpen(slotData[i]._slotOpenLv <= _currentEquipItem.reinforce_level, isBlankJewel, slotData[i]._slotOpenLv);
			jewelInfoList[i].SetJewelBackground((eJewelType)slotData[i]._slotJewelTypeIdx);
			// Highlights are cleared on each redraw; only Click_EquipJewel sets them again.
			jewelInfoList[i].SetEquipPossibleEff(false);
		}
	}
    
	public void SetupBaseItem(SubHeroEquipment selectedItem)
	{
        _itemInfo.SetupItemControllor(selectedItem, QueryData._HeroInfo, _currentHero, _pageIdx);
	}

    private void JewelSynthesis(int jewelIdx, int synthesisCount)
    {
		DataForm.Jewel_Base_Table jewelInfo = _selectJewelObj._data as DataForm.Jewel_Base_Table;
		// The cost is per synthesis; for example, a cost of 500 times a count of 3 needs 1500
		// gold, and less gold shows an error without sending a request.
		if (QueryData._HeroInfo._MemberInfo.gold < jewelInfo._table.Synthesis_Cost * synthesisCount) //need more gold
		{
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("common_gold_buy_check_error"));
            return;
        }

		Network.ServerControl._RealServer.HeroJewelSynthesis(
			0,
			0, 
			0, 
			jewelIdx,
			synthesisCount,
			(string result) =>
			{

				// refresh
				if (_cotentEquipSuccessCallBack != null)
				{
					_cotentEquipSuccessCallBack();
				}

                // Refreshes the top menu after the server accepts the synthesis.
                UIManager._Instance.UpdateTopMenu();

                // 합성 완료 팝업
                UIPopRewardGet popRewardGet = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations);
				popRewardGet._RewardModel.SetRewardComment(DataString.GetUIString("Jewel_Synthesis_PopUp_Succes"), string.Empty, string.Empty);
				popRewardGet._RewardModel.SetBtnLabel( DataString.GetUIString("common_pop_button_ok_button") );

				List<int> item_Idx = new List<int>();
				List<int> item_Count = new List<int>();
				// The reward popup lists the result item with synthesisCount as its amount; if the
				// item header is not found, the popup shows only the text.
				DataForm.ItemHeader resultItem = DataForm.ItemHeader.GetItemHeader(jewelInfo._table.Result_Synthesis_Item_Idx);
				if (resultItem != null)
				{
					item_Idx.Add(resultItem._item_Idx);
					item_Count.Add(synthesisCount);
					popRewardGet._RewardModel.SetItem(item_Idx.ToArray(), item_Count.ToArray());
				}
			}
		);

	}

	private void Unequip()
	{
		// The name is read before the request so the removal message can still use it after the
		// slot is cleared.
		string jewelName = _selectSlotInfo._slotInJewelInfo._Item_Name;
		Network.ServerControl._RealServer.HeroJewelUnequip(
			_currentHero._heroInfo.hero_no,
			(int)_currentPartsIdx,
			_selectSlotInfo._slotInfo._slotNumber,
			(string result) =>
			{
				// The slot is cleared locally before the owner's refresh callback runs.
				_selectSlotInfo.SetJewelData(null);

				// refresh
				if (_cotentEquipSuccessCallBack != null)
				{
					_cotentEquipSuccessCallBack();
				}

				string text = DataString.GetUIString("Jewel_Remove_Noti", new string[] {"<>value<>", jewelName});
                BLUtils.CreateDialoguePopInstance(text);
            }
		);
	}

	private void EquipJewel()
	{
		// EquipJewel is also reached through the swap confirmation, so the slot type is checked
		// again here.
		JewelSlotInfo info = _selectSlotInfo._slotInfo;
        DataForm.Jewel_Base_Table jewelInfo = _selectJewelObj._data as DataForm.Jewel_Base_Table;
		if ( info._slotJewelTypeIdx != jewelInfo._table.Jewel_Slot_Type_Idx )
		{
			BLUtils.CreateDialoguePopInstance("장착하려는 슬롯과 다른 보석입니다.");
			return;
		}

		string jewelName = jewelInfo._Item_Name;
		Network.ServerControl._RealServer.HeroJewelEquip(
			_currentHero._heroInfo.hero_no,
			(int)_currentPartsIdx,
			info._slotNumber,
			jewelInfo._item_Idx,
			(string result) =>
			{
				// After a successful equip, the selection and equip mode are reset, then the slot
				// shows the new jewel with its equip effect.
				UnEquipJewel();
				_selectSlotInfo.SetJewelData(jewelInfo);
				SelectJewelEquipEffect();

				// refresh
				if (_cotentEquipSuccessCallBack != null)
				{
					_cotentEquipSuccessCallBack();
				}

				string text = DataString.GetUIString("Jewel_Remove_Equip_Noti", new string[] {"<>value<>", jewelName});
				BLUtils.CreateDialoguePopInstance(text);
			});
	}
    
    public void Click_Synthesize()
    {
		DataForm.Jewel_Base_Table jewelInfo = _selectJewelObj._data as DataForm.Jewel_Base_Table;

        // A result index of 0 means there is nothing to synthesize into, so the maximum-level
        // message is shown.
        if (jewelInfo._table.Result_Synthesis_Item_Idx == 0)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Jewel_Upgrade_Maximum"));
            return;
        }

        // At least one owned copy is needed, both to synthesize and to equip.
        if (jewelInfo._HaveCount < 1)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("not_equip_slot_jewel"));
            return;
        }

        CreateSynthesisPopup( _selectJewelObj._data._item_Idx );
	}

	public void Click_EquipJewel()
	{
		DataForm.Jewel_Base_Table jewelInfo = _selectJewelObj._data as DataForm.Jewel_Base_Table;

		_curActionStyle = eJewelActionStyle.JewelEquip;

		if (jewelInfo._HaveCount < 1)
		{
			BLUtils.CreateDialoguePopInstance( DataString.GetUIString("not_equip_slot_jewel") );
			return;
		}

		// If no open slot matches the jewel's type, the mode goes back to unequip and the no-slot
		// message names the jewel.
		if (!SetJewelEquipPossible(jewelInfo._table.Jewel_Slot_Type_Idx))
		{
			_curActionStyle = eJewelActionStyle.JewelUnEquip;

			// 장착 슬롯이 없을 경우 토스트 메시지 표시
			string text = DataString.GetUIString("Jewel_Equip_No_Slot", new string[] { "<>value<>", jewelInfo._Item_Name} );
            BLUtils.CreateDialoguePopInstance(text);
		}
	}

    void CreateSynthesisPopup(int jewelIdx)
    {
		GameObject go = BLUtils.CreateGameObjectWithParent(UIManager._Instance._parentPopUI, ConstValues.PopsNames._jewelSynthesisPop);
		JewelSynthesisPopup popup = go.GetComponent<JewelSynthesisPopup>();
        // The popup calls JewelSynthesis with the jewel index and the chosen count; its second
        // callback does nothing.
        popup.Setup(jewelIdx, JewelSynthesis, () =>{});
    }

    public void OnChangeJewelType()
    {
        // Choosing the option that is already active is ignored, so the grid is not rebuilt or the
        // selection reset.
        if (_sortJewelType == (int)_sortJewelTypeList.data) { return; }
        _sortJewelType = (int)_sortJewelTypeList.data;
       
        _sortJewelLabel.text = _sortJewelTypeList.value;
        // Passing true rebuilds the grid and clears the current selection and equip mode.
        CreateJewelGrid(true);
    }

    public void OnChangeSortStyle()
    {
        if(_sortStyle == (int)_sortStyleList.data) { return; }
        _sortStyle = (int)_sortStyleList.data;
        
        _sortStyleLabel.text = _sortStyleList.value;
        CreateJewelGrid(true);
    }
}
