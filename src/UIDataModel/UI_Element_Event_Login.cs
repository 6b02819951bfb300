/*
 * Shows one cumulative-login reward row built from a list of CumulLogin_Table entries. Only
 * element 0 supplies the day count, the connect index and the complete/reward flags for the whole
 * row, while every entry supplies an item. SetData formats the day count once into _needDay, which
 * both the title and the reward popup text reuse. After a claim, closing the popup marks element 0
 * claimed, refreshes buttons and notices, and rebuilds the owning popup's grid.
 */
using System.Collections.Generic;

using UnityEngine;

using DataForm;
using Network;

namespace UIDataModel
{ 
    public class UI_Element_Event_Login : UIGridBaseItem
    {
        public UILabel       _lblEventLoginTitle;
        public UIItemObject[] _rewardItems;
        public GameObject    _objGetButton;
        public GameObject    _objNotGetButton;
        public GameObject    _objCompleteButton;

        private string _needDay;
        private UI_Pop_Event_Login _popEventLogin;
        private List<CumulLogin_Table> _data;

        public void OnDestroy()
        {
            _lblEventLoginTitle = null;

            _objGetButton    = null;
            _objNotGetButton = null;
            _objCompleteButton = null;

            _popEventLogin = null;
        }

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            return SetData(data as List<CumulLogin_Table>);
        }

        public long SetData(List<CumulLogin_Table> data)
        {
            _data = data;
            // The list must hold at least one entry, since element 0 supplies the day count.
            _needDay = BLUtils.SetCommaString( _data[0].Check_Day_Number);
            SetUpUI(data);

            return 0;
        }

        public void OnClickGet()
        {
            // Fixed id 9 and the first entry's Check_Connect_Idx identify the claim. The popup
            // lists every entry's item and count without an ItemHeader check.
            ServerControl._RealServer.EventReward(
            result =>
            {
                var itemPop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, CompleteEventLogin_Element);

                List<int> itemIdxLst = new List<int>();
                List<int> itemCntLst = new List<int>();

                // _needDay is substituted into the popup string's placeholder.
                string configSave = DataString.GetUIString("Daily_Contect_pop_day_dec","<>Value<>",_needDay);
                string configOk = DataString.GetUIString("common_pop_button_ok_button");

                itemPop._RewardModel.SetRewardComment(configSave, string.Empty, string.Empty);
                itemPop._RewardModel.SetBtnLabel(configOk);

                for (int i = 0; i < _data.Count; ++i)
                {
                    itemIdxLst.Add(_data[i].Reward_Item_Idx);
                    itemCntLst.Add(_data[i].Reward_Item_Cnt);
                }
                itemPop._RewardModel.SetItem(itemIdxLst.ToArray(), itemCntLst.ToArray());

            }, 9, _data[0].Check_Connect_Idx.ToString());
        }

        private void SetUpUI(List<CumulLogin_Table> data)
        {
            int idx = 0;
            //need day
            BLUtils.SetLabelText(_lblEventLoginTitle , DataString.GetUIString("CumulLogin_Day_Reward","<>value<>", _needDay));

            // idx is incremented per entry, so entry i fills slot i.
            data.ForEach(obj => Init_RewardItem(obj, idx++));

            Init_Button();
        }

        private void CompleteEventLogin_Element()
        {
            // This flag pair is the one Init_Button maps to the Complete button.
            _data[0].IsComplete = true;
            _data[0].IsGetReward = false;

            Init_Button();
            UpdateNoti();

            GetPopUpBase().UpdateGrid();

            UIManager._Instance.UpdateTopMenu();
        }

        #region // Init Button, Icon
        /// <summary>
        /// Only element 0's flags decide. Complete with a reward pending shows Get, complete and
        /// claimed shows Complete, and anything else shows NotGet.
        /// </summary>
        private void Init_Button()
        {
            BLUtils.SetGameObjectActive(_objGetButton, false);
            BLUtils.SetGameObjectActive(_objNotGetButton, false);
            BLUtils.SetGameObjectActive(_objCompleteButton, false);

            if (_data[0].IsComplete)
            {
                if(_data[0].IsGetReward)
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

        void Init_RewardItem(CumulLogin_Table data, int idx)
        {
            ItemHeader itemHeader = DataForm.ItemHeader.GetItemHeader(data.Reward_Item_Idx);
            if (itemHeader != null)
            {
                BLUtils.SetGameObjectActive(_rewardItems[idx].gameObject, true);
                _rewardItems[idx].SetCommonStyle(itemHeader._item_Idx, data.Reward_Item_Cnt);
                _rewardItems[idx].SetUseToolTip();
            }
        }
        #endregion

        private void UpdateNoti()
        {
            // The notice is refreshed before the tab badge reads it. Tab id 9 is the same id sent
            // with the reward request.
            SingletonMono<EventNoticeManager>.Instance.UpdateCumulLoginNoti();

            ////////////////////// 상단 탭 알림 
            if (SingletonMono<EventController>.Instance.IsTabType(9))
                SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(9, SingletonMono<EventNoticeManager>.Instance.IsEventNoti(EventSystem.eventPopType.CumulLogin_Event));
        }

        /// <summary>
        /// Finds the owning popup in the scene on first use and caches it.
        /// </summary>
        private UI_Pop_Event_Login GetPopUpBase()
        {
            if(null == _popEventLogin)
            {
                _popEventLogin = GameObject.FindObjectOfType<UI_Pop_Event_Login>();
            }

            return _popEventLogin;
        }
    }
}
