/*
 * Shows one team-level event package row in a grid and lets the player claim its rewards.
 * SetBaseGridData hands a mission to SetData, which stores it, takes its maximum clear value as
 * the required team level and draws the title, reward icons and buttons. OnClickGet opens a reward
 * popup listing the matching reward items. When that popup calls back,
 * CompleteEventPackage_Element sends the claim to the server. On the reply it refreshes this row's
 * buttons, the event notifications, the parent popup's grid and the top menu.
 */
namespace UIDataModel
{
    using UnityEngine;
    using System.Collections.Generic;
    using System.Linq;

    public class UI_Element_Event_Package : UIGridBaseItem
    {
        #region Member Variable : Components

        public UILabel _lblEventPackageTitle;
        public UIItemObject[] _rewardItems;
        public GameObject _objGetButton;
        public GameObject _objNotGetButton;
        public GameObject _objCompleteButton;


        #endregion

        /// <summary>
        /// Copied from the mission's _clearValueMax in SetData and shown both in the row title and
        /// in the reward popup text.
        /// </summary>
        private int _needTeamLevel;
        private EventSystem.MissionInfo _missionInfo;

        /// <summary>
        /// Cached parent popup, filled lazily by GetPopUpBase.
        /// </summary>
        private UI_Pop_Event_Level_Packege _popEventPackage;

        #region Member Variable

        #endregion
        #region Member Function : Base Command

        public void OnDestroy()
        {
            _lblEventPackageTitle = null;
            _objGetButton = null;
            _objNotGetButton = null;
            _objCompleteButton = null;
            _popEventPackage = null;

        }

        #endregion

        #region Member Function : Override Command

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            // A non-MissionInfo argument becomes null here, and SetData reads from it straight
            // away.
            return SetData(data as EventSystem.MissionInfo);
        }
        #endregion

        #region Member Function : Custom Command

        public long SetData(EventSystem.MissionInfo data)
        {
            _missionInfo = data;
            // The mission's maximum clear value is the team level the row displays as its
            // requirement.
            _needTeamLevel = _missionInfo._clearValueMax;
            SetupUI();
            return 0;
        }

        #region :  Event
        public void OnClickGet()
        {
            // CompleteEventPackage_Element runs as the popup's callback, so the server claim
            // happens from the popup and not from this click.
            UIPopRewardGet rewardPop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, CompleteEventPackage_Element);

            List<int> rewardItemIdx = new List<int>();
            List<int> rewardItemCount = new List<int>();

            rewardPop._RewardModel.SetRewardComment(DataString.GetUIString("TLevel_Package_PopUp", "<>value<>",BLUtils.SetCommaString(_needTeamLevel)));
            rewardPop._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));

            // The rewards are every entry of the global reward table whose reward_idx equals the
            // mission's _rewardIdx, in table order.
            for (int i = 0; i < GetRewardItem().Count; ++i)
            {
                rewardItemIdx.Add(GetRewardItem()[i].reward_item_idx);
                rewardItemCount.Add(GetRewardItem()[i].reward_item_cnt);
            }

            rewardPop._RewardModel.SetItem(rewardItemIdx.ToArray(), rewardItemCount.ToArray());
        }
        #endregion
        #region :  UI Funtion

        #region ** Initialize

        #region : Basic UI

        void SetupUI()
        {
            BLUtils.SetLabelText(_lblEventPackageTitle, string.Format("{0} {1}", DataString.GetUIString("common_teamlevel"), _needTeamLevel));
            
            Init_RewardItem();
            Init_Button();
        }
        #endregion

        #endregion

        #region ** Data Binding
        #endregion


        #region ** Reward
        /// <summary>
        /// Passes 8 and the mission order as a string to EventReward. The UI refresh only happens
        /// inside the reply callback, so it reflects the state after the claim.
        /// </summary>
        void CompleteEventPackage_Element()
        {
            Network.ServerControl._RealServer.EventReward((result) =>
            {
                Init_Button();
                UpdateNoti();
                GetPopUpBase().UpdateGrid();
                UIManager._Instance.UpdateTopMenu();
            }, 8, _missionInfo._missionOrder.ToString());
        }
        #endregion

        /// <summary>
        /// All three buttons are hidden first, so exactly one of them ends up active. Complete with
        /// rewards pending shows Get, complete with none pending shows Complete, and incomplete
        /// shows NotGet.
        /// </summary>
        void Init_Button()
        {
            BLUtils.SetGameObjectActive(_objGetButton, false);
            BLUtils.SetGameObjectActive(_objNotGetButton, false);
            BLUtils.SetGameObjectActive(_objCompleteButton, false);

            if (_missionInfo._isChargeSimpleComplete)
            {
                if (_missionInfo._isChargeSimpleGetReward)
                {
                    //아직 보상이 남았어
                    BLUtils.SetGameObjectActive(_objGetButton, true);

                }
                else
                {
                    //이미 보상을 다 받았어.
                    BLUtils.SetGameObjectActive(_objCompleteButton, true);
                }
            }
            else
            {
                //아직 조건이 모자라
                BLUtils.SetGameObjectActive(_objNotGetButton, true);

            }

        }


        /// <summary>
        /// Slot i shows reward i, so _rewardItems needs at least as many slots as there are
        /// matching rewards.
        /// </summary>
        void Init_RewardItem()
        {

            for (int index = 0; index < GetRewardItem().Count; index++)
            {
                DataForm.ItemHeader itemQuery = DataForm.ItemHeader.GetItemHeader(GetRewardItem()[index].reward_item_idx);

                BLUtils.SetGameObjectActive(_rewardItems[index].gameObject, true);
                
                _rewardItems[index].SetCommonStyle(itemQuery._item_Idx, GetRewardItem()[index].reward_item_cnt);
                _rewardItems[index].SetUseToolTip();


            }
        }
        /// <summary>
        /// The mission's _eventIdx is cast to eventPopType to refresh its simple notice. Only when
        /// the event is a tab is the resulting notice state pushed to the tab controller.
        /// </summary>
        void UpdateNoti()
        {
            SingletonMono<EventNoticeManager>.Instance.UpdateSimpleNoti((EventSystem.eventPopType)_missionInfo._eventIdx);

            if(SingletonMono<EventController>.Instance.IsTabType(_missionInfo._eventIdx))
            {
                SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(_missionInfo._eventIdx,
                    SingletonMono<EventNoticeManager>.Instance.IsEventNoti((EventSystem.eventPopType)_missionInfo._eventIdx));
            }
        }

        /// <summary>
        /// Builds a new filtered list on each call. An empty list results when no table row matches
        /// _rewardIdx.
        /// </summary>
        List<PacketModel.EventSimpleMissionRewardInfo> GetRewardItem()
        {
            int rewardIdx = _missionInfo._rewardIdx;

            List<PacketModel.EventSimpleMissionRewardInfo> rewardInfo = QueryData._EventInfo._EventSimpleMissionRewardInfo;

            List<PacketModel.EventSimpleMissionRewardInfo> TotalrewardInfo = new List<PacketModel.EventSimpleMissionRewardInfo>();
           
            foreach( var data in rewardInfo)
            {
                if( data.reward_idx == rewardIdx)
                {
                    TotalrewardInfo.Add(data);
                }
            }
            return TotalrewardInfo;
        }

        /// <summary>
        /// Searches the scene for the first UI_Pop_Level_Packege only while the cache is null.
        /// Later calls reuse that reference.
        /// </summary>
        UI_Pop_Event_Level_Packege GetPopUpBase()
        {
            if (null == _popEventPackage)
            {
                _popEventPackage = UI_Pop_Event_Level_Packege.FindObjectOfType<UI_Pop_Event_Level_Packege>();
            }
            return _popEventPackage;
        }

        #endregion
        #endregion
    }
}
