/*
 * Drives one day's slot in the daily-reward grid. SetDailyReward resets all markers, draws the
 * item, count, day label and VIP badge, and hooks the tooltip; DailyRewardInven then sets the
 * button and markers. Pressing the button claims through AttendanceReward when a free claim is
 * available. Otherwise it offers a gem purchase that calls AttendanceRewardBuy. Either server
 * callback opens the reward popup, marks this slot claimed, enables the next slot and refreshes
 * the notices.
 */
using DataForm;
using UnityEngine;

public class DailyRewardModel : MonoBehaviour
{
	public UISprite _reward;

	public UISprite _promotion;

	public UISprite _bgPromotion;

	public UILabel _rewardCount;

	public UILabel _rewardDay;

	public UILabel _vipGrade;

	public UILabel _vipReward;

	public UILabel _buyPossible;

	public GameObject _guideEffect;

	public GameObject _choiceCheck;

	public GameObject _choiceEffect;

	public GameObject _rewardLock;

	public GameObject _heroPiece;

	public GameObject _heroBox;

	public GameObject _gearPiece;

	public GameObject _anchor_tooltip;

	public GameObject[] _jewelVips;

	public UILabel[] _jewelVipLabels;

	/// <summary>
	/// _todayIndex is this slot's Daily_Sequ and _lastdayIndex is the grid's slot count, both set
	/// by SetDayCount.
	/// </summary>
	private int _todayIndex;

	private int _lastdayIndex;

	/// <summary>
	/// _myVipLevel is read in SetVipInfo, so GetRewardItemCount depends on SetDailyReward having
	/// run.
	/// </summary>
	private int _myVipLevel;

	private ItemHeader _itemHeader;

	private Transform _rewardParent;

	private MonthConnect _monthTable;

	public void BtnRewardModel()
	{
		CheckDailyReward();
	}

	public void SetDailyReward(MonthConnect table, int lastDayCount)
	{
		SetCommonStyle(table, lastDayCount);
		SetVipInfo(table);
		SetUseToolTip();
	}

	private void SetVipInfo(MonthConnect table)
	{
		_myVipLevel = QueryData._HeroInfo.GetVipLevel();
		BLUtils.SetLabelText(_jewelVipLabels[0], "X" + table.Vip_Level);
		BLUtils.SetLabelText(_jewelVipLabels[1], "X" + table.Vip_Level);
		// Only VIP levels 1 and 2 show a badge; any other value hides the badge parent and both
		// jewel icons.
		bool isVip1 = 1 == table.Vip_Level;
		bool isVip2 = 2 == table.Vip_Level;
		BLUtils.SetGameObjectActive(_vipGrade.transform.parent.gameObject, isVip1 || isVip2);
		BLUtils.SetGameObjectActive(_jewelVips[0], isVip1);
		BLUtils.SetGameObjectActive(_jewelVips[1], isVip2);
		BLUtils.SetLabelText(_vipReward, table.Vip_String);
	}

	private void SetCommonStyle(MonthConnect table, int lastDayCount)
	{
		_itemHeader = ItemHeader.GetItemHeader(table.Reward_Item_Idx);
		// The slot object sits under a slot that sits under the grid container, so this is the
		// container whose children SetNextDailyRewardModel indexes by day.
		_rewardParent = base.transform.parent.parent;
		SetBaseOff();
		SetItemSprites(_itemHeader);
		SetRewardCount(table.Reward_Item_Cnt);
		SetDayCount(table.Daily_Sequ, lastDayCount);
		_monthTable = table;
		SetItemPiece(_itemHeader);
	}

	private void SetItemSprites(ItemHeader item)
	{
		ItemHeader.SetItemSpr(_reward, item._item_Type_Idx, item._item_Icon_Name);
		ItemHeader.SetupPromotionSpr(_promotion, _bgPromotion, item._Item_Grade_Idx);
	}

	private void SetRewardCount(int count)
	{
		if ((bool)_rewardCount)
		{
			BLUtils.SetGameObjectActive(_rewardCount.gameObject, true);
			BLUtils.SetLabelText(_rewardCount, BLUtils.SetCommaString(count));
		}
	}

	private void SetDayCount(int count, int lastDayCount)
	{
		_lastdayIndex = lastDayCount;
		_todayIndex = count;
		// Reads the row whose key is Daily_Sequ. SetCommonStyle then replaces it with the row
		// passed in.
		_monthTable = GameData.GetTable<DataTable.MonthConnect>().GetData(_todayIndex);
		BLUtils.SetLabelText(_rewardDay, DataString.GetUIString("Daily_connect_reward_string_ui3", "<>value<>", BLUtils.SetCommaString(_todayIndex)));
	}

	/// <summary>
	/// Turns every state marker off so that DailyRewardInven can switch on only the ones that
	/// apply.
	/// </summary>
	private void SetBaseOff()
	{
		SetChoiceEffect(false);
		SetButton(false);
		BLUtils.SetGameObjectActive(_buyPossible.gameObject, false);
		BLUtils.SetGameObjectActive(_guideEffect, false);
		BLUtils.SetGameObjectActive(_choiceCheck, false);
		BLUtils.SetGameObjectActive(_rewardLock, false);
	}

	private void SetItemPiece(ItemHeader itemHeader)
	{
		if ((bool)_heroPiece)
		{
			BLUtils.SetGameObjectActive(_heroPiece, itemHeader.IsPieceInvenHeroSoul());
		}
		if ((bool)_heroBox)
		{
			BLUtils.SetGameObjectActive(_heroBox, itemHeader.IsCompleteInvenHeroSoul());
		}
		if ((bool)_gearPiece)
		{
			BLUtils.SetGameObjectActive(_gearPiece, itemHeader.IsWeaponSkinPiece());
		}
	}

	private void CreateGetRewardPopup()
	{
		int reward_Item_Idx = _monthTable.Reward_Item_Idx;
		System.Collections.Generic.List<int> rewardIdxList = new System.Collections.Generic.List<int>();
		System.Collections.Generic.List<int> rewardCntList = new System.Collections.Generic.List<int>();
		UIPopRewardGet rewardPop = UIManager._Instance.CreateRewardPop();
		rewardPop._RewardModel.SetRewardComment(DataString.GetUIString("Daily_Contect_pop_day_dec", "<>Value<>", BLUtils.SetCommaString(_todayIndex)), ItemHeader.GetItemHeader(reward_Item_Idx)._Item_Name, SetVipLevel(_monthTable.Vip_Level, _monthTable.Vip_String));
		rewardPop._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
		rewardIdxList.Add(reward_Item_Idx);
		// The popup count comes from GetRewardItemCount, so it includes the VIP bonus when the
		// player qualifies.
		rewardCntList.Add(GetRewardItemCount());
		rewardPop._RewardModel.SetItem(rewardIdxList.ToArray(), rewardCntList.ToArray());
		// The top-menu refresh and the slot update run as soon as the popup is built, inside the
		// server callback that invoked this method.
		UIManager._Instance.UpdateTopMenu();
		SetNextDailyRewardModel();
		UpdateNoti();
	}

	private void CreateBuyRewardPopup()
	{
		// The price is the balance value truncated to int. The buy request is sent only when the
		// player confirms and IsGetDailyRewardBuyPrice returns true.
		BLUtils.CreateDialoguePopStoreItem(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Daily_Contect_pop_day_dec", "<>Value<>", BLUtils.SetCommaString(_todayIndex)), DataString.GetUIString("ui_item_buy_message"), $"{_itemHeader._Item_Name}x{GetRewardItemCount()}", 9010, (int)GameData.GetBalanceTableValueByFloat(Balance.NonConnect_Reward_Buy_Gem), DataString.GetUIString("common_pop_button_ok_button"), DataString.GetUIString("common_pop_button_cancel_button"), delegate(bool isOk)
		{
			if (isOk && IsGetDailyRewardBuyPrice())
			{
				Network.ServerControl._RealServer.AttendanceRewardBuy(delegate
				{
					CreateGetRewardPopup();
				});
			}
		});
	}

	private void CheckDailyReward()
	{
		// An available free claim goes straight to the server; otherwise the gem purchase dialog
		// opens.
		if (QueryData._Attendance.IsGetDailyReward())
		{
			Network.ServerControl._RealServer.AttendanceReward(delegate
			{
				CreateGetRewardPopup();
			});
		}
		else
		{
			CreateBuyRewardPopup();
		}
	}

	private void SetNextDailyRewardModel()
	{
		int lastDailyRewardDay = QueryData._Attendance.GetLastDailyRewardDay();
		// Children are zero-based, so child lastDailyRewardDay is the slot for the following day.
		// Example: last claimed day 4, date the 6th, 28 slots: child 4, which is day 5, gets its
		// guide effect and button.
		if (System.DateTime.Now.Day > lastDailyRewardDay && _lastdayIndex > lastDailyRewardDay)
		{
			DailyRewardModel nextModel = _rewardParent.GetChild(lastDailyRewardDay).GetComponentInChildren<DailyRewardModel>();
			BLUtils.SetGameObjectActive(nextModel._guideEffect, true);
			nextModel.SetButton(true);
		}
		// This slot then shows as claimed: check and lock on, button and guide off, and the day
		// label back in place of the buy label.
		SetChoiceEffect(true);
		SetButton(false);
		BLUtils.SetGameObjectActive(_guideEffect, false);
		BLUtils.SetGameObjectActive(_choiceCheck, true);
		BLUtils.SetGameObjectActive(_rewardLock, true);
		BLUtils.SetGameObjectActive(_rewardDay.gameObject, true);
		BLUtils.SetGameObjectActive(_buyPossible.gameObject, false);
	}

	private void SetUseToolTip()
	{
		UIEventListener.Get(base.gameObject).onPress += OnPressItemInfo;
	}

	private void OnPressItemInfo(GameObject go, bool isPressed)
	{
		if (isPressed)
		{
			SingletonScene<ToolTipManager>.Instance.ShowToolTip(_anchor_tooltip, go, _itemHeader);
		}
		else
		{
			SingletonScene<ToolTipManager>.Instance.HideToolTip();
		}
	}

	private void UpdateNoti()
	{
		SingletonMono<EventNoticeManager>.Instance.UpdateMonthConnectNoti();
		if (SingletonMono<EventController>.Instance.IsTabType(EventTapType.DailyReward))
		{
			SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(EventTapType.DailyReward, SingletonMono<EventNoticeManager>.Instance.IsEventNoti(EventSystem.eventPopType.Month_Connect_Event));
		}
	}

	private bool IsGetDailyRewardBuyPrice()
	{
		float balanceTableValueByFloat = GameData.GetBalanceTableValueByFloat(Balance.NonConnect_Reward_Buy_Gem);
		return UIContentChecker.EnoughtGemLessGemCreatePop((int)balanceTableValueByFloat, DataString.GetUIString("Jam_Lack_Popup"));
	}

	private string SetVipLevel(int rewardVipLevel, string vipMultiplication)
	{
		// Level 0 yields an empty string, level 1 the first VIP text and any other value the
		// second.
		string result = string.Empty;
		if (rewardVipLevel != 0)
		{
			result = ((rewardVipLevel != 1) ? DataString.GetUIString("month_connect_vip2_info") : DataString.GetUIString("month_connect_vip1_info"));
		}
		return result;
	}

	private int GetRewardItemCount()
	{
		// The bonus applies when the player's VIP level is at least the row's. Example: count 100,
		// bonus 50, row level 2: a level 3 player gets 150 and a level 1 player gets 100.
		return (_myVipLevel >= _monthTable.Vip_Level) ? (_monthTable.Reward_Item_Cnt + _monthTable.Reward_Item_Vip_Level_Value) : _monthTable.Reward_Item_Cnt;
	}

	public void SetChoiceEffect(bool isShow)
	{
		BLUtils.SetGameObjectActive(_choiceEffect, isShow);
		// The check's scale tween runs only while the choice effect is shown.
		_choiceCheck.GetComponent<TweenScale>().enabled = isShow;
	}

	public void SetButton(bool enabled)
	{
		// Both the click component and the press-scale component are toggled, so a disabled slot
		// neither responds nor animates.
		GetComponent<UIButton>().enabled = enabled;
		GetComponent<UIButtonScale>().enabled = enabled;
	}
}
