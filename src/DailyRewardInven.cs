/*
 * Builds the monthly daily-reward grid. SetupInven takes the day after the last claimed one as the
 * next reward day. It then places a DailyRewardModel in the slot for each MonthConnect row of the
 * current month and sets that slot's state from attendance and the calendar date.
 */
using DataForm;
using UnityEngine;

public class DailyRewardInven : UIButtonController
{
	public GameObject _dailyInvenPrefabs;

	public GameObject[] _invenSlot;

	private int _todayRewardIndex;

	public void SetupInven()
	{
		_todayRewardIndex = QueryData._Attendance.GetLastDailyRewardDay() + 1;
		CreateDailyRewardModel();
	}

	private void CreateDailyRewardModel()
	{
		DataTable.MonthConnect table = GameData.GetTable<DataTable.MonthConnect>();
		for (int i = 0; i < table.GetDataCount(); i++)
		{
			// Rows are read by keys 1 to GetDataCount, and Daily_Sequ picks slot Daily_Sequ - 1.
			// Once the last slot is filled, the loop positions the scroll view and stops.
			MonthConnect data = table.GetData(i + 1);
			if (QueryData._Attendance.GetNowDailyRewardMonth() != data.Month_Sequ)
			{
				continue;
			}
			int daily_Sequ = data.Daily_Sequ;
			GameObject go = BLUtils.CopyGameObjectWithParent(_dailyInvenPrefabs, _invenSlot[daily_Sequ - 1].gameObject);
			DailyRewardModel dailyRewardModel = go.GetComponent<DailyRewardModel>();
			go.name = $"reward_{daily_Sequ}";
			SetDailyRewardModel(dailyRewardModel, data);
			if (daily_Sequ == _invenSlot.Length)
			{
				SetScrollView();
				break;
			}
		}
	}

	private void SetDailyRewardModel(DailyRewardModel modelComp, MonthConnect table)
	{
		int daily_Sequ = table.Daily_Sequ;
		// flag means a free claim is available, flag2 that the calendar day has been reached,
		// flag3 that this is the next day and flag4 that it was claimed. Example: last claimed day
		// 3, date the 6th, free claim used: day 4 gets the button, guide and buy label, days 5 and
		// 6 only the buy label, and days 1 to 3 the check and lock.
		bool flag = QueryData._Attendance.IsGetDailyReward();
		bool flag2 = System.DateTime.Now.Day >= daily_Sequ;
		bool flag3 = GetTodayDailyRewardIndex() == daily_Sequ;
		bool flag4 = GetTodayDailyRewardIndex() > daily_Sequ;
		bool isShow = flag3 && flag;
		bool isShow2 = GetTodayDailyRewardIndex() < daily_Sequ && flag2;
		bool isShow3 = flag3 && flag2 && !flag;
		modelComp.GetComponent<UIDragScrollView>().scrollView = GetComponent<UIScrollView>();
		modelComp.SetDailyReward(table, _invenSlot.Length);
		modelComp.SetButton(isShow || isShow3);
		BLUtils.SetGameObjectActive(modelComp._choiceCheck, flag4);
		BLUtils.SetGameObjectActive(modelComp._rewardLock, flag4);
		BLUtils.SetGameObjectActive(modelComp._guideEffect, isShow || isShow3);
		BLUtils.SetGameObjectActive(modelComp._rewardDay.gameObject, !isShow2 && !isShow3);
		BLUtils.SetGameObjectActive(modelComp._buyPossible.gameObject, isShow2 || isShow3);
	}

	private void SetScrollView()
	{
		UIScrollView component = GetComponent<UIScrollView>();
		// Example with 28 slots: half is 14, so next day 15 pins the content bottom-right and day
		// 14 pins it top-left.
		bool flag = GetTodayDailyRewardIndex() > (int)(_invenSlot.Length * 0.5f);
		component.contentPivot = (flag ? UIWidget.Pivot.BottomRight : UIWidget.Pivot.TopLeft);
		component.ResetPosition();
		GetComponent<UIPanel>().ResetAndUpdateAnchors();
	}

	private int GetTodayDailyRewardIndex()
	{
		return _todayRewardIndex;
	}
}
