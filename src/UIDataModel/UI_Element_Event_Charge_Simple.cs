/*
 * Drives one mission row of a simple charge event. SetData stores the MissionInfo, and SetUpUI
 * draws the condition text, reward icons, buttons and progress from it. Rewards are not stored on
 * the row; each time they are filtered by _rewardIdx from the shared QueryData._EventInfo reward
 * list. The progress record is looked up once and cached in _missionData. After a claim, the
 * reward popup's close callback marks the mission claimed, redraws the buttons, refreshes notices
 * and rebuilds the owning popup's grid.
 */
using UnityEngine;

using System.Collections.Generic;

using DataForm;

using PacketModel;

using Network;

namespace UIDataModel
{ 
    public class UI_Element_Event_Charge_Simple : UIGridBaseItem
    {
        public UILabel _explainTextLabel;

        public UIItemObject[]   _rewardItems;
        public GameObject       _getButton;
        public GameObject       _notGetButton;
        public GameObject       _completeButton;

        public UIProgressBar    _progress;
        public UILabel _progressLabel;
        public GameObject _progressFull;


        private UI_Pop_Event_Charge_Simple _popEventSimple;
        private EventSystem.MissionInfo _missionInfo;
        private EventSimpleMissionData _missionData;

        /// <summary>
        /// Clears the scene references, but leaves _missionInfo and _missionData unchanged.
        /// </summary>
        public void OnDestroy()
        {
            _explainTextLabel = null;
            _getButton = null;
            _notGetButton = null;
            _completeButton = null;
            _popEventSimple = null;
        }

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as EventSystem.MissionInfo);
        }

        public long SetData(EventSystem.MissionInfo data)
        {
            _missionInfo = data;
            SetUpUI();
            return 0;
        }

        public void OnClickGet()
        {
            // The request carries the event index and the mission order as a string. The popup is
            // built only in the success callback, with CompleteEventSimple_Element as its close
            // action.
            ServerControl._RealServer.EventReward(
               result =>
               {
                   var itemPop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, CompleteEventSimple_Element);

                   List<int> itemIdxLst = new List<int>();
                   List<int> itemCntLst = new List<int>();

                   string configSave = DataString.GetUIString("Event_Reward_Take");
                   string configOk = DataString.GetUIString("common_pop_button_ok_button" );

                   itemPop._RewardModel.SetRewardComment(configSave, string.Empty, string.Empty);
                   itemPop._RewardModel.SetBtnLabel(configOk);


                   // Copies the index and count of each reward matching _rewardIdx into the
                   // parallel arrays that SetItem takes.
                   for (int i = 0; i < GetRewardItem().Count; ++i)
                   {
                       itemIdxLst.Add(GetRewardItem()[i].reward_item_idx);
                       itemCntLst.Add(GetRewardItem()[i].reward_item_cnt);
                   }

                   itemPop._RewardModel.SetItem(itemIdxLst.ToArray(), itemCntLst.ToArray());

               }, _missionInfo._eventIdx, _missionInfo._missionOrder.ToString());
        }

        #region // Setup UI
        private void SetUpUI()
        {
            // The condition text uses the clear type, clear value and max; that same max is the
            // progress denominator below.
            string ConditionString = QuestProcessMgr.StringParser.GetQuestMeno((eQuestClearType)_missionInfo._clearTypeIdx, _missionInfo._clearValue, _missionInfo._clearValueMax);

            BLUtils.SetLabelText(_explainTextLabel , ConditionString);
           
            Init_RewardItem();
            Init_Button();

            // SetProgress fills the bar and OnProgressValueChange writes the count label; both
            // read the cached mission data.
            SetProgress();
            OnProgressValueChange();
        }

        private void CompleteEventSimple_Element()
        {
            // Complete with no pending reward is the state Init_Button maps to the Complete
            // button, so the row shows as claimed before the grid rebuild.
            _missionInfo._isChargeSimpleComplete = true;
            _missionInfo._isChargeSimpleGetReward = false;

            Init_Button();
            UpdateNoti();

            GetPopUpBase().UpdateGrid();

            UIManager._Instance.UpdateTopMenu();
        }

        /// <summary>
        /// All three buttons are hidden first, so exactly one ends up visible. Complete with a
        /// reward pending shows Get, complete without one shows Complete, and incomplete shows
        /// NotGet.
        /// </summary>
        private void Init_Button()
        {
            BLUtils.SetGameObjectActive(_getButton, false);
            BLUtils.SetGameObjectActive(_notGetButton, false);
            BLUtils.SetGameObjectActive(_completeButton, false);

            if (_missionInfo._isChargeSimpleComplete)
            {
                if (_missionInfo._isChargeSimpleGetReward)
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
                BLUtils.SetGameObjectActive(_notGetButton, true);
            }
        }

        void Init_RewardItem()
        {
            for (int i = 0; i < _rewardItems.Length; ++i)
                BLUtils.SetGameObjectActive(_rewardItems[i].gameObject, false);

            // Slot i shows the i-th matching reward; slots past the reward count stay hidden from
            // the loop above.
            for (int i = 0; i < GetRewardItem().Count; ++i)
            {
                ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(GetRewardItem()[i].reward_item_idx);
                BLUtils.SetGameObjectActive(_rewardItems[i].gameObject, true);
                _rewardItems[i].SetCommonStyle(itemHeader._item_Idx, GetRewardItem()[i].reward_item_cnt);
                _rewardItems[i].SetUseToolTip();
            }
        }
        #endregion

        void OnProgressValueChange()
        {
            // Missing mission data counts as 0 progress. Both the current value and the max go
            // through SetCommaString around the slash.
            int curValidValue = GetMissionData() != null ? GetMissionData().cur_value : 0;
            BLUtils.SetLabelText(_progressLabel, string.Format("{0}/{1}", BLUtils.SetCommaString(curValidValue), BLUtils.SetCommaString(_missionInfo._clearValueMax)));
        }

        void SetProgress()
        {
            try
            {
                int curValidValue = GetMissionData() != null ? GetMissionData().cur_value : 0;
                // Multiplying by 1f forces float division: 1500 of 3000 gives 0.5. At 1 or above,
                // the full marker is shown.
                _progress.value = curValidValue / (_missionInfo._clearValueMax * 1f);
                if (_progress.value >= 1f)
                    BLUtils.SetGameObjectActive(_progressFull, true);
                else
                    BLUtils.SetGameObjectActive(_progressFull, false);
            }
            catch
            {
            }
        }

        private void UpdateNoti()
        {
            // The same integer event index serves both as an eventPopType and as the tab id below.
            SingletonMono<EventNoticeManager>.Instance.UpdateSimpleNoti((EventSystem.eventPopType)_missionInfo._eventIdx);

            // The tab badge is updated only when the event is shown as a tab. It takes the notice
            // manager's freshly updated flag.
            if (SingletonMono<EventController>.Instance.IsTabType(_missionInfo._eventIdx))
                SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(_missionInfo._eventIdx, SingletonMono<EventNoticeManager>.Instance.IsEventNoti((EventSystem.eventPopType)_missionInfo._eventIdx));
        }

        private UI_Pop_Event_Charge_Simple GetPopUpBase()
        {
            if (null == _popEventSimple)
                _popEventSimple = GameObject.FindObjectOfType<UI_Pop_Event_Charge_Simple>();

            return _popEventSimple;
        }

        #region // Simple 충전 Value
        private List<EventSimpleMissionRewardInfo> GetRewardItem()
        {
            int rewardIdx = _missionInfo._rewardIdx;
            List<EventSimpleMissionRewardInfo> targetInfoLst = QueryData._EventInfo._EventSimpleMissionRewardInfo;
            List<EventSimpleMissionRewardInfo> resultLst = new List<EventSimpleMissionRewardInfo>();

            foreach (EventSimpleMissionRewardInfo data in targetInfoLst)
            {
                if (data.reward_idx == rewardIdx)
                    resultLst.Add(data);
            }

            return resultLst;
        }

        private EventSimpleMissionData GetMissionData()
        {
            // Looked up on first use and kept, since SetData does not reset it.
            if (_missionData == null)
                _missionData = QueryData._EventInfo.GetCurrentSimpleMissionData((EventSystem.eventPopType)_missionInfo._eventIdx);

            return _missionData;
        }
        #endregion
    }
}
