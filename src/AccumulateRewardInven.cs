/*
 * Shows the cumulative-attendance reward group and claims it. SetupInven reads the total attended
 * days, shows the disabled-button cover and hides every slot. SetRewardAccumulate then fills slots
 * from consecutive CumulConnect rows that share the current row's Check_Day_Number. The claim
 * button builds a popup from the same grouping and asks the server to grant it. The server
 * callback refreshes the top menu, this view and the notice badges.
 */
using System.Collections.Generic;
using UnityEngine;

public class AccumulateRewardInven : UIButtonController
{
	public UILabel _accumulateDay;

	public AccumulateRewardModel[] _accumulateRewardModel;

	public GameObject _btnDisabled;

	private int _nowRewardIndex;

	private int _totalDay;

	public void BtnRewardAccumulate()
	{
		CreateGetRewardPopup();
	}

	public void SetupInven()
	{
		_totalDay = QueryData._Attendance.GetAccumulateTotalDay();
		BaseReset();
		SetRewardAccumulate();
	}

	private void BaseReset()
	{
		BLUtils.SetGameObjectActive(_btnDisabled, true);
		for (int i = 0; i < _accumulateRewardModel.Length; i++)
		{
			BLUtils.SetGameObjectActive(_accumulateRewardModel[i].gameObject, false);
		}
	}

	private void SetRewardAccumulate()
	{
		// _nowRewardIndex is the key of the first row in the current group, and every
		// GetCumulConnectTable lookup offsets from it, so it is set before any lookup.
		_nowRewardIndex = QueryData._Attendance.GetAccumulateNowRewardIndex();
		int checkDayNumber = GetCumulConnectTable().Check_Day_Number;
		BLUtils.SetLabelText(_accumulateDay, DataString.GetUIString("Daily_connect_reward_string_ui2", "<>value1<>", BLUtils.SetCommaString(_totalDay), "<>value2<>", BLUtils.SetCommaString(checkDayNumber)));
		// The disabled cover is active whenever IsGetAccumulateReward returns false.
		BLUtils.SetGameObjectActive(_btnDisabled, !QueryData._Attendance.IsGetAccumulateReward());
		// Slot i shows row _nowRewardIndex + i, and the loop stops at the first missing row or
		// differing day number. Example: index 5, rows 5 and 6 need 7 days and row 7 needs 14, so
		// slots 0 and 1 show and slot 2 stays hidden.
		for (int i = 0; i < _accumulateRewardModel.Length; i++)
		{
			Model.CumulConnect_Table cumulConnectTable = GetCumulConnectTable(i);
			if (cumulConnectTable != null && checkDayNumber == cumulConnectTable.Check_Day_Number)
			{
				BLUtils.SetGameObjectActive(_accumulateRewardModel[i].gameObject, true);
				_accumulateRewardModel[i].SetDailyReward(cumulConnectTable.Reward_Item_Idx, cumulConnectTable.Reward_Item_Cnt);
				continue;
			}
			break;
		}
	}

	private void CreateGetRewardPopup()
	{
		List<int> rewardIdxList = new List<int>();
		List<int> rewardCntList = new List<int>();
		UIPopRewardGet rewardPop = UIManager._Instance.CreateRewardPop();
		// The no-argument lookup is dereferenced directly, so the row at _nowRewardIndex must
		// exist.
		int checkDayNumber = GetCumulConnectTable().Check_Day_Number;
		rewardPop._RewardModel.SetRewardComment(DataString.GetUIString("Daily_Contect_pop_dec", "<>Value<>", BLUtils.SetCommaString(checkDayNumber)));
		rewardPop._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
		for (int i = 0; i < _accumulateRewardModel.Length; i++)
		{
			Model.CumulConnect_Table cumulConnectTable = GetCumulConnectTable(i);
			if (cumulConnectTable != null && checkDayNumber == cumulConnectTable.Check_Day_Number)
			{
				rewardIdxList.Add(cumulConnectTable.Reward_Item_Idx);
				rewardCntList.Add(cumulConnectTable.Reward_Item_Cnt);
				continue;
			}
			break;
		}
		rewardPop._RewardModel.SetItem(rewardIdxList.ToArray(), rewardCntList.ToArray());
		// The popup is filled before the request. Only the refresh of the top menu, this view and
		// the notices waits for the server callback.
		Network.ServerControl._RealServer.AccumulateReward(delegate
		{
			UIManager._Instance.UpdateTopMenu();
			SetRewardAccumulate();
			UpdateNoti();
		});
	}

	private void UpdateNoti()
	{
		SingletonMono<EventNoticeManager>.Instance.UpdateMonthConnectNoti();
		if (SingletonMono<EventController>.Instance.IsTabType(EventTapType.DailyReward))
		{
			SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(EventTapType.DailyReward, SingletonMono<EventNoticeManager>.Instance.IsEventNoti(EventSystem.eventPopType.Month_Connect_Event));
		}
	}

	private Model.CumulConnect_Table GetCumulConnectTable(int nextIdx = 0)
	{
		if (nextIdx == 0)
		{
			return GameData.GetTable<DataTable.CumulConnect_Table>().GetData(_nowRewardIndex);
		}
		return GameData.GetTable<DataTable.CumulConnect_Table>().GetData(_nowRewardIndex + nextIdx);
	}
}
