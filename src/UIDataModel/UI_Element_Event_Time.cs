/*
 * Shows one connect-time reward row: a title with the required minutes, the reward item icons, and
 * one of three buttons chosen from the first reward entry's flags. The grid passes in a list of
 * reward entries through SetBaseGridData, which stores the list and works out the time values
 * before building the UI. Claiming sends the stored connect time to the server. On reply, the row
 * shows a reward popup, marks its first entry claimed, and refreshes its buttons, the event
 * notices, the parent popup's grid and the top menu.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UIDataModel;

namespace UIDataModel
{
	public class UI_Element_Event_Time : UIGridBaseItem
	{
		public UILabel _lblEventConnectTitle = null;

		public UIItemObject[] _rewardItems = null;

		public GameObject _objGetButton = null;
        public GameObject _objNotGetButton = null;
        public GameObject _objCompleteButton = null;

		UI_Pop_Event_Time _popEventConnect = null;
		/// <summary>
		/// All entries share one connect time, and the first entry also carries the completion and
		/// claim flags for the whole row, so the list must not be empty.
		/// </summary>
		List<DataForm.Connect_Time_Reward> _data = null;
		/// <summary>
		/// Seconds, since SetBaseData feeds it to TimeSpan as seconds; _needTime is the same value
		/// in whole minutes.
		/// </summary>
		int _connectTime = 0;
		int _needTime = 0;

		public void OnDestroy()
		{
			_lblEventConnectTitle = null;
            _objGetButton = null;
            _objNotGetButton = null;
            _objCompleteButton = null;
            _popEventConnect = null;
		}

		public override long SetBaseGridData(object data)
		{
			base.SetBaseGridData(data);

			return SetData(data as List<DataForm.Connect_Time_Reward>);
		}

		public long SetData(List<DataForm.Connect_Time_Reward> data)
		{
			SetBaseData(data);
			SetUpUI(data);
			return 0;
		}

		public void OnClickGet()
		{
			Network.ServerControl._RealServer.EventReward((result) => {
				UIPopRewardGet pop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations,
				                                           new System.Action(CompleteEventConnect_Element));
				List<int> rewardItemIdx = new List<int>();
				List<int> rewardItemCount = new List<int>();
				string commentText = DataString.GetUIString("Connect_Time_Reward_PopUP", "<>Value<>", BLUtils.SetCommaString(_needTime));
				string btnText = DataString.GetUIString("common_pop_button_ok_button");

				pop._RewardModel.SetRewardComment(commentText,string.Empty,string.Empty);
				pop._RewardModel.SetBtnLabel(btnText);

				// Every entry of the row goes into the popup, not just the first one.
				for(int i = 0; i < _data.Count; i++)
				{
					rewardItemIdx.Add(_data[i].Reward_Item_Idx);
					rewardItemCount.Add(_data[i].Reward_Item_Count);
				}
				pop._RewardModel.SetItem(rewardItemIdx.ToArray(), rewardItemCount.ToArray(), eBattleModeType.Non);

				// Only the local flags change here; with IsComplete true and IsGetReward false,
				// Init_Button then shows the complete button instead of the get button.
				_data[0].IsComplete = true;
				_data[0].IsGetReward = false;
				Init_Button();
				UpdateNoti();
				GetPopUpBase().UpdateGrid();
                UIManager._Instance.UpdateTopMenu();
			}, 3, _connectTime.ToString());
		}

		void SetBaseData(List<DataForm.Connect_Time_Reward> data)
		{
			_data = data;
			_connectTime = _data[0].Connect_Time;

			// The cast truncates TotalMinutes, so 3600 seconds gives 60 and 90 seconds gives 1.
			_needTime = (int)(new TimeSpan(0, 0, _connectTime)).TotalMinutes;
		}

		void SetUpUI(List<DataForm.Connect_Time_Reward> data)
		{
			int idx = 0;
			BLUtils.SetLabelText(_lblEventConnectTitle, DataString.GetUIString("Connect_Time_Min","<>Value<>", BLUtils.SetCommaString(_needTime)));

			// idx is incremented inside the lambda, so entries map to reward slots 0, 1, 2 in list
			// order, and _rewardItems needs a slot for each entry.
			data.ForEach(obj => Init_RewardItem(obj, idx++));

			Init_Button();
		}

		void CompleteEventConnect_Element()
		{
		}

		void Init_Button()
		{
			BLUtils.SetGameObjectActive(_objGetButton, false);
			BLUtils.SetGameObjectActive(_objNotGetButton, false);
			BLUtils.SetGameObjectActive(_objCompleteButton, false);

			// Complete and claimable shows the get button, complete and already claimed shows the
			// complete button, and not yet complete shows the not-get button.
			if(_data[0].IsComplete)
			{
				if(_data[0].IsGetReward)
					BLUtils.SetGameObjectActive(_objGetButton, true);
				else
					BLUtils.SetGameObjectActive(_objCompleteButton, true);
			}else
				BLUtils.SetGameObjectActive(_objNotGetButton, true);
		}

		void Init_RewardItem(DataForm.Connect_Time_Reward data, int idx)
		{
            DataForm.ItemHeader header = DataForm.ItemHeader.GetItemHeader(data.Reward_Item_Idx);
            // An entry with no item header leaves its slot untouched.
            if (header != null)
            {
                BLUtils.SetGameObjectActive(_rewardItems[idx].gameObject, true);
                _rewardItems[idx].SetCommonStyle(header._item_Idx, data.Reward_Item_Count, eBattleModeType.Non);
                _rewardItems[idx].SetUseToolTip();
            }
		}

		void UpdateNoti()
		{
			SingletonMono<EventNoticeManager>.Instance.UpdateConnectTimeNoti();
			if ( SingletonMono<EventController>.Instance.IsTabType(3) )
				SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(3, SingletonMono<EventNoticeManager>.Instance.IsEventNoti(EventSystem.eventPopType.Connect_Time));
		}

		UI_Pop_Event_Time GetPopUpBase()
		{
			// Looks up the popup in the scene once and reuses the cached result afterwards.
			if (null == _popEventConnect)
				_popEventConnect = GameObject.FindObjectOfType< UI_Pop_Event_Time >();

			return _popEventConnect;
		}
	}
}
