/*
 * Grid item for one team-level event mission, showing a title with the required team level, reward
 * item icons and one of three buttons. SetBaseGridData passes the row's MissionInfo to SetData,
 * which caches the required level as text and builds the UI. Rewards come from scanning the event
 * reward table for entries with the mission's reward index. OnClickGet calls the server's
 * EventReward, and its callback redraws the buttons, updates notification badges, opens a reward
 * popup, and refreshes the parent popup's grid and the top menu.
 */
using System.Collections.Generic;
using DataForm;
using PacketModel;
using UIDataModel;
using UnityEngine;

namespace UIDataModel
{
    public class UI_Element_Event_Level : UIGridBaseItem
    {
        public UILabel _lblEventLevelTitle = null;
        public UIItemObject[] _rewardItems = null;
        public GameObject _objGetButton = null;
        public GameObject _objNotGetButton = null;
        public GameObject _objCompleteButton = null;
        /// <summary>
        /// Text form of _clearValueMax, used in the title and in the reward popup comment.
        /// </summary>
        private string _needTeamLevel;
        private EventSystem.MissionInfo _missionInfo = null;
        private UI_Pop_Event_Level _popEventLevel = null;


        public void OnDestroy()
        {
            _lblEventLevelTitle = null;
            _objGetButton = null;
            _objNotGetButton = null;
            _objCompleteButton = null;
            _popEventLevel = null;
        }

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);

            // data must be a MissionInfo: as gives null for any other type, and SetData
            // dereferences it at once.
            return SetData(data as EventSystem.MissionInfo);
        }

        public long SetData(EventSystem.MissionInfo data)
        {
            _missionInfo = data;
            _needTeamLevel = _missionInfo._clearValueMax.ToString();
            SetupUI();
            // Always returns 0.
            return 0L;
        }

        public void OnClickGet()
        {
            // Sends the mission's event index and its order as a string. All UI updates happen
            // inside the callback.
            Network.ServerControl._RealServer.EventReward(result =>
            {
                Init_Button();
                UpdateNoti();
                CreateRewardPopup();
                GetPopUpBase().UpdateGrid();
                UIManager._Instance.UpdateTopMenu();
            }, _missionInfo._eventIdx, _missionInfo._missionOrder.ToString());
        }

        private void SetupUI()
        {
            Init_RewardItem();
            Init_Button();
            BLUtils.SetLabelText(_lblEventLevelTitle, string.Format("{0} {1}", DataString.GetUIString("common_teamlevel"), _needTeamLevel));
        }

        private void CreateRewardPopup()
        {
            var popup = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, null, UIPopup.ePopLayer.Layer_1);
            var rewardIndexs = new List<int>();
            var rewardCounts = new List<int>();
            // The required team level replaces "<>value<>" in the popup comment.
            popup._RewardModel.SetRewardComment(DataString.GetUIString("TLevel_Reward_PopUp", "<>value<>", _needTeamLevel));
            popup._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
            // GetRewardItem rescans the whole reward table on every call, and this loop calls it
            // three times per pass.
            for (int i = 0; i < GetRewardItem().Count; i++)
            {
                rewardIndexs.Add(GetRewardItem()[i].reward_item_idx);
                rewardCounts.Add(GetRewardItem()[i].reward_item_cnt);
            }
            popup._RewardModel.SetItem(rewardIndexs.ToArray(), rewardCounts.ToArray());
        }

        private void Init_Button()
        {
            BLUtils.SetGameObjectActive(_objGetButton, false);
            BLUtils.SetGameObjectActive(_objNotGetButton, false);
            BLUtils.SetGameObjectActive(_objCompleteButton, false);

            // A completed mission shows Get when _isChargeSimpleGetReward is true and Complete
            // otherwise. An incomplete mission shows NotGet.
            if (_missionInfo._isChargeSimpleComplete)
            {
                if (_missionInfo._isChargeSimpleGetReward)
                {
                    BLUtils.SetGameObjectActive(_objGetButton, true);
                }
                else
                {
                    BLUtils.SetGameObjectActive(_objCompleteButton, true);
                }
            }
            else
            {
                BLUtils.SetGameObjectActive(_objNotGetButton, true);
            }
        }

        private void Init_RewardItem()
        {
            // Reward i fills _rewardItems[i], so more rewards than item slots would run past the
            // array. Slots beyond the reward count are left as they were.
            for (int i = 0; i < GetRewardItem().Count; i++)
            {
                var header = ItemHeader.GetItemHeader(GetRewardItem()[i].reward_item_idx);
                BLUtils.SetGameObjectActive(_rewardItems[i].gameObject, true);
                _rewardItems[i].SetCommonStyle(header._item_Idx, GetRewardItem()[i].reward_item_cnt);
                _rewardItems[i].SetUseToolTip();
            }
        }

        private void UpdateNoti()
        {
            // The event index is cast directly to the event popup type.
            SingletonMono<EventNoticeManager>.Instance.UpdateSimpleNoti((EventSystem.eventPopType)_missionInfo._eventIdx);
            // The tab controller's badge is updated only for tab-type events.
            if (SingletonMono<EventController>.Instance.IsTabType(_missionInfo._eventIdx))
            {
                SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(_missionInfo._eventIdx, SingletonMono<EventNoticeManager>.Instance.IsEventNoti((EventSystem.eventPopType)_missionInfo._eventIdx));
            }
        }

        private List<EventSimpleMissionRewardInfo> GetRewardItem()
        {
            var rewardIdx = _missionInfo._rewardIdx;
            var data = QueryData._EventInfo._EventSimpleMissionRewardInfo;
            var result = new List<EventSimpleMissionRewardInfo>();
            foreach (var item in data)
            {
                if (item.reward_idx == rewardIdx)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        private UI_Pop_Event_Level GetPopUpBase()
        {
            // The popup is looked up once with a scene-wide FindObjectOfType and then cached.
            if (null == _popEventLevel)
            {
                _popEventLevel = FindObjectOfType<UI_Pop_Event_Level>();
            }
            return _popEventLevel;
        }
    }
}
