/*
 * Builds the grid of simple missions for content and gem-count events. Mission records are copied
 * into MissionInfo objects, each gets completion and reward flags from current progress and reward
 * records, and the list is sorted by the resulting sort value and handed to _baseGrid. Setup does
 * this once and then marks setup as done. Later OnEnable calls ask the server for fresh mission
 * info and repeat the clear, build and sort steps, refreshing labels and the background texture as
 * well.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class UI_Pop_Event_Charge_Simple : UI_Pop_Event_Base
{
	public UILabel			_titleMainTextLabel;
	public UILabel			_explainMainTextLabel;
	public UILabel			_periodTextLabel;
	public UILabel			_resetTextLabel;

	public GameObject		_backgroundInfoObj;
	public UIBaseGrid		_baseGrid;

	private int				_eventIndex;
	/// <summary>
	/// Set last in Setup, so OnEnable skips the server request until the first setup has finished.
	/// </summary>
	private bool			_isSetupComplete;
	private PacketModel.EventBaseInfo _eventData;
	/// <summary>
	/// Rebuilt on each refresh: ClearMissionInfo must run before SetMissionInfo, or every mission
	/// would be added again.
	/// </summary>
	private List<EventSystem.MissionInfo> _missionInfo = new List<EventSystem.MissionInfo>();

	public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
	{
		//--- 부모 셋업
		base.Setup(eventIdx, parentSmall);

		//--- 초기화
		this._eventIndex                        = eventIdx;

		//--- 셋업
		ClearMissionInfo();
		SetInfo();
		// Must follow SetInfo, because it sorts the list that SetInfo fills.
		UpdateEventSimpleValue();

		//--- 셋업 완료
		_isSetupComplete						= true;
	}

	public void OnEnable()
	{
		if (!_isSetupComplete)
			return;

		// The rebuild happens inside the callback, so it uses the progress the server has just
		// returned.
		Network.ServerControl._RealServer.EventSimpleMissionInfo(_eventIndex, result => {
			ClearMissionInfo();
			SetInfo();
			UpdateEventSimpleValue();
        });
	}

	public override void RefreshUI()
	{
	}

	public void UpdateGrid()
	{
		System.Collections.ArrayList _array				= new System.Collections.ArrayList();

		if (_missionInfo != null)
		{
            // The key comes from GetSortEventSimple, which also re-derives each mission's flags,
            // and the order is descending by eEventSimpleSort value.
            var _sortMissionInfo = from item in _missionInfo
                                 orderby GetSortEventSimple(item) descending
                                 select item;

			foreach (var _mission in _sortMissionInfo)
			{
				_array.Add(_mission);
			}
		}

		// An empty ArrayList is still passed when there are no missions, so the grid receives no
		// rows.
		_baseGrid.SetData(_array);
	}

	public void BtnShortcut()
	{
		eStoreCategory _storeCategory						= eStoreCategory.None;

		// Contents events and any type not listed keep None.
		switch ((EventSystem.eventPopType)_eventIndex)
		{
			case EventSystem.eventPopType.Contents_Finish:
			case EventSystem.eventPopType.Contents_Buy:
				_storeCategory				= eStoreCategory.None;
				break;
			case EventSystem.eventPopType.Gem_Use_Count:
				_storeCategory				= eStoreCategory.Package;
				break;
			case EventSystem.eventPopType.Gem_Charge_Count:
			case EventSystem.eventPopType.Gem_Charge_Count_Renewal:
				_storeCategory				= eStoreCategory.Cash;
				break;
		}

        SingletonScene<ShortCutManager>.Instance.ShortCut
            (
            (eBattleModeType)GetEventData(_eventIndex).battle_mode_type_idx,
            GetPopUpBase(),
            (int)_storeCategory
            );
	}

	private void ClearMissionInfo()
	{
		_missionInfo.Clear();
	}

	private void SetInfo()
	{
		SetMissionInfo();
		SetLabelInfo();
		SetDownLoadTexture(_backgroundInfoObj);
	}

	private void SetMissionInfo()
	{
		List<PacketModel.EventSimpleMissionInfo> _list		= QueryData._EventInfo.GetAllDaySimpleMissionInfo((EventSystem.eventPopType)_eventIndex);

		_list.ForEach(
			delegate(PacketModel.EventSimpleMissionInfo obj)
			{
				EventSystem.MissionInfo _info		= new EventSystem.MissionInfo();

				_info._eventIdx						= obj.event_idx;
				_info._missionOrder					= obj.mission_order;
				_info._clearTypeIdx					= obj.clear_type_idx;
				_info._clearValue					= obj.clear_value;
				_info._clearValueMax				= obj.clear_value_max;
				_info._battleModeTypeIdx			= obj.battle_mode_type_idx;
				_info._rewardIdx					= obj.reward_idx;
				// Flags start false and the sort value starts as non, and SetSortEventSimple fills
				// them in later.
				_info._isChargeSimpleComplete		= false;
				_info._isChargeSimpleGetReward		= false;
				_info._chargeSimpleSort				= EventSystem.eEventSimpleSort.non;

				this._missionInfo.Add(_info);
			}
		);
	}

    private void SetLabelInfo()
    {
		DateTime _startTime		= BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData(_eventIndex).event_progress_start_time);
		DateTime _endTime		= BLUtils.UnixTimeStampToLocalDateTimeForDB(GetEventData(_eventIndex).event_progress_end_time);

		BLUtils.SetLabelText(_titleMainTextLabel, GetEventData(_eventIndex).title_text);
		BLUtils.SetLabelText(_explainMainTextLabel, GetEventData(_eventIndex).explain_text);
        BLUtils.SetLabelText(_periodTextLabel, string.Format("{0} ~ {1}", BLUtils.DatYearMonDayToString(_startTime), BLUtils.DatYearMonDayHourMinToString(_endTime)));
    }

	private void SetDownLoadTexture(GameObject obj)
	{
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

	private void SetSortEventSimple(EventSystem.MissionInfo eventInfo)
	{
		List<PacketModel.EventRewardList> _eventRewardList	= QueryData._EventInfo._EventRewardList;
		PacketModel.EventSimpleMissionData _data			= QueryData._EventInfo.GetCurrentSimpleMissionData((EventSystem.eventPopType)_eventIndex);
		// Every mission compares its own maximum against the same current progress value, and
		// missing data counts as 0.
		int _value		= _data != null ? _data.cur_value : 0;

		// Example: progress 30 with missions whose maximums are 10 and 50 marks only the first as
		// complete and claimable.
		bool _isComplete	= eventInfo._clearValueMax <= _value;

		if (_isComplete)
		{
			eventInfo._isChargeSimpleGetReward	= true;
			eventInfo._isChargeSimpleComplete	= true;
		}

		for (int i = 0; i < _eventRewardList.Count; i++)
		{
			// A claimed reward record for this event and mission order marks the mission complete
			// but not claimable, whatever the progress.
			bool isCheckIdx	= _eventRewardList[i].event_idx == _eventIndex && _eventRewardList[i].check_idx == eventInfo._missionOrder;
			bool isReward	= Convert.ToBoolean(_eventRewardList[i].is_reward);

			if (isCheckIdx)
			{
				if (isReward)
				{
					eventInfo._isChargeSimpleGetReward	= !isReward;
					eventInfo._isChargeSimpleComplete	= true;

					break;
				}
			}
		}
	}

	private void UpdateEventSimpleValue()
	{
		if (_missionInfo != null)
		{
			foreach (EventSystem.MissionInfo m in _missionInfo)
			{
                // Stores the result on each mission, and UpdateGrid then computes it again while
                // ordering.
                m._chargeSimpleSort = GetSortEventSimple(m);
			}

            UpdateGrid();
		}
	}

	private EventSystem.eEventSimpleSort GetSortEventSimple(EventSystem.MissionInfo eventInfo)
	{
        SetSortEventSimple(eventInfo);

		// Only a complete, unclaimed mission gets complete, while unfinished and already claimed
		// missions both get completeN.
		if (!eventInfo._isChargeSimpleComplete)
		{
			return EventSystem.eEventSimpleSort.completeN;
		}
		else
		{
			return eventInfo._isChargeSimpleGetReward ? EventSystem.eEventSimpleSort.complete : EventSystem.eEventSimpleSort.completeN;
		}
	}

	private PacketModel.EventBaseInfo GetEventData(int eventIdx)
	{
		if (_eventData == null)
		{
			// Caches the first record, and later calls ignore the argument.
			_eventData = SingletonMono<EventController>.Instance.GetData(eventIdx);
		}

		return _eventData;
	}

    private GameObject GetPopUpBase()
    {
        // Prefers UI_Pop_Event over UI_Pop_EventSmall, or returns null if neither exists.
        if (GameObject.FindObjectOfType<UI_Pop_Event>() != null)
            return GameObject.FindObjectOfType<UI_Pop_Event>().gameObject;
        else if (GameObject.FindObjectOfType<UI_Pop_EventSmall>() != null)
            return GameObject.FindObjectOfType<UI_Pop_EventSmall>().gameObject;
        else
            return null;
    }
}
