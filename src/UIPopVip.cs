/*
 * VIP popup that shows the player's VIP level and progress toward the next level, and lets them
 * page through each level's benefits, discounted package and level reward. Setup reads the level
 * and exp from hero info and the max level from the table, then sets the viewed level.
 * SetupViewContent redraws only the page for _viewLv, so the paging buttons call it without
 * touching the progress header. Claims and purchases go to the server through BuyItem, whose
 * callback redraws the page, shows a notice, refreshes the top menu and adds the items to the
 * local hero inventory. Reward and package status come from the per-level reward info list,
 * matched by vip_level.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPopVip : UIBaseModel
{
    /// <summary>
    /// Pool of cloned benefit labels reused across pages; an inactive entry is free for reuse.
    /// </summary>
    private List<GameObject> _benefitLabelList = new List<GameObject>();
    public GameObject _benefitLabel;
    public UIGrid _grid;
    public UIScrollView _scrollView;
    public UILabel _myLv;
    public UILabel _nextLvCost;
    public UILabel _expInfo;
    public UISlider _gague;

    public UILabel _benefitTitle;
    public UILabel _goalCost;

    public UIDataModel.UIItemObject _packageItem;
    public List<UIDataModel.UIItemObject> _packageItemList;
    public UILabel _packageItemLv;
    public UILabel _packageItemPercent;
    public UILabel _packageItemOriginally;
    public UILabel _packageItemPrice;
    public List<ButtonObject> _packageButton;

    public List<UIDataModel.UIItemObject> _rewardItemList;
    public List<ButtonObject> _rewardButton;

    public List<MoveContent> _moveContentButton;

	public GameObject _ItemInfoParent = null;

    /// <summary>
    /// The level being browsed, kept between _minLv and _maxLv by the paging buttons, whereas
    /// _currentLv is the player's actual level.
    /// </summary>
    private int _viewLv;
    private int _currentLv;
    private int _currentExp;
    private int _maxLv;
    private int _minLv;

    /// <summary>
    /// The numeric values are sent to the server as the reward type in VipRewardBuy.
    /// </summary>
    public enum eRewardType
    {
        itemReward = 1,
        package = 2,
    }

    /// <summary>
    /// Server reward flags are cast straight to this enum, so the values must match them; disable
    /// is also returned for levels the player has not reached or that have no info.
    /// </summary>
    public enum eStatus
    {
        enable = 0,
        complete = 1,
        disable = 2
    }

    /// <summary>
    /// Pairs a button with the status in which it is visible; on each redraw only the buttons whose
    /// status matches are shown.
    /// </summary>
    [System.Serializable]
    public struct ButtonObject
    {
        public eStatus _status;
        public GameObject _button;
    }

    [System.Serializable]
    public struct MoveContent
    {
        /// <summary>
        /// left means the previous-level arrow; any other direction is handled as the next-level
        /// arrow.
        /// </summary>
        public eUnitDir _where;
        public GameObject _noti;
        public GameObject _button;
    }

    public void BtnBack()
    {
        BtnPopUpBack();
        Exit();
    }

    public void Setup()
    {
        _minLv = 1;
        _maxLv = GameData.GetTable<DataTable.Vip>().GetMaxVipLv();
        _currentLv = QueryData._HeroInfo.GetVipLevel();
        _currentExp = QueryData._HeroInfo.GetVipExp();
        // A level of 0 opens on the level 1 page, since no page exists below _minLv.
        _viewLv = Mathf.Max(_minLv, _currentLv);

        SetMyInfo();
        SetupViewContent();
    }

    public override void RefreshUI()
    {
        Setup();
    }

    private void SetupViewContent()
    {
        SetBenefit();
        SetPackageItem();
        SetRewardItem();
        SetMoveContentButton();
    }

    private void SetMyInfo()
    {
        _myLv.text = DataString.GetUIString("VIP_User_Grade", "<>value<>", _currentLv.ToString());
        SetNextVipInfo();
    }

    private void SetNextVipInfo()
    {
        // Clamped so the table lookup stays valid at max level, where the gauge then measures
        // against the max level's own threshold.
        int nextLevel = Mathf.Min(_currentLv + 1, _maxLv);
        var nextVipTable = GetVipTable(nextLevel);

        if (_currentLv == _maxLv)
        {
            _nextLvCost.text = DataString.GetUIString("VIP_Grade_Max_Jam");
        }
        else
        {
            // The remaining charge is divided by 10 to get the gem count shown. Integer division
            // drops the remainder, e.g. 1,000 needed minus 975 exp gives 25 / 10 = 2.
            int needJamCount = (nextVipTable._data.Jewel_Charge_Accumulate - _currentExp) / 10;
            _nextLvCost.text = DataString.GetUIString("VIP_User_Needs_Jam", "<>value1<>", nextLevel.ToString(), "<>value2<>", BLUtils.SetCommaString(needJamCount));
        }

        SetGague(nextVipTable);
    }

    private void SetGague(DataForm.Vip next)
    {
        // The float casts keep integer division from pinning the gauge at 0 below the threshold;
        // e.g. 750 of 1,000 gives 0.75.
        _gague.value = ((float)_currentExp / (float)next._data.Jewel_Charge_Accumulate);
        _expInfo.text = string.Format("{0} / {1}", BLUtils.SetCommaString(_currentExp), BLUtils.SetCommaString(next._data.Jewel_Charge_Accumulate));
    }

    #region BENEFIT
    private void SetBenefit()
    {
        SetBenefitList(_viewLv);
        SetBenefitGoalCost(_viewLv);
        SetBenefitTitle(_viewLv);
    }
    private void SetBenefitList(int lv)
    {
        List<string> benefit = GetVipTable(lv).GetUIString();
        // All pooled labels are hidden first, so leftovers from a page with more benefits do not
        // stay visible.
        _benefitLabelList.ForEach(o => o.SetActive(false));
        for (int i = 0; i < benefit.Count; i++)
        {
            GameObject go = GetBenefitLabel();
            UILabel lb = go.GetComponent<UILabel>();
            lb.text = benefit[i];
        }

        // Scroll and grid are reset after the labels change, so the new list lays out from the
        // top.
        _scrollView.ResetPosition();
        _grid.Reposition();
    }

    private GameObject GetBenefitLabel()
    {
        // Reuses the first hidden label and clones the template under the grid only when none is
        // free, so the pool grows to the longest list shown so far.
        GameObject ret = _benefitLabelList.Find(o => { return !o.activeSelf; });
        if (ret == null)
        {
            ret = _benefitLabel.CopyGameObjectWithParent(_grid.gameObject);
            _benefitLabelList.Add(ret);
        }

        ret.SetActive(true);
        return ret;
    }

    private void SetBenefitGoalCost(int lv)
    {
        // Same divide-by-10 conversion as the next-level cost, applied to the viewed level's full
        // accumulated threshold.
        int needJamCount = GetVipTable(lv)._data.Jewel_Charge_Accumulate / 10;
        _goalCost.text = DataString.GetUIString("VIP_Grade_Needs_Jam", "<>value<>", BLUtils.SetCommaString(needJamCount));
    }

    private void SetBenefitTitle(int lv)
    {
        _benefitTitle.text = DataString.GetUIString("VIP_Ui_Grade_Title", "<>value<>", lv.ToString());
    }
    #endregion

    #region PACKAGE
    private void SetPackageItem()
    {
        var vipTable = GetVipTable(_viewLv);

        // The index and count lists are read in parallel by position, and the slot list must hold
        // at least as many entries as the package has items.
        var item = GameData.GetTable<DataTable.Item_Package_List>().GetRewardItemIdx(vipTable._data.IsVip_Package_Goods);
        var itemCount = GameData.GetTable<DataTable.Item_Package_List>().GetRewardItemCnt(vipTable._data.IsVip_Package_Goods);

        var vipLv = BLUtils.SetCommaString(vipTable._data.Vip_Level);

        _packageItemList.ForEach(o => o.gameObject.SetActive(false));

		for (int i = 0; i < item.Count; i++)
		{
			_packageItemList[i].gameObject.SetActive(true);
			_packageItemList[i].SetItemInfo(item[i], itemCount[i], _ItemInfoParent); 
		}

        _packageItemLv.text = DataString.GetUIString("VIP_Ui_Grade_Title", "<>value<>", vipLv);
        _packageItemPercent.text = BLUtils.SetSalePercentString(vipTable._data.IsVip_Package_Discount_Rate);
        _packageItemOriginally.text = BLUtils.SetCommaString(vipTable._data.IsVip_Package_Oroginal_Cost);
        _packageItemPrice.text = BLUtils.SetCommaString(vipTable._data.IsVip_Package_Cost);
        SetPackageButton(_viewLv);
    }
    private void SetPackageButton(int lv)
    {
        eStatus status = GetPackageRewardStatus(lv);
        // Shows only the buttons set up for the current status, e.g. the completed button once the
        // package is bought.
        _packageButton.ForEach(o => o._button.SetActive(o._status == status));
    }

    private eStatus GetPackageRewardStatus(int lv)
    {
        PacketModel.VipRewardInfo info = QueryData._Vip._VipRewardInfo.Find(o => { return o.vip_level == lv; });
        // A level above the player's own is disabled even if the server has a record for it.
        if (info == null || _currentLv < lv)
        {
            return eStatus.disable;
        }
        return (eStatus)info.package_reward;
    }
    #endregion PACKAGE

    #region ITEM REWARD
    /// <summary>
    /// Same lookup as the package status, but reads the level-arrival reward flag.
    /// </summary>
    private eStatus GetItemRewardStatus(int lv)
    {
        PacketModel.VipRewardInfo info = QueryData._Vip._VipRewardInfo.Find(o => { return o.vip_level == lv; });
        if (info == null || _currentLv < lv)
        {
            return eStatus.disable;
        }
        return (eStatus)info.arrive_reward;
    }

    private void SetRewardItem()
    {
        var vipTable = GetVipTable(_viewLv);
        var status = GetItemRewardStatus(_viewLv);

        _rewardButton.ForEach(o => o._button.SetActive(o._status == status));

        _rewardItemList.ForEach(o => o.gameObject.SetActive(false));

        // itemCount tracks the next free slot, so gold and free-gem rewards, when non-zero, are
        // appended after the table's items. The slots must cover the item count plus up to two
        // extras.
        int itemCount = 0;
        for (int i = 0; i < vipTable._rewardItemList.Count; i++)
        {
            _rewardItemList[i].gameObject.SetActive(true);
            _rewardItemList[i].SetItemInfo(vipTable._rewardItemList[i]._index,
				vipTable._rewardItemList[i]._count, _ItemInfoParent);
            itemCount++;
        }
        
        if (vipTable._data.IsVIP_Reword_Gold > 0)
        {
            var goldInfo = DataForm.ItemHeader.GetEtcItemByType(eItem_Type_Idx.Gold);
            _rewardItemList[itemCount].gameObject.SetActive(true);
            _rewardItemList[itemCount].SetItemInfo(goldInfo._item_Idx, vipTable._data.IsVIP_Reword_Gold, _ItemInfoParent);
            itemCount++;
        }
		
        if (vipTable._data.IsVIP_Reword_Jam > 0)
        {
            var jamInfo = DataForm.ItemHeader.GetEtcItemByType(eItem_Type_Idx.Cash_Free);
            _rewardItemList[itemCount].gameObject.SetActive(true);
            _rewardItemList[itemCount].SetItemInfo(jamInfo._item_Idx, vipTable._data.IsVIP_Reword_Jam, _ItemInfoParent);
            itemCount++;
        }
    }
    #endregion ITEM REWARD

    #region BUTTON

    public void BtnCharge()
    {
        // The charge shop opens only after the server returns the shop list, and this popup is
        // hidden once the store has loaded.
        SingletonMono<UIVipManager>.Instance.MoveChargeShop(() =>
        {
        }, Hide);
    }    

    private void UpdateAll()
    {
        // Refetches VIP info and then runs the full Setup, so the header is redrawn as well as the
        // page.
        Network.ServerControl._RealServer.VipInfo(res =>
        {
            Setup();
        });
    }

    public void BtnNext()
    {
        // Paging changes only the viewed level; the header with the player's own level is left as
        // it is.
        _viewLv = Mathf.Min(_viewLv + 1, _maxLv);
	
        SetupViewContent();
    }

    public void BtnPrevious()
    {
        _viewLv = Mathf.Max(_viewLv - 1, _minLv);

        SetupViewContent();
    }

    public void BtnBuyPackage()
    {
        int cost = GetVipTable(_viewLv)._data.IsVip_Package_Cost;
        // The gem check decides whether to go on. When gems are short it opens its own popup with
        // OnUpdateUI and Hide as callbacks, and the purchase confirmation below appears only when
        // the check returns true.
        if (UIContentChecker.EnoughtGemLessGemCreatePop(cost,
                DataString.GetUIString("Jam_Lack_Popup"),
                () =>
                {
                    OnUpdateUI();
                },
                Hide))
        {
            string memo = DataString.GetUIString("VIP_Packae_Buy_PopUP", "<>value<>", _viewLv.ToString());
            BLUtils.CreateDialoguePopQuestion(memo, bYes =>
            {
                if (bYes)
                {
                    BuyItem(_viewLv, eRewardType.package);
                }
            });
        }
    }

    public void BtnGetReward()
    {
        // No status check is made here; the claim button is visible only when its configured
        // status matches the reward status.
        BuyItem(_viewLv, eRewardType.itemReward);
    }

    private void SetMoveContentButton()
    {
        _moveContentButton.ForEach(o =>
        {
            if (o._where == eUnitDir.left)
            {
                // The left arrow is hidden on the lowest level, and its badge shows when any lower
                // level has an unclaimed reward; the other arrow mirrors this toward the top.
                o._button.SetActive(!(_viewLv == _minLv));
                o._noti.SetActive(IsExistRewardBackward(_viewLv));
            }
            else
            {
                o._button.SetActive(!(_viewLv == _maxLv));
                o._noti.SetActive(IsExistRewardForward(_viewLv));
            }
        });
    }

    bool IsExistRewardForward(int lv)
    {
        // Checks levels lv+1 through _maxLv-1; e.g. lv 3 with max 10 checks levels 4 to 9.
        int startLv = System.Math.Min(_maxLv, lv + 1);
        for (int i = startLv; i < _maxLv; i++)
        {
            if (GetItemRewardStatus(i) == eStatus.enable)
                return true;
        }
        return false;
    }

    bool IsExistRewardBackward(int lv)
    {
        // Checks levels _minLv through lv-1; e.g. lv 4 checks levels 1 to 3, and lv 1 checks none.
        int startLv = System.Math.Max(_minLv, lv);
        for (int i = _minLv; i < startLv; i++)
        {
            if (GetItemRewardStatus(i) == eStatus.enable)
                return true;
        }
        return false;
    }

    #endregion BUTTON

    /// <summary>
    /// Reactivates the popup before redrawing, so it can serve as a callback after the popup was
    /// hidden.
    /// </summary>
    private void OnUpdateUI()
    {
        gameObject.SetActive(true);
        SetupViewContent();
    }

    void BuyItem(int lv, eRewardType rewardType)
    {
        // The cast sends 1 for a level reward or 2 for a package, as set in eRewardType.
        Network.ServerControl._RealServer.VipRewardBuy((int)rewardType, lv, result =>
        {
            SetupViewContent();

            string key = rewardType == eRewardType.package ? "VIP_Packae_Buy_Complete_Noti" : "VIP_Grade_Reward_give_Noti";
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString(key, "<>value<>", lv.ToString()));

            UIManager._Instance.UpdateTopMenu();

            UpdateItem(lv, rewardType);
        });
    }

    void UpdateItem(int lv, eRewardType rewardType)
    {
        // A package purchase adds one of the package goods item; a level reward adds each table
        // item with its count.
        DataForm.Vip vip = GetVipTable(_viewLv);

        if (rewardType == eRewardType.package)
        {
            QueryData._HeroInfo.AddItem(vip._data.IsVip_Package_Goods, 1);
        }
        else 
        {
            for (int i = 0; i < vip._rewardItemList.Count; i++)
            {
                QueryData._HeroInfo.AddItem(vip._rewardItemList[i]._index, vip._rewardItemList[i]._count);
            }
        }
    }

    private DataForm.Vip GetVipTable(int lv)
    {
        return GameData.GetTable<DataTable.Vip>().GetData(lv);
    }
}
