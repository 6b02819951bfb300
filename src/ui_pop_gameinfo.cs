/*
 * Game-info panel of the options popup. It shows the account's auth index and build version, and
 * offers buttons to copy that index, open notices or the policy page, log out, redeem a coupon and
 * link a guest account to an email/password login. Start chooses which account buttons appear from
 * PublisherManager.IsGuestUser, and PlatformManager configures the rest. Account linking is a
 * chain of server callbacks and dialogs: BtnConnectYes validates the input and asks the auth
 * server to check it, and AccountConsolidation and OnAccountFinsh report the link.
 * PopupAccountConsolidationComplete then resets the PublisherManager ids and restarts the game.
 * Each popup opened here registers an Android back-key handler, and the matching No method removes
 * it again.
 */
using System.Collections.Generic;
using UnityEngine;
using Network;

public class ui_pop_gameinfo : UIButtonController
{
#region Variables (Public)
    public GameObject _popupConsolidation;
    public GameObject _popupSdkConsolidation;
    public GameObject _popupCoupon;
    public GameObject _btnConnecting;
    public GameObject _btnChange;
    public GameObject _btnSecession;
    public GameObject _btnLogout;
    public UIInput _inputEMail;
    public UIInput _inputPassword;
    public UIInput _inputCoupon;
    public UILabel _buildVersion;
    public UILabel _userAuthIdx;
    public GameObject _btnCoupon;
#endregion

#region Variables (Private)
    private string _passWord;
    private string _email;
    private string _coupon;
#endregion

#region Properties (Private)
    /// <summary>
    /// The getters turn a null backing value into string.Empty, so validation and server calls
    /// never receive null; the setter stores the raw value. _EMail and _Coupon below follow the
    /// same pattern.
    /// </summary>
    private string _Password
    {
        get
        {
            return !string.IsNullOrEmpty(_passWord) ? _passWord : string.Empty;
        }
        set
        {
            _passWord = value;
        }
    }

    private string _EMail
    {
        get
        {
            return !string.IsNullOrEmpty(_email) ? _email : string.Empty;
        }
        set
        {
            _email = value;
        }
    }

    private string _Coupon
    {
        get
        {
            return !string.IsNullOrEmpty(_coupon) ? _coupon : string.Empty;
        }
        set
        {
            _coupon = value;
        }
    }
#endregion

    #region Delegate Function (Public)
    /// <summary>
    /// Only guests get the connecting button and only non-guests the change button. In each case
    /// the false branch hides the button, while the true branch passes it to PlatformManager, which
    /// decides its final state.
    /// </summary>
    void Start()
    {
        BLUtils.SetLabelText(_userAuthIdx, string.Format("{0}", QueryData._HeroInfo.GetAuthIdx()));
        BLUtils.SetLabelText(_buildVersion, AppConfig.GetDisplayBuildVersion());

        SetIdConnectingButton(Singleton<PublisherManager>._Instance.IsGuestUser);
        SetIdChangeButton(!Singleton<PublisherManager>._Instance.IsGuestUser);

        // PlatformManager configures the secession, logout and coupon buttons without any guest
        // check here.
        Singleton<PlatformManager>._Instance.SetBtnIdSecession(_btnSecession);

        Singleton<PlatformManager>._Instance.SetBtnILogout(_btnLogout);

        Singleton<PlatformManager>._Instance.SetBtnCoupon(_btnCoupon);
    }

    /// <summary>
    /// Copies the same auth index that Start writes into _userAuthIdx.
    /// </summary>
    public void BtnCopyClipboard()
    {
        UniClipboard.SetText(QueryData._HeroInfo.GetAuthIdx().ToString());
    }

    /// <summary>
    /// Account change is done by logging out, and only a Yes answer reaches the logout popup.
    /// </summary>
    public void BtnChange()
    {
        BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Login_Account_Change_Popup"), DataString.GetUIString("account_nickname_change"), DataString.GetUIString("common_pop_button_cancel_button"), (onYes) =>
        {
            if (onYes == false)
                return;

            BLUtils.CreateLogoutPop();
        });
    }

    /// <summary>
    /// WELLATRA and GF_SDK builds use the SDK linking popup, and every other SDK type uses the
    /// email/password popup. BtnConnectNo applies the same test to close whichever one opened, and
    /// the back key is routed to it. UI_Pop_GameOption.SetTapSelect also calls this method.
    /// </summary>
    public void BtnConnecting()
    {
        if (Singleton<SDKManager>._Instance.GetSDKType() == eSDKTYPE.WELLATRA || Singleton<SDKManager>._Instance.GetSDKType() == eSDKTYPE.GF_SDK)
        {
            BLUtils.SetGameObjectActive(_popupSdkConsolidation, true);
        }
        else
        {
            BLUtils.SetGameObjectActive(_popupConsolidation, true);
        }
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnConnectNo);
    }

    public void BtnConnectCyYes()
    {
    }

    public void BtnConnectQqYes()
    {
    }

    /// <summary>
    /// The inputs are copied into the private fields because the later callbacks
    /// (AccountConsolidation, OnAccountFinsh) reuse them. If validation fails, nothing further
    /// happens.
    /// </summary>
    public void BtnConnectYes()
    {
        _EMail = _inputEMail.value;
        _Password = _inputPassword.value;

        if (BLUtils.IsValidWithEmailPassword(_EMail, _Password))
        {
            // The callback ignores its argument and branches on
            // PublisherManager._ConsolidationLevel. A value of 0 links at once, and any other
            // value first shows two confirmation dialogs.
            ServerControl._AuthServer.CheckAcountConsolidation(_EMail, _Password, (onJoin) =>
            {
                if (Singleton<PublisherManager>._Instance._ConsolidationLevel == 0)
                {
                    AccountConsolidation(OnAccountFinsh);
                }
                else
                {
                    PopupAccountConsolidationInfo();
                }
            });
        }
    }

    /// <summary>
    /// Mirror of BtnConnectNo's opener: it hides the same popup chosen by SDK type and unregisters
    /// itself from the back key.
    /// </summary>
    public void BtnConnectNo()
    {
        if (Singleton<SDKManager>._Instance.GetSDKType() == eSDKTYPE.WELLATRA || Singleton<SDKManager>._Instance.GetSDKType() == eSDKTYPE.GF_SDK)
        {
            BLUtils.SetGameObjectActive(_popupSdkConsolidation, false);
        }
        else
        {
            BLUtils.SetGameObjectActive(_popupConsolidation, false);
        }
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnConnectNo);
    }

    /// <summary>
    /// The notice popup opens only from the server callback, after notice info has been requested
    /// for the current language index.
    /// </summary>
    public void BtnNotice()
    {
        ServerControl._AuthServer.NoticeInfo(0, LangManager.GetLanguageTypeIdx(), 1, (result) =>
        {
            UIManager._Instance.CreateUI(eUIPopUpContent.NoticePopTypeTitle);
        });
    }

    /// <summary>
    /// The policy page address is the CF_Text of the Balance table row Management_Policy_Url.
    /// </summary>
    public void BtnManagementPolicy()
    {
        Model.Balance_Table Data = GameData.GetTable<DataTable.Balance>().GetData(DataForm.Balance.Management_Policy_Url);
        Application.OpenURL(Data.CF_Text);
    }

    public void BtnLogOut()
    {
        BLUtils.CreateLogoutPop();
    }


    public void BtnGameOut()
    {
    }

    /// <summary>
    /// The coupon popup stays open until BtnCouponNo runs, either from its button or from the
    /// Android back key registered here.
    /// </summary>
    public void BtnCoupon()
    {
        BLUtils.SetGameObjectActive(_popupCoupon, true);
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnCouponNo);
    }

    /// <summary>
    /// The callback's result is not inspected. The reward popup is built from
    /// QueryData._EventInfo._CouponRewardItemList, and the top menu is refreshed so currency
    /// changes show. The coupon popup itself is not closed here.
    /// </summary>
    public void BtnCouponYes()
    {
        _Coupon = _inputCoupon.value;

        ServerControl._RealServer.CouponUse(_Coupon, (onResult) =>
        {
            PopupCouponReward();
            UIManager._Instance.UpdateTopMenu();
        });
    }

    public void BtnCouponNo()
    {
        BLUtils.SetGameObjectActive(_popupCoupon, false);
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnCouponNo);
    }

    #endregion

    #region Function (Private)
    /// <summary>
    /// False hides the change button outright; true leaves its state to PlatformManager.
    /// </summary>
    void SetIdChangeButton(bool isActive)
    {
        if (isActive)
            Singleton<PlatformManager>._Instance.SetBtnIdChange(_btnChange);
        else
            BLUtils.SetGameObjectActive(_btnChange, false);
    }

    /// <summary>
    /// Same pattern as SetIdChangeButton, applied to the connecting button.
    /// </summary>
    void SetIdConnectingButton(bool isActive)
    {
        if (isActive)
            Singleton<PlatformManager>._Instance.SetBtnIdConnecting(_btnConnecting);
        else
            BLUtils.SetGameObjectActive(_btnConnecting, false);
    }

    /// <summary>
    /// Sends the stored email and password as a guest consolidation request. onLogin runs only
    /// after the server responds, and a null onLogin is skipped.
    /// </summary>
    void AccountConsolidation(System.Action onLogin)
    {
        ServerControl._AuthServer.GuestAcountConsolidation(_EMail, _Password, (onJoin) =>
        {
            if (onLogin != null)
                onLogin();
        });
    }

    /// <summary>
    /// The login data is saved under "logininfo" only after the game server acknowledges the
    /// consolidation publisher and guest ids. Those ids are read from PublisherManager when the
    /// request is built.
    /// </summary>
    void OnAccountFinsh()
    {
        ServerControl._RealServer.SendAcountConsolidation(Singleton<PublisherManager>._Instance._ConsolidationPublisherID, Singleton<PublisherManager>._Instance._ConsolidationGuestID, (onJoin) =>
        {
            BLUtils.SaveLoginData("logininfo", _EMail, _Password);
            PopupAccountConsolidationComplete();
        });
    }

    /// <summary>
    /// After confirmation it logs out, then makes the consolidation publisher id the main publisher
    /// id. That id is read before ResetConsolidationPublisherID runs, so this order must be kept.
    /// The other ids and the level are cleared, and the game restarts so the next session uses the
    /// linked account.
    /// </summary>
    void PopupAccountConsolidationComplete()
    {
        BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_1, DataString.GetUIString("Guest_User_transform_Game_Account"), DataString.GetUIString("Dialogue_Confirm"), (onConfirm) =>
        {
            if (onConfirm == false)
                return;

            CreatePopNotice.LogOut();

            Singleton<PublisherManager>._Instance.ResetPublisherID(Singleton<PublisherManager>._Instance._ConsolidationPublisherID);
            Singleton<PublisherManager>._Instance.ResetGuestID();
            Singleton<PublisherManager>._Instance.ResetConsolidationLevel();
            Singleton<PublisherManager>._Instance.ResetConsolidationGuestID();
            Singleton<PublisherManager>._Instance.ResetConsolidationPublisherID();

            UIManager._Instance.GameRestart();
        });
    }

    /// <summary>
    /// First of two confirmation steps for an account that already has consolidation data. No stops
    /// the chain.
    /// </summary>
    void PopupAccountConsolidationInfo()
    {
        BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Account_Data_Change_Info"), DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), (onYes) =>
        {
            if (onYes == false)
                return;

            PopupAccountConsolidationConfirm();
        });
    }

    /// <summary>
    /// Second confirmation; only Yes here starts AccountConsolidation.
    /// </summary>
    void PopupAccountConsolidationConfirm()
    {
        BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Account_Data_Change_Info_Confirm"), DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), (onYes) =>
        {
            if (onYes == false)
                return;

            AccountConsolidation(OnAccountFinsh);
        });
    }

    /// <summary>
    /// Copies the index and count of each coupon reward into new ItemInfo entries for the reward
    /// popup. An empty reward list gives an empty popup list.
    /// </summary>
    void PopupCouponReward()
    {
        List<PacketModel.ItemInfo> rewardItem = new List<PacketModel.ItemInfo>();
        QueryData._EventInfo._CouponRewardItemList.ForEach(o =>
        {
            rewardItem.Add(new PacketModel.ItemInfo { item_index = o.item_index, item_count = o.item_count });
        });

        UIManager._Instance.CreatePackageItemPopupRewardGet(rewardItem, DataString.GetUIString("Promo_Result_Reward"));
    }
    #endregion
}
