/*
 * Wraps Unity IAP for the cash shop and ties each step to the game server. InitializeProduct
 * fetches the server's item list and hands the usable IDs to InitializeModule, which registers
 * them and starts Unity IAP; OnInitialized or OnInitializeFailed then fires the one-shot _onResult
 * callback. Pay needs that initialization first; it records the product ID in the shared _pay
 * record and starts the purchase. ProcessPurchase fills _pay with the transaction and receipt,
 * marks it with state 100 and posts it to the server, whose reply goes to OnBuyUnity. OnBuyUnity
 * hands the reply to the pending payment callback, or else runs its own server check and refreshes
 * the UI.
 */
using System;
using System.Collections.Generic;
using Network;
using PacketModel;
using QueryForm;
using SDKModel;
using SDKPacketModel;
using UIDataModel;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Store;
using UnityEngine.UI;

public class SDKIAPModule : SingletonMono<SDKIAPModule>, IStoreListener
{
    /// <summary>
    /// Static, so every instance shares the store. These two fields are set only in OnInitialized,
    /// and IsInitialized checks both.
    /// </summary>
    static IStoreController _controller;
    static IExtensionProvider _storeExtensionProvider;
    IAppleExtensions _appleExtensions;
    ITransactionHistoryExtensions _transactionHistoryExtensions;

    bool _isGooglePlayStoreSelected;
    bool _isLoggedIn;
    string _lastTransactionID;
    UnityIAPPack.UnityChannelLoginHandler unityChannelLoginHandler;
    public UserInfo _userInfo;
    protected Action<object> _onResult;
    protected SDKPay _pay;
    protected Action<object> _onPaymentResult;

    bool _fetchReceiptPayloadOnPurchase = false;
    bool _purchaseInProgress;
    /// <summary>
    /// Built in InitializeModule and used by ProcessPurchase only when the Google Play store was
    /// selected.
    /// </summary>
    CrossPlatformValidator validator;

    public List<Goods> _goods = new List<Goods>();

    public SDKIAPModule() { }



    protected void SetCallback(Action<object> onResult)
    {
        _onResult = onResult;
    }

    protected void RunCallback(Action<object> onResult, object value)
    {
        if (null != onResult) onResult(value);
    }
    protected void RunCallback(Action<string> onResult, string value)
    {
        if (null != onResult) onResult(value);
    }
    /// <summary>
    /// One-shot: the stored callback is cleared after it runs, so a later initialization result
    /// cannot reach an earlier caller.
    /// </summary>
    protected void RunCallback(object value)
    {
        if (null != _onResult)
        {
            _onResult(value);
            _onResult = null;
        }
    }

    private bool IsInitialized()
    {
        return null != _controller && null != _storeExtensionProvider;
    }

    /// <summary>
    /// CheckProductID reads _controller directly, and that field is set only by OnInitialized. If
    /// the IDs already match, the caller gets "PID_OK"; otherwise the whole server-driven
    /// initialization runs again.
    /// </summary>
    public void CheckProductList(List<string> itemList, Action<string> onResult)
    {
        if (CheckProductID(itemList))
        {
            if (null != onResult) onResult("PID_OK");
            return;
        }
        InitializeProduct(onResult);
    }

    /// <summary>
    /// Returns false as soon as one product's transactionID equals no entry in the list. It returns
    /// true when each product matched, and also when there are no products at all. For example,
    /// with products A and B and a list holding only A's value, B fails and the result is false.
    /// </summary>
    bool CheckProductID(List<string> shopItemList)
    {
        bool IdIsOk = true;
        bool IdCheckOk = false;

        Product[] productArray = _controller.products.all;
        foreach (Product product in productArray)
        {
            IdCheckOk = false;
            foreach (string item in shopItemList)
            {
                if (item.Equals(product.transactionID))
                {
                    IdCheckOk = true;
                }
            }
            if (IdCheckOk == false)
            {
                return false;
            }
        }
        return IdIsOk;
    }

    /// <summary>
    /// Shows the connecting indicator while the server item list loads and the store initializes.
    /// Once the module reports back, the indicator is hidden and "IsOk" is sent, whether the module
    /// result was "true" or "false".
    /// </summary>
    public void InitializeProduct(Action<string> onResult)
    {
        ServerControl._RealServer.ShowUIConnecting(true);
        ServerControl._RealServer.ShopAllCashItemList(delegate (string shopResult)
        {
            List<string> shopItemList = new List<string>();

            List<ChargeShopList> shopAllItemList = QueryData._StoreInfo.GetShopAllItemList();
            foreach (ChargeShopList shopItem in shopAllItemList)
            {
                // Null IDs, empty IDs and the literal "Empty" are skipped, so only real store IDs
                // are registered.
                if (null != shopItem.Goods_Register_Id
                    && shopItem.Goods_Register_Id.Length > 0
                    && false == shopItem.Goods_Register_Id.Equals("Empty"))
                {
                    shopItemList.Add(shopItem.Goods_Register_Id);
                }
            }

            InitializeModule(shopItemList, delegate (object onResultModule)
            {
                ServerControl._RealServer.ShowUIConnecting(false);
                RunCallback(onResult, "IsOk");
            });
        }
        );
    }

    public void InitializeModule(List<string> shopItemList, Action<object> onResult)
    {
        // Becomes the one-shot _onResult callback, which OnInitialized or OnInitializeFailed later
        // fires.
        SetCallback(onResult);

        var module = StandardPurchasingModule.Instance();
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        var builder = ConfigurationBuilder.Instance(module);

        // This flag decides whether ProcessPurchase validates receipts and swaps in the purchase
        // token.
        _isGooglePlayStoreSelected = Application.platform == RuntimePlatform.Android && module.appStore == AppStore.GooglePlay;
        foreach (string item in shopItemList)
        {
            // Each ID is registered as a consumable, using the same identifier for both Google
            // Play and the Apple App Store.
            builder.AddProduct(item, ProductType.Consumable, new IDs
            {
                { item, GooglePlay.Name },
                { item, AppleAppStore.Name },
            });
        }

        var appIdentifier = Application.identifier;
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
            AppleTangle.Data(), UnityChannelTangle.Data(), appIdentifier);

        Action initFn = delegate ()
        {
            // Initialization is asynchronous; its outcome arrives through this object's
            // IStoreListener methods.
            UnityPurchasing.Initialize(this, builder);
        };
        initFn();
    }



    #region Login
    public void Login()
    {
    }
    #endregion
    #region IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _controller = controller;
        _storeExtensionProvider = extensions;

        _appleExtensions = extensions.GetExtension<IAppleExtensions>();
        _transactionHistoryExtensions = extensions.GetExtension<ITransactionHistoryExtensions>();

        // Deferred purchases are reported to OnDeferred.
        _appleExtensions.RegisterPurchaseDeferredListener(OnDeferred);

        foreach (var item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
            }
        }

        // Sends the string "true" to the one-shot callback stored by InitializeModule.
        RunCallback("true");
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                break;
            case InitializationFailureReason.NoProductsAvailable:
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                break;
        }
        // Sends "false" for every failure reason.
        RunCallback("false");
    }


    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // Restoring is attempted only on iPhone and macOS players; other platforms just log a
        // failure.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = _storeExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    void LogProductDefinitions()
    {
        var products = _controller.products.all;
        foreach (var product in products)
        {
        }
    }

    public SDKPay PayData
    {
        get { return _pay; }
    }

    /// <summary>
    /// Reports 0 when no payment exists yet. Otherwise it returns _pay.state_code: Pay sets 1 on
    /// start and 101 when it cannot start, ProcessPurchase sets 100, and OnPurchaseFailed sets 0.
    /// </summary>
    public int PayState
    {
        get
        {
            if (null == _pay) return 0;
            return _pay.state_code;
        }
    }

    protected void SetPayCallback(Action<object> onResult)
    {
        _onPaymentResult = onResult;
    }

    /// <summary>
    /// One-shot, like RunCallback: the payment callback is cleared after it runs.
    /// </summary>
    protected void RunPayCallback(object value)
    {
        if (null != _onPaymentResult)
        {
            _onPaymentResult(value);
            _onPaymentResult = null;
        }
    }

    public object GetGoodsInfo()
    {
        return _goods;
    }

    /// <summary>
    /// Always returns Complete, so the store finalizes the transaction without waiting for the
    /// server's reply.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        _lastTransactionID = e.purchasedProduct.transactionID;

        // A purchase can arrive before any Pay call, so _pay is created here if it is still
        // missing.
        if (null == _pay)
        {
            _pay = new SDKPay();
            _pay.gameID = "";
        }
        _pay.transationID = e.purchasedProduct.transactionID;
        _pay.receipt = e.purchasedProduct.receipt;
        _pay.definitionID = e.purchasedProduct.definition.id;

        if (_isGooglePlayStoreSelected)
        {
            try
            {
                // The receipt is validated first. Each GooglePlayReceipt found then overwrites
                // _pay.receipt, so the server receives the purchase token instead of the raw
                // receipt.
                IPurchaseReceipt[] result = validator.Validate(e.purchasedProduct.receipt);

                foreach (IPurchaseReceipt pr in result)
                {
                    GooglePlayReceipt googlePlayReceipt = pr as GooglePlayReceipt;
                    if (null != googlePlayReceipt)
                    {
                        Debug.Log(googlePlayReceipt.purchaseState);
                        Debug.Log(googlePlayReceipt.purchaseToken);
                        _pay.receipt = googlePlayReceipt.purchaseToken;
                    }
                }
            }
            catch (IAPSecurityException)
            {
                // When validation fails, the server is not contacted, state_code is not changed
                // and no payment callback runs.
                return PurchaseProcessingResult.Complete;
            }
        }

        _pay.state_code = 100;

        _purchaseInProgress = false;
        // The server's reply is delivered to OnBuyUnity.
        ServerControl._RealServer.BuyCashGoogle(_pay.definitionID, _pay.transationID, _pay.receipt, OnBuyUnity);
        return PurchaseProcessingResult.Complete;
    }

    public bool IsPaySuccess()
    {
        // Reads _pay, which is created only by Pay or ProcessPurchase.
        return _pay.state_code == 100;
    }

    /// <summary>
    /// Uses the _pay record that Pay created before starting the purchase. The name of the failure
    /// reason is passed to the pending payment callback.
    /// </summary>
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        _pay.state_code = 0;
        _purchaseInProgress = false;
        RunPayCallback(r.ToString());
    }

    void OnTransactionsRestored(bool success)
    {
    }

    void OnDeferred(Product item)
    {
    }

    #endregion
    #region Pay
    /// <summary>
    /// Starts a store purchase for goodsDataID. When the store is not initialized or the product is
    /// unknown, onResult is called at once with "none" and nothing is stored.
    /// </summary>
    public void Pay(Action<object> onResult, string goodsDataID)
    {
        if (null == _pay)
        {
            _pay = new SDKPay();
            _pay.gameID = "";
        }

        _pay.state_code = 1;
        if (false == IsInitialized())
        {
            // The cast picks the string overload. The callback runs before state_code becomes 101,
            // so code inside it that reads PayState still sees 1.
            RunCallback((Action<string>)onResult, "none");
            _pay.state_code = 101;
            return;
        }

        _pay.order_id = goodsDataID;
        _purchaseInProgress = true;

        Product product = _controller.products.WithID(_pay.order_id);
        if (null == product)
        {
            RunCallback((Action<string>)onResult, "none");
            _purchaseInProgress = false;
            _pay.state_code = 101;
            return;
        }

        // The callback is stored only once a purchase actually starts. The result comes later
        // through OnBuyUnity or OnPurchaseFailed.
        SetPayCallback(onResult);
        _controller.InitiatePurchase(product);
    }

    /// <summary>
    /// eventInfo and goodsInfo are not used; only the current payment's gameID and transationID are
    /// sent to the server check.
    /// </summary>
    public void UpdatePayEventData(Action<string> onFinsh, object eventInfo, object goodsInfo)
    {
        ServerControl._RealServer.BuyCashCheckSDK(PayData.gameID, PayData.transationID, onFinsh);
    }

    public void UpdatePayData(Action<string> onFinsh)
    {
        ServerControl._RealServer.BuyCashCheckSDK(PayData.gameID, PayData.transationID, onFinsh);
    }

    /// <summary>
    /// Parses the server reply first. If a payment callback is pending, it gets the reply once.
    /// Otherwise the server check runs with the login's G_GameId, and then either the open
    /// subscription pop-up is restyled or the top menu is refreshed.
    /// </summary>
    public void OnBuyUnity(string result)
    {
        Parser.SetupData(result);
        if (null != _onPaymentResult)
        {
            _onPaymentResult(result);
            _onPaymentResult = null;
        }
        else
        {
            ServerControl._RealServer.ShowUIConnecting(true);
            SDKLogin slogin = (SDKLogin)SDKManager._Instance.GetLoginInfo();
            ServerControl._RealServer.BuyCashCheckSDK(slogin.G_GameId, _pay.transationID, delegate (string s)
            {
                SDKManager._Instance.StartPayVerifity();
                ServerControl._RealServer.ShowUIConnecting(false);
                UI_Pop_MonthSubscription inputUI = FindObjectOfType<UI_Pop_MonthSubscription>();
                if (null != inputUI)
                {
                    inputUI.SetStyle();
                }
                else
                {
                    UIManager._Instance.UpdateTopMenu();
                }
            });
        }
    }
    #endregion
}

/// <summary>
/// Holds only a public parameterless constructor.
/// </summary>
public class SDKIAPModuleBase
{
   public SDKIAPModuleBase()
   {  }
}
