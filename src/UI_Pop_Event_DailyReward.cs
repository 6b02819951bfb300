/*
 * Shows the daily attendance reward popup: Setup fills the price, month and period labels, then
 * sets up the daily and accumulated reward inventories. Closing clears the back-button
 * replacement, goes back, then exits.
 */
using UnityEngine;
using System;
using ConstValues;
using DataTable;

/// <summary>
/// 이벤트 일일 보상 UI입니다.
/// </summary>
public class UI_Pop_Event_DailyReward : UI_Pop_Event_Base {

	public UILabel				_connectPrice;
	public UILabel				_monthTitle;
	public UILabel				_rewardPeriod;
	public DailyRewardInven		_dailyInven;
	public AccumulateRewardInven _accumulateInven;

	public override void Setup(int eventIdx, UI_Pop_EventSmall parentSmall)
	{
		base.Setup(eventIdx, parentSmall);
		
		SetLabelInfo();

        _dailyInven.SetupInven();
        _accumulateInven.SetupInven();		
	}

    public void Btn_ClickClose()
    {
        PopExit();
    }

	public override void RefreshUI()
	{
		
	}

	/// <summary>
	/// 라벨 정보를 입력하는 함수입니다.
	/// </summary>
	private void SetLabelInfo()
	{
		//이벤트 데이터를 가져온다.
		PacketModel.EventBaseInfo tempEventData = SingletonMono<EventController>.Instance.GetData(1);

		//월 구하기.
		DateTime tempDateTimeStart = BLUtils.UnixTimeStampToLocalDateTimeForDB(tempEventData.event_progress_start_time);
		DateTime tempDateTimeEnd = BLUtils.UnixTimeStampToLocalDateTimeForDB(tempEventData.event_progress_end_time);		

		// The balance value is read as a float, truncated to int, comma formatted and prefixed
		// with "X".
		BLUtils.SetLabelText(_connectPrice, string.Format("X{0}", BLUtils.SetCommaString((int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.NonConnect_Reward_Buy_Gem))));
		BLUtils.SetLabelText(_monthTitle, DataString.GetUIString("Daily_connect_reward_month_reward_string", new string[] { "<>value<>", QueryData._Attendance.GetNowDailyRewardMonth().ToString() }));
		// Only the month and day of the event's start and end fill the four placeholders, so year
		// and time are dropped.
		BLUtils.SetLabelText(_rewardPeriod, DataString.GetUIString("Daily_connect_reward_string_ui1",
			new string[] { "<>value1<>", tempDateTimeStart.Month.ToString(), "<>value2<>", tempDateTimeStart.Day.ToString(),
                "<>value3<>", tempDateTimeEnd.Month.ToString(), "<>value4<>", tempDateTimeEnd.Day.ToString() }));
	}

	private void PopExit()
	{
		// Order matters: the back-button replacement is cleared before BtnPopUpBack runs, and the
		// base Exit closes the popup last.
		ClearBtnPopUpBackReplace();
		BtnPopUpBack();
		base.Exit();
	}
}
