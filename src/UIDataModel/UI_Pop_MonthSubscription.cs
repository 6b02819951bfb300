/*
 * Shows a popup of monthly subscription products, one column per row of the monthly goods table,
 * where the column index is the row's VIP level minus one. SetUp fills each column's benefit
 * labels from the VIP table and styles the buttons from local data. It then asks the server for
 * the charge list and the in-app purchase module to check the store's product IDs, and styles the
 * buttons again. Each row's button state comes from the player's current subscription index.
 * OnClickBuy starts a purchase whose completion callback refreshes payment data and restyles the
 * popup.
 */
namespace UIDataModel
{
    using System;
    using System.Collections.Generic;
    using Common;
    using DataForm;
    using DataTable;
    using UnityEngine;
    using PacketModel;

    public class UI_Pop_MonthSubscription : UIBaseModel
    {
        /// <summary>
        /// The numeric values double as child indexes in each MapArray: SetStyle activates only the
        /// button object whose position equals the state, so the enum order must match the order of
        /// those objects.
        /// </summary>
        private enum eButtonState
        {
            Buy = 0,    //인앱결제 패킷을 통해 수령이 가능한 상태
            Disable,    //이미 정기구독권을 소유한 상태로 구독버튼을 비활성 시켜준다.
            Use,        //사용완료, 다음날 수령가능 여부가 결정되는 상태
        }
        /// <summary>
        /// Wraps a GameObject array in a serializable class so Unity can save and show the nested
        /// per-column button arrays in the Inspector, which it does not do for jagged arrays.
        /// </summary>
        [Serializable]
        public class MapArray
        {
            public GameObject[] data;
        }

        private Common.Task _task;
        /// <summary>
        /// Number of benefit columns; it sizes _benefitLabelList, which is indexed by VIP level
        /// minus one.
        /// </summary>
        private const int columCount = 2;

#pragma warning disable 0649
        public MapArray[] _buttons = new MapArray[2];
        public GameObject _benefitLabel;
        public UIGrid[] _grids;
        public UILabel[] _lblRemainTime;
        public UILabel[] _lblCost;
        public UILabel[] _lblDisableCost;
        public UILabel[] _lblTitle;
        public UILabel[] _lblMemo;
#pragma warning restore 0649
        /// <summary>
        /// Per-column pools of cloned benefit labels; labels are hidden and reused rather than
        /// destroyed.
        /// </summary>
        private List<GameObject>[] _benefitLabelList = new List<GameObject>[columCount];

        public void SetUp()
        {
            // The lists must exist before SetBenefitList runs, because GetBenefitLabel searches
            // and appends to them.
            for (int i = 0; i < _benefitLabelList.Length; ++i)
                _benefitLabelList[i] = new List<GameObject>();

            SetBenefitList();
            SetStyle();

            //정기구독권으로 쌓을 수 있는 보석의 경우 인피니티가 존재하므로
            //어뷰징이 더 불가능하다 판단하여 일단 가격은 패킷이 통신될 때마다 갱신하도록 한다.
            Network.ServerControl._RealServer.ShowUIConnecting(true);
            // The connecting indicator shown above is hidden only in the innermost callback, after
            // both the server reply and the product check have arrived.
            Network.ServerControl._RealServer.MonthSubscriptionChargeList((string result) =>
            {
                List<string> arr = new List<string>();
                List<ChargeShopMonthlyList> model = QueryData._StoreInfo.GetMonthlyChargeShopList();
                foreach (ChargeShopMonthlyList item in model)
                {
                    arr.Add(item.Goods_Register_Id);
                }

                // Builds the product ID list from the monthly charge list and restyles once the
                // check completes, so the cost labels are read again after it.
                SingletonMono<SDKIAPModule>._Instance.CheckProductList(arr, (string onResult) =>
                {
                    Network.ServerControl._RealServer.ShowUIConnecting(false);
                    SetStyle();
                });
            });
        }

        public void OnClickClose()
        {
            BtnPopUpBack();
        }

        public override void RefreshUI()
        {
            base.RefreshUI();
        }

        public void SetBenefitList()
        {
            Monthly_Goods_Table table = GameData.GetTable<Monthly_Goods_Table>();
            List<Model.Monthly_Goods_Table> list = table.GetDataList();

            //우선 전체 라벨을 숨겨주고, 이후 넘어오는 정보에 맞게 활용한다.
            foreach (List<GameObject> gos in _benefitLabelList)
            {
                gos.ForEach(o =>
                {
                    o.SetActive(false);
                });
            }

            if (null != list)
            {
                foreach (var item in list)
                {
                    // Each row fills the column at Vip_Lv - 1; a column holding three hidden
                    // labels that now needs five strings reuses the three and clones two more.
                    SetBenefitList(item.Vip_Lv);
                }
            }
        }

        //주어진 등급까지의 혜택 리스트를 출력해주는 함수
        private void SetBenefitList(int lv)
        {
            List<string> uiStr = GetVipTable(lv).GetUIString();
            // VIP level 1 maps to column 0, the same indexing SetStyle uses for the button and
            // label arrays.
            int idx = lv - 1;
            for (int i = 0; i < uiStr.Count; ++i)
            {
                GetBenefitLabel(idx).GetComponent<UILabel>().text = uiStr[i];
            }
            // Re-lays out the column's grid after labels were activated or cloned into it.
            _grids[idx].Reposition();
        }

        /// <summary>
        /// Returns an inactive label from the column's pool, or clones _benefitLabel under that
        /// column's grid when none is free, and activates it before returning.
        /// </summary>
        private GameObject GetBenefitLabel(int order)
        {
            List<GameObject> temp = _benefitLabelList[order];
            GameObject obj = temp.Find(o => !o.activeSelf);
            if (null == obj)
            {
                obj = BLUtils.CopyGameObjectWithParent(_benefitLabel, _grids[order].gameObject);
                temp.Add(obj);
            }
            obj.SetActive(true);
            return obj;
        }

        private DataForm.Vip GetVipTable(int lv)
        {
            return GameData.GetTable<DataTable.Vip>().GetData(lv);
        }

        public void SetStyle()
        {
            Monthly_Goods_Table monthlyTable = GameData.GetTable<Monthly_Goods_Table>();
            List<Model.Monthly_Goods_Table> monthlyList = monthlyTable.GetDataList();
            monthlyList.ForEach(obj =>
            {
                int idx = obj.Vip_Lv - 1;
                eButtonState state = GetButtonState(obj.Monthly_Goods_Idx);
                // Exactly one button object per column ends up active: the one whose index equals
                // the state value.
                for (int i = 0; i < _buttons[idx].data.Length; ++i)
                {
                    BLUtils.SetGameObjectActive(_buttons[idx].data[i], (int)state == i);
                }

                // Only the label that belongs to the active button is written; the other labels
                // keep their previous text.
                switch (state)
                {
                    case eButtonState.Buy:
                        _lblCost[idx].text = QueryData._StoreInfo.GetPriceText(obj.Monthly_Goods_Idx);
                        break;
                    case eButtonState.Disable:
                        _lblDisableCost[idx].text = QueryData._StoreInfo.GetPriceText(obj.Monthly_Goods_Idx);
                        break;
                    case eButtonState.Use:
                        _lblRemainTime[idx].text = BLUtils.GetMonthlyTimeText();
                        break;
                    default:
                        break;
                }
                // Monthly_Goods_Idx is cast directly to eSubscriptionType, so both numberings must
                // agree.
                _lblTitle[idx].text = QueryData._StoreInfo.GetSubscriptionTitle((eSubscriptionType)obj.Monthly_Goods_Idx);
                // Fills three placeholders with the row's purchase reward count, daily reward
                // count and reward day count.
                _lblMemo[idx].text = DataString.GetUIString("monthly_popup_ui_get_jem", "<>value1<>", obj.Buy_Item_Give_Item_Cnt.ToString(), "<>value2<>", obj.Daily_Give_Item_Cnt.ToString(), "<>value3<>", obj.Reward_Day.ToString());
            });
        }

        //id값은 table의 Monthly_Goods_Idx와 같다.
        private eButtonState GetButtonState(int tableIdx)
        {
            // A zero index means no subscription is owned, so every row is Buy; otherwise the
            // owned row is Use and every other row is Disable. For example, owned index 2 makes
            // the row with Monthly_Goods_Idx 2 Use and the row with 1 Disable.
            int monthlyIdx = QueryData._HeroInfo.GetMonthlySubscriptionIdx();
            if (0 != monthlyIdx)
            {
                if (monthlyIdx == tableIdx)
                {
                    return eButtonState.Use;
                }
                else
                {
                    return eButtonState.Disable;
                }
            }
            return eButtonState.Buy;
        }

        public void OnClickBuy(string name)
        {
            // The clicked object's name carries a 1-based row number after the first underscore,
            // so "Buy_2" selects monthlyList[1]; a name without an underscore, or with a
            // non-numeric second part, throws.
            string[] str = name.Split('_');
            int id = Convert.ToInt32(str[1]);

            Monthly_Goods_Table monthlyTable = GameData.GetTable<Monthly_Goods_Table>();
            List<Model.Monthly_Goods_Table> monthlyList = monthlyTable.GetDataList();
            Model.Monthly_Goods_Table itemData = monthlyList[id - 1];
            // The store entry is matched on Cash_Real_Goods_Idx; when none matches, the click does
            // nothing.
            ChargeShopMonthlyList realPaymentData = QueryData._StoreInfo.GetMonthlyChargeShopList().Find(o => o.Cash_Real_Goods_Idx == itemData.Cash_Real_Goods_Idx);
            if (null != realPaymentData)
            {
                Singleton<SDKManager>._Instance.Pay(
                (object o) =>
                {
                    // After payment the payment data is refreshed, then the connecting indicator
                    // is hidden, the server error handler is cleared and the buttons are restyled.
                    Singleton<SDKManager>._Instance.UpdatePayData((string done) =>
                    {
                        Network.ServerControl._RealServer.ShowUIConnecting(false);
                        Network.ServerControl._RealServer._OnError = null;
                        SetStyle();
                    });
                }, realPaymentData.Goods_Register_Id, 0, QueryData._HeroInfo._MemberInfo.vip_level);
            }
        }
    }
}
