/*
 * Lists the free-energy time slots from the Give_Free_Energy table and sets each slot's button to
 * get, not yet, buy or complete from the current hour and the server's reward records. SetData
 * must run first, because it creates the hour arrays, the one-second delay and the refresh
 * coroutine that Setup then starts. The coroutine checks once a second whether the current hour
 * equals a slot's start or end or the reset hour. On a match it redraws the buttons and stops, and
 * closing the popup stops it as well.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using ConstValues;
using DataTable;

public class UI_Pop_Event_Energy : UI_Pop_Event_Base {

	public UILabel					_eventInfo;
	public UILabel					_titleTime;
	public GameObject[]			    _rewardItems;
	public GameObject				_rewardItemsPanel;

	/// <summary>
	/// Number of table rows, and _rewardItems must hold at least this many slots.
	/// </summary>
	private int						_dataCount;
	private int						_resetTime;
	private int[]					_startTime;
	private int[]					_endTime;
	private string[]				_startInfo;
	private string[]				_endInfo;

	private List<DataForm.Give_Free_Energy> _eventData;
	private IEnumerator				_checkRefresh;
	private WaitForSeconds			_updateDelay;

	public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
	{
		//--- 부모 셋업
		base.Setup(eventIdx, parentSmall);

		//--- 초기화
		SetData();

		//--- 셋업
		SetEventEnergyInfo();

		//--- 코루틴 셋업
		StartCoroutine(_checkRefresh);

		// Scrolling is enabled only when there are more than three slots.
		_rewardItemsPanel.GetComponent<UIScrollView>().enabled				= _dataCount <= 3 ? false : true;
	}

	public override void RefreshUI()
	{
	}

    public void Btn_ClickClose()
    {
        PopExit();
    }

	/// <summary>
	/// 이벤트 정보 셋업 함수
	/// </summary>
	public void SetEventEnergyInfo()
	{
		SetLabel();
		ResetRewardItemInfo();
		SetRewardItemInfo();
		SetRewardItemButton();
	}

	/// <summary>
	/// 이벤트 정보 팝업 퇴장 함수
	/// </summary>
	private void PopExit()
	{
		StopCoroutine(_checkRefresh);
		ClearBtnPopUpBackReplace();
		BtnPopUpBack();
		base.Exit();
	}

    /// <summary>
    /// Data 셋업 함수
    /// </summary>
    private void SetData()
	{
		DataTable.Give_Free_Energy _energyTable		= GameData.GetTable<DataTable.Give_Free_Energy>();
		DataTable.Reset_Time_Table _time			= GameData.GetTable<DataTable.Reset_Time_Table>();
		
		_updateDelay								= new WaitForSeconds(1.0f);
		_checkRefresh								= CheckRefresh();

		_dataCount									= _energyTable.GetDataCount();
		_eventData									= _energyTable.GetAllData();
		// Hours come from the first two characters of each time string, so "05:00" gives 5, and
		// the display text keeps the first five characters, "05:00".
		_resetTime									= Convert.ToInt32(_time.GetResetTime(eTimeType.Event_ResetTime).Substring(0, 2));

		_startTime									= new int[_dataCount];
		_endTime									= new int[_dataCount];
		_startInfo									= new string[_dataCount];
		_endInfo									= new string[_dataCount];

		for (int i = 0; i < _dataCount; i++)
		{
			_startTime[i]							= Convert.ToInt32(_eventData[i].Give_Free_Energy_Start_Time.Substring(0, 2));
            _endTime[i]								= Convert.ToInt32(_eventData[i].Give_Free_Energy_End_Time.Substring(0, 2));
			_startInfo[i]							= _eventData[i].Give_Free_Energy_Start_Time.Substring(0, 5);
            _endInfo[i]								= _eventData[i].Give_Free_Energy_End_Time.Substring(0, 5);
		}
	}

	/// <summary>
	/// 라벨 정보를 입력하는 함수입니다.
	/// </summary>
	private void SetLabel()
	{
		// Starts null, and += treats a null string as empty, so two slots give "slot1, slot2" with
		// no trailing separator.
		string _timeInfo			= null;

		for (int i = 0; i < _dataCount; i++)
		{
			bool isCheck			= i == _dataCount - 1;

			_timeInfo				+= DataString.GetUIString("Give_Energy_Panel_Time_Info", new string[] { "<>value1<>", _startInfo[i], "<>value2<>", _endInfo[i] });
			_timeInfo				+= isCheck ? null : ", ";
		}

		// The description comes from event record 4, not from the index passed to Setup.
		BLUtils.SetLabelText(_eventInfo, SingletonMono<EventController>.Instance.GetData(4).explain_text);
		BLUtils.SetLabelText(_titleTime, DataString.GetUIString("Give_Energy_Time_Info", new string[] { "<>Value<>", _timeInfo }));
	}

	private void SetRewardItemInfo()
	{
		for (int i = 0; i < _dataCount; i++)
		{
			UIDataModel.UI_Element_Event_Energy _element		= _rewardItems[i].GetComponent<UIDataModel.UI_Element_Event_Energy>();

			BLUtils.SetGameObjectActive(_rewardItems[i], true);

			BLUtils.SetLabelText(_element._energyCount, string.Format("X {0}", BLUtils.SetCommaString(_eventData[i].Give_Energy_Count)));
			BLUtils.SetLabelText(_element._rewardTime, DataString.GetUIString("Give_Energy_Panel_Time_Info", new string[] { "<>value1<>", _startInfo[i], "<>value2<>", _endInfo[i] }));
			BLUtils.SetLabelText(_element._buyPrice, string.Format("X {0}", BLUtils.SetCommaString(_eventData[i].Sell_Item_Count)));

			_element._DataIndex			= i;
			_element._ItemHeader		= DataForm.ItemHeader.GetItemHeader(500003);
		}
	}

	private void ResetRewardItemInfo()
	{
		// Hides every slot, including those beyond _dataCount, so only the rows that
		// SetRewardItemInfo reactivates stay visible.
		for (int i = 0; i < _rewardItems.Length; i++)
		{
			UIDataModel.UI_Element_Event_Energy _element		= _rewardItems[i].GetComponent<UIDataModel.UI_Element_Event_Energy>();

			BLUtils.SetGameObjectActive(_rewardItems[i], false);
			BLUtils.SetGameObjectActive(_element._objGetButton, false);
			BLUtils.SetGameObjectActive(_element._objNotGetButton, false);
			BLUtils.SetGameObjectActive(_element._objBuyButton, false);
			BLUtils.SetGameObjectActive(_element._objCompleteButton, false);
		}
	}
    /// <summary>
    /// 지급 버튼 셋업
    /// </summary>
	private void SetRewardItemButton()
	{
		int _nowHour		=  DateTime.Now.Hour;

		for (int i = 0; i < _dataCount; i++)
		{
			UIDataModel.UI_Element_Event_Energy	e		= _rewardItems[i].GetComponent<UIDataModel.UI_Element_Event_Energy>();
			// A start hour of 24 becomes 0, an end hour of 0 becomes 24, and a reset hour of 24
			// becomes 0.
			_startTime[i]								= _startTime[i] != 24 ? _startTime[i] : 0;
            _endTime[i]									= _endTime[i] != 0 ? _endTime[i] : 24;
			_resetTime									= _resetTime != 24 ? _resetTime : 0;
			// When now is before the reset hour and the reset hour is before the slot start, now
			// counts as 24. Example: reset 5, now 3 and slot 12 to 14 give 24, so the slot is
			// stopped, while now 13 stays 13 and the slot is receivable. _nowHour is not restored
			// between slots.
			_nowHour									= _resetTime <= _nowHour || _resetTime >= _startTime[i] ? _nowHour : 24;

			// Receivable covers start up to but not including end, and stopped covers end onward,
			// so without a claim exactly one of the first three buttons shows.
			bool _isRecv								= _startTime[i] <= _nowHour && _endTime[i] > _nowHour;
			bool _isStopped								= _endTime[i] <= _nowHour;
			bool _isComplete							= false;

			List<PacketModel.EventRewardList> _eventRewardList	= QueryData._EventInfo._EventRewardList;

			for (int j = 0; j < _eventRewardList.Count; j++)
			{
				// A claimed record for event 4 whose check_idx equals the slot's order marks the
				// slot complete, which hides the other three buttons.
				bool isCheckIdx							= _eventRewardList[j].event_idx == 4 && _eventRewardList[j].check_idx == _eventData[i].Give_Free_Energy_Order;
				bool isReward							= Convert.ToBoolean(_eventRewardList[j].is_reward);

				if (isCheckIdx)
				{
					if (isReward)
					{
						_isComplete						= true;

						break;
					}
				}
			}

			BLUtils.SetGameObjectActive(e._objGetButton, _isRecv && !_isComplete);
			BLUtils.SetGameObjectActive(e._objNotGetButton, !_isRecv && !_isStopped && !_isComplete);
			BLUtils.SetGameObjectActive(e._objBuyButton, _isStopped && !_isComplete);
			BLUtils.SetGameObjectActive(e._objCompleteButton, _isComplete);
		}
	}

	/// <summary>
	/// 갱신 코루틴
	/// </summary>
	/// <returns></returns>
	private IEnumerator CheckRefresh()
	{
		int			_nowHour		=  DateTime.Now.Hour;

		for (int i = 0; i < _dataCount; i++)
		{
			// Writes the normalised hours back into the shared arrays, and here an end hour of 24
			// becomes 0.
			_startTime[i]			= _startTime[i] != 24 ? _startTime[i] : 0;
            _endTime[i]				= _endTime[i] != 24 ? _endTime[i] : 0;
			_resetTime				= _resetTime != 24 ? _resetTime : 0;

			// A match on any slot redraws the buttons once and ends the coroutine without
			// scheduling another pass.
			bool _isCheck			= _nowHour == _startTime[i] || _nowHour == _endTime[i] || _nowHour == _resetTime;

			if (_isCheck)
			{			
				SetRewardItemButton();
				StopCoroutine(_checkRefresh);

				yield break;
			}
		}

		yield return _updateDelay;

		// The new enumerator is stored before it starts, so PopExit's StopCoroutine stops the pass
		// that is running.
		_checkRefresh			= CheckRefresh();

		StartCoroutine(_checkRefresh);
	}
}
