/*
 * Handles one free-energy event slot whose _DataIndex and _ItemHeader are set from outside. Both
 * buttons first load the slot's Give_Free_Energy row into the price, count and name fields. Get
 * claims through EventReward. Buy asks for confirmation and passes a price check before calling
 * EventFreeEnergyRewardBuy. Both success paths end in CreateGetRewardPopup, which shows the
 * reward, adds the item locally and refreshes the top menu, the notices and the owning popup.
 */
using System.Collections.Generic;
using PacketModel;
using UnityEngine;
using Network;


namespace UIDataModel
{ 
    public class UI_Element_Event_Energy : UIGridBaseItem
    {
        public UILabel          _energyCount;
        public UILabel          _rewardTime;
        public UILabel          _buyPrice;
        public GameObject       _objGetButton;
        public GameObject       _objNotGetButton;
        public GameObject       _objBuyButton;
        public GameObject       _objCompleteButton;

        private int _rewardPrice;
        private int _rewardCount;
        private string _rewardName;
        private DataForm.Give_Free_Energy _eventData;

        private UI_Pop_Event_Energy _popEventEnergy;

        public int          _DataIndex { get; set; }
        public DataForm.ItemHeader _ItemHeader { get; set; }

        public void GetButton()
        {
            // Must run before the request, since the popup built in the callback reads
            // _rewardCount and _rewardName.
            SetData();

            // Sends the fixed id 4 and a one-based slot number, so _DataIndex 0 is sent as "1".
            ServerControl._RealServer.EventReward(result =>
            {
                CreateGetRewardPopup();


            }, 4, (_DataIndex + 1).ToString());
        }

        public void BuyButton()
        {
            SetData();

            CreateBuyRewardPopup();
        }


        #region// DataProcess
        private void SetData()
        {
            _eventData = GameData.GetTable<DataTable.Give_Free_Energy>().GetData(_DataIndex);

            _rewardPrice = _eventData.Sell_Item_Count;
            _rewardCount = _eventData.Give_Energy_Count;
            _rewardName = _ItemHeader._Item_Name;
        }

        void CreateGetRewardPopup()
        {
            List<int> itemIdxLst = new List<int>();
            List<int> itemCntLst = new List<int>();

            UIPopRewardGet itemPop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations);

            int itemIdx = _ItemHeader._item_Idx;

            string configSave = DataString.GetUIString("Give_Energy_PopUp");
            string configName = _rewardName;
            string configOk = DataString.GetUIString("common_pop_button_ok_button");

            itemPop._RewardModel.SetRewardComment(configSave, configName, string.Empty);

            itemPop._RewardModel.SetBtnLabel(configOk);

            {
                itemIdxLst.Add(itemIdx);
                itemCntLst.Add(_rewardCount);

                itemPop._RewardModel.SetItem(itemIdxLst.ToArray(), itemCntLst.ToArray());
            }

            // The item is added to QueryData before the top menu refresh below, so that refresh
            // already sees the new amount.
            QueryData._HeroInfo.AddItem(itemIdx, _rewardCount);

            UIManager._Instance.UpdateTopMenu();

            UpdateNoti();
            GetPopUpBase().SetEventEnergyInfo();
        }


        void CreateBuyRewardPopup()
        {
            // The item line is name, x, then count: a name E with count 30 reads "Ex30". The price
            // passed is _rewardPrice.
            BLUtils.CreateDialoguePopStoreItem(UIPopup.ePopLayer.Layer_2,
                                                DataString.GetUIString("charge_ui_energy_popup_title"), 
                                                DataString.GetUIString("ui_item_buy_message"), 
                                                 string.Format("{0}x{1}", _rewardName, _rewardCount),
                                                 9010, _rewardPrice, DataString.GetUIString("common_pop_button_ok_button"),
                                                DataString.GetUIString("common_pop_button_cancel_button"),
            isOk => {
                if (isOk)
                {
                    // The buy request is sent only when the user confirms and the check returns
                    // true; otherwise the flow ends here.
                    if (IsGetEventEnergyBuyPrice())
                    {
                        ServerControl._RealServer.EventFreeEnergyRewardBuy(result =>
                        {
                            CreateGetRewardPopup();
                        }, (_DataIndex + 1));
                    }
                }
            });
        }
        #endregion


        private void UpdateNoti()
        {
            // The free-energy notice is refreshed first, so the tab badge below reads the updated
            // flag. Tab id 4 is the same id sent with the reward request.
            SingletonMono<EventNoticeManager>.Instance.UpdateGiveFreeEnergyNoti();

            ////////////////////// 상단 탭 알림 
            if (SingletonMono<EventController>.Instance.IsTabType(4))
                SingletonMono<EventController>.Instance._eventTapController.UpdateNoti(4, SingletonMono<EventNoticeManager>.Instance.IsEventNoti(EventSystem.eventPopType.Give_Free_Energy));
        }

        /// <summary>
        /// Returns the checker's verdict for _rewardPrice, passing the lack message and null for
        /// the other arguments.
        /// </summary>
        private bool IsGetEventEnergyBuyPrice()
        {
            return UIContentChecker.EnoughtGemLessGemCreatePop(_rewardPrice, DataString.GetUIString("Jam_Lack_Popup"), null, null, null, null);
        }

        /// <summary>
        /// Finds the owning popup in the scene on first use and caches it.
        /// </summary>
        UI_Pop_Event_Energy GetPopUpBase()
        {
            if(null == _popEventEnergy)
            {
                _popEventEnergy = GameObject.FindObjectOfType<UI_Pop_Event_Energy>();
            }
            return _popEventEnergy;
        }
    }
}
