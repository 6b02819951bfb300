/*
 * Fills an event popup for two event kinds, a package charge event and a first gem-charge mission,
 * and picks labels, reward icons and buttons by casting the event index to
 * EventSystem.eventPopType. Setup runs each setup step once and stores a callback for OnEnable, so
 * a later enable asks the server for mission progress and redraws the buttons. Event, charge and
 * mission records are fetched on first use and cached in fields, while the reward item list is
 * rebuilt on every call. Claiming a reward goes through the server and opens a reward popup, and
 * confirming that popup redraws the buttons and the top menu.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class UI_Pop_Event_Charge_Package : UI_Pop_Event_Base
{
	public UILabel _titleTextLabel;
	public UILabel _explainTextLabel;
	public UILabel _periodTextLabel;

	public GameObject						_backgroundInfoObj;
	public GameObject						_getButton;
	public GameObject						_shortcutButton;
	public GameObject						_completeButton;
	public UIDataModel.UIItemObject			_itemInfo;
	public UIGrid							_grid;
	
	/// <summary>
	/// Event index given to Setup, cast to eventPopType in every switch to choose the behaviour.
	/// </summary>
	int										_eventIndex;

	/// <summary>
	/// Null until Setup assigns it, so an OnEnable that Unity fires before Setup does nothing.
	/// </summary>
	private System.Action                   _enableCallBack;
	/// <summary>
	/// Cached lookups, filled by the Get methods below on first use and then reused.
	/// </summary>
	private PacketModel.EventBaseInfo _eventData;
	private PacketModel.EventChargeBMList _chargeData;
	private PacketModel.EventSimpleMissionInfo _simpleMissionInfo;

	void OnEnable()
	{
		if (_enableCallBack != null)
		{
			_enableCallBack();
		}
	}

	public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
	{
		//--- 부모 셋업
		base.Setup(eventIdx, parentSmall);

		//--- 초기화
		this._eventIndex						= eventIdx;

        // Only later enables run this callback, because Setup draws the buttons itself through
        // SetButton below.
        _enableCallBack                         = new System.Action(OnEnableCallBack);

		//--- 셋업
		SetButton();
		SetLabelInfo();
		SetDownLoadTexture(_backgroundInfoObj);
		// SetRewardItemInfo and SetGridItem switch on the same event type, and other types leave
		// the item icon and grid untouched.
		SetRewardItemInfo();
		SetGridItem();
	}

    public void BtnShortcut()
    {
		// Any event type other than the two cases below keeps None as the store category.
		eStoreCategory _storeCategory						= eStoreCategory.None;

		switch ((EventSystem.eventPopType)_eventIndex)
		{
			case EventSystem.eventPopType.Package_Charge:
				_storeCategory				= eStoreCategory.CashEvent;
				break;
			case EventSystem.eventPopType.Gem_Charge_Count_First:
				_storeCategory				= eStoreCategory.Cash;
				break;
		}

        // ShortCutManager gets the event's battle mode, the open event popup (or null if none is
        // found) and the store category as an int.
        SingletonScene<ShortCutManager>.Instance.ShortCut
            (
            (eBattleModeType)GetEventData(_eventIndex).battle_mode_type_idx,
            GetPopUpBase(),
            (int)_storeCategory
            );
	}

	public void BtnGetReward()
	{
        // The request carries the mission's event_idx and its mission_order as a string, and the
        // reward popup is built only inside the result callback.
        Network.ServerControl._RealServer.EventReward(
            (result) =>
            {
                // GetRewardConfirm runs when the reward popup is confirmed and redraws the buttons
                // so the claimed state shows.
                UIPopRewardGet _rewardPop = UIManager._Instance.CreateRewardPop(
                    eRewardType.Item, eRewardTitle.congratulations, GetRewardConfirm, UIPopup.ePopLayer.Layer_1);

                List<int> _itemIdxList = new List<int>();
                List<int> _itemCntList = new List<int>();

                string txtContent = DataString.GetUIString("Event_Reward_Take");
                string txtButton = DataString.GetUIString("common_pop_button_ok_button");

                _rewardPop._RewardModel.SetRewardComment(txtContent, string.Empty, string.Empty);
                _rewardPop._RewardModel.SetBtnLabel(txtButton);

                // The index and count arrays are filled in step from the same reward records, so
                // entry i of each describes one item.
                for (int i = 0; i < GetItemData().Count; i++)
                {
                    _itemIdxList.Add(GetItemData()[i].reward_item_idx);
                    _itemCntList.Add(GetItemData()[i].reward_item_cnt);
                }

                _rewardPop._RewardModel.SetItem(_itemIdxList.ToArray(), _itemCntList.ToArray(), eBattleModeType.Non);

            }, GetSimpleMissionInfo().event_idx, GetSimpleMissionInfo().mission_order.ToString());
	}

	private void SetButton()
	{
		// All three buttons are hidden first, so repeated calls from OnEnableCallBack and
		// GetRewardConfirm leave only the button chosen below visible.
		BLUtils.SetGameObjectActive(_getButton, false);
		BLUtils.SetGameObjectActive(_shortcutButton, false);
		BLUtils.SetGameObjectActive(_completeButton, false);

		switch ((EventSystem.eventPopType)_eventIndex)
		{
			case EventSystem.eventPopType.Package_Charge:
				BLUtils.SetGameObjectActive(_shortcutButton, true);
			break;

			case EventSystem.eventPopType.Gem_Charge_Count_First:
				// For the gem mission, the choice between the get, complete and shortcut buttons
				// comes from progress and reward records.
				GetSimpleMissionRewardInfo();
			break;
		}
	}

	private void SetLabelInfo()
	{
		DateTime _startTime		= BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData(_eventIndex).event_progress_start_time);
		DateTime _endTime		= BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData(_eventIndex).event_progress_end_time);

		BLUtils.SetLabelText(_titleTextLabel, GetEventData(_eventIndex).title_text);
		BLUtils.SetLabelText(_explainTextLabel, GetEventData(_eventIndex).explain_text);
        // The start shows the date only, and the end shows the date plus hour and minute, joined
        // with " ~ ".
        BLUtils.SetLabelText(_periodTextLabel, string.Format("{0} ~ {1}", BLUtils.DatYearMonDayToString(_startTime), BLUtils.DatYearMonDayHourMinToString(_endTime)));
	}

	private void SetDownLoadTexture(GameObject obj)
	{
		// An existing DownLoadTextureSave is reused and one is added only if absent, so repeated
		// setups do not stack components.
		DownLoadTextureSave _download = obj.GetComponent<DownLoadTextureSave>();

		if (_download == null)
		{
			_download = obj.AddComponent<DownLoadTextureSave>();
		}

		_download.AutoDownLoadAndAttachTex(
			GetEventData(_eventIndex).back_img_url,
			GetEventData(_eventIndex).back_img_ver.ToString(),
			obj, null, false);
	}

	private void SetGridItem()
	{
		switch ((EventSystem.eventPopType)_eventIndex)
		{
			case EventSystem.eventPopType.Package_Charge:
				SetRewardPackageItem();
			break;
			case EventSystem.eventPopType.Gem_Charge_Count_First:
                SetRewardItem();
            break;
		}
	}

	private void SetRewardItemInfo()
	{
		switch ((EventSystem.eventPopType)_eventIndex)
		{
			case EventSystem.eventPopType.Package_Charge:
			    // Shows the package item itself with count 0 and its count label hidden, while the
			    // package contents appear in the grid.
			    _itemInfo.SetCommonStyle(GetChargeData().item_idx_1, 0, eBattleModeType.Non);
                _itemInfo.SetActiveCountLabel(false);
			break;

            case EventSystem.eventPopType.Gem_Charge_Count_First:
                // The gem mission hides this single item icon, and its rewards appear only in the
                // grid.
                BLUtils.SetGameObjectActive(_itemInfo.gameObject, false);
            break;
		}
	}

	private void SetRewardPackageItem()
	{
		int _itemIdx			= GetChargeData().item_idx_1;
		DataTable.Item_Package_List _list	= GameData.GetTable<DataTable.Item_Package_List>();

		// Index and count lists are read by the same position, so the count list must be at least
		// as long as the index list.
		List<int> _rewardItemIdx= _list.GetRewardItemIdx(_itemIdx);
		List<int> _rewardItemCnt= _list.GetRewardItemCnt(_itemIdx);

		for (int i = 0; i < _rewardItemIdx.Count; i++)
		{
			// One item object is created under the grid per reward, and UIDragScrollView lets a
			// drag that starts on the item scroll the surrounding view.
			GameObject _createObj		= BLUtils.CreateGameObjectWithParent(_grid.gameObject, ConstValues.ResName._resItem_object);
			UIDataModel.UIItemObject _mUiItem	= _createObj.GetComponent<UIDataModel.UIItemObject>();

			_mUiItem.SetCommonStyle(_rewardItemIdx[i], _rewardItemCnt[i], eBattleModeType.Non);
			_mUiItem.SetUseToolTip();
			_createObj.AddComponent<UIDragScrollView>();
		}
	}

	private void SetRewardItem()
	{
		for (int i = 0; i < GetItemData().Count; i++)
		{
			GameObject _createObj		= BLUtils.CreateGameObjectWithParent(_grid.gameObject, ConstValues.ResName._resItem_object);
			UIDataModel.UIItemObject _mUiItem	= _createObj.GetComponent<UIDataModel.UIItemObject>();
            DataForm.ItemHeader _itemHeader = DataForm.ItemHeader.GetItemHeader(GetItemData()[i].reward_item_idx);

            // The shown item index is the one from the resolved ItemHeader, not the raw
            // reward_item_idx.
            _mUiItem.SetCommonStyle(_itemHeader._item_Idx, GetItemData()[i].reward_item_cnt, eBattleModeType.Non);
            _mUiItem.SetUseToolTip();
            _createObj.AddComponent<UIDragScrollView>();
		}
	}

	/// <summary>
	/// isComplete picks between the shortcut button and the other two, and when it is true,
	/// isReward picks get over complete.
	/// </summary>
	private void SetSimpleMissionButton(bool isComplete, bool isReward)
	{
		if (isComplete)
		{
			if (isReward)
			{
				BLUtils.SetGameObjectActive(_getButton, true);
			}
			else
			{
				BLUtils.SetGameObjectActive(_completeButton, true);
			}
		}
		else
		{
			BLUtils.SetGameObjectActive(_shortcutButton, true);
		}
	}

	private void GetSimpleMissionRewardInfo()
	{
		PacketModel.EventSimpleMissionData _data	= QueryData._EventInfo.GetCurrentSimpleMissionData((EventSystem.eventPopType)_eventIndex);
		List<PacketModel.EventRewardList> _eventRewardList	= QueryData._EventInfo._EventRewardList;

		// Missing progress data counts as a value of 0.
		int _value		= _data != null ? _data.cur_value : 0;

		// Example: with clear_value_max 5, cur_value 5 gives true and cur_value 3 gives false.
		bool _isComplete	= GetSimpleMissionInfo().clear_value_max <= _value;
		bool _isRewardGet	= false;
		bool _isGetReward	= false;

		if (_isComplete)
		{
			_isGetReward	= true;
			_isRewardGet	= true;
		}

		// A reward record for this event and mission_order with is_reward set overrides progress:
		// the get flag is cleared and the complete button shows, even below the maximum.
		for (int i = 0; i < _eventRewardList.Count; i++)
		{
			bool isCheckIdx	= _eventRewardList[i].event_idx == _eventIndex && _eventRewardList[i].check_idx == GetSimpleMissionInfo().mission_order;
			bool isReward	= Convert.ToBoolean(_eventRewardList[i].is_reward);

			if (isCheckIdx)
			{
				if (isReward)
				{
					_isGetReward	= !isReward;
					_isRewardGet	= true;

					break;
				}
			}
		}

		// Results: below the maximum with no record shows shortcut, at the maximum with no record
		// shows get, and a claimed record shows complete.
		SetSimpleMissionButton(_isRewardGet, _isGetReward);
	}

    private void OnEnableCallBack()
    {
		switch ((EventSystem.eventPopType)_eventIndex)
		{
			case EventSystem.eventPopType.Package_Charge:
			break;

			case EventSystem.eventPopType.Gem_Charge_Count_First:
				// Only the gem mission fetches fresh progress, and the buttons are redrawn once
				// the server callback returns.
				Network.ServerControl._RealServer.EventSimpleMissionInfo(_eventIndex, result => {
					SetButton();
				});
			break;
		}
	}

	private void GetRewardConfirm()
	{
		SetButton();
        UIManager._Instance.UpdateTopMenu();
	}

	#region Get_Event_Data

	private PacketModel.EventBaseInfo GetEventData(int eventIdx)
	{
		// The argument is used only on the first call, and later calls return the cached record
		// whatever index is passed.
		if (_eventData == null)
		{
			_eventData = SingletonMono<EventController>.Instance.GetData(eventIdx);
		}

		return _eventData;
	}

	private PacketModel.EventChargeBMList GetChargeData()
	{
		if (_chargeData == null)
		{
			// Takes the last Package_Charge store entry whose event_idx is 14; if none matches,
			// the field stays null and the search repeats on the next call.
			_chargeData = QueryData._StoreInfo.GetEventChargeBMList(EventSystem.eventPopType.Package_Charge).FindLast
			(
				delegate(PacketModel.EventChargeBMList o) 
				{ 
					return o.event_idx == 14; 
				});
		}

		return _chargeData;
	}

	private PacketModel.EventSimpleMissionInfo GetSimpleMissionInfo()
	{
		if (_simpleMissionInfo == null)
		{
			_simpleMissionInfo = QueryData._EventInfo.GetTotalSimpleMissionInfo((EventSystem.eventPopType)_eventIndex);
		}

		return _simpleMissionInfo;
	}

	private List<PacketModel.EventSimpleMissionRewardInfo> GetItemData()
	{
		// Filters all simple-mission reward records to those that share the current mission's
		// reward_idx, and returns a new list each time.
		int _idx											= GetSimpleMissionInfo().reward_idx;
		List<PacketModel.EventSimpleMissionRewardInfo> _eventRewardInfo	= QueryData._EventInfo._EventSimpleMissionRewardInfo;
		List<PacketModel.EventSimpleMissionRewardInfo> _retList			= new List<PacketModel.EventSimpleMissionRewardInfo>();

		foreach (var _info in _eventRewardInfo)
		{
			if (_info.reward_idx == _idx)
			{
				_retList.Add(_info);
			}
		}

		return _retList;
	}

    private GameObject GetPopUpBase()
    {
        // Prefers an open UI_Pop_Event over UI_Pop_EventSmall and returns null if neither exists.
        if (GameObject.FindObjectOfType<UI_Pop_Event>() != null)
            return GameObject.FindObjectOfType<UI_Pop_Event>().gameObject;
        else if (GameObject.FindObjectOfType<UI_Pop_EventSmall>() != null)
            return GameObject.FindObjectOfType<UI_Pop_EventSmall>().gameObject;
        else
            return null;
    }

	#endregion
}
