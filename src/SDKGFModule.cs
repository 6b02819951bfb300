/*
 * Bridges the game's platform-independent SDK layer (SDKBase) to a native login, billing and share
 * launcher on Android. Outgoing requests all follow one pattern: get UnityPlayer.currentActivity
 * and call a static method on the launcher Java class, passing the activity first. Results come
 * back asynchronously through SDKGFModuleResultCallback, whose delegates are wired to the _AOS*
 * handlers, which parse the JSON and then fire the stored callback. Purchases go through
 * SDKIAPModule, then through a server receipt check that retries on a fixed delay schedule before
 * it gives up. _loginInfo, _pay and the retry counters are shared state that these callbacks fill
 * in before later steps read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;
using System.Runtime.InteropServices;
using LitJson;
using Network;
using SDKModel;
using SDKPacketModel;

public class SDKGFModule : SDKBase {
    /// <summary>
    /// Created and set to status 0 by SetHost, so SetHost must run before CheckHostStatus or
    /// ShowMaintenanceNotice reads it.
    /// </summary>
    public SDKHostInfo _hostInfo;
    /// <summary>
    /// Server id sent to native billing; BillingConfig(string) overwrites the default "1" on each
    /// call.
    /// </summary>
    public string _serverid = "1";
    public string _share_url = ServerHostConfig.Url("http://www.publisher.example");

    //---------------- Interface --------------------
    [DllImport("__Internal", EntryPoint = "ShowMBFlierFMWKSignInView")]
    static extern void ShowMBFlierFMWKSignInView();

    [DllImport("__Internal", EntryPoint = "ShowMBFlierFMWKBindingView")]
    static extern void ShowMBFlierFMWKBindingView();

    [DllImport("__Internal", EntryPoint = "ExitMBFlierFMWKSignInView")]
    static extern void ExitMBFlierFMWKSignInView();

    [DllImport("__Internal", EntryPoint = "MBFlierFMWKLogout")]
    static extern void MBFlierFMWKLogout();

    [DllImport("__Internal", EntryPoint = "MBFlierFMWKLoginCancel")]
    static extern void MBFlierFMWKLoginCancel();

    /// <summary>
    /// Takes the same server id, role id and role name as the three-argument Android BillingConfig
    /// below.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "MFBillingConfig")]
    static extern void MFBillingConfig(string serverID, string roleid, string rolename);

    #region InsiderFunction
    /// <summary>
    /// Filled by CreateLoginData when the native login callback arrives; UpdatePayData and
    /// UpdatePayEventData read G_GameId from it, so login must finish before payment verification.
    /// </summary>
    public SDKLogin _loginInfo;
    /// <summary>
    /// Run by ResultCallback after _onResult; Pay sets it to FinshPayMent and nothing in this class
    /// clears it, so after the first Pay every later ResultCallback also runs FinshPayMent.
    /// </summary>
    private Action _onFinsh = null;
    private int _payVerifityTryCount = 0;
    /// <summary>
    /// Set by Pay to the length of the delay table, which is 4.
    /// </summary>
    private int _maxPayVerifityTryCount = 0;
    /// <summary>
    /// Wait in seconds before each verification retry, indexed by the try count before it is
    /// incremented: tries 0..3 wait 2, 3, 4 and 4 seconds, about 13 seconds in total before the
    /// failure popup.
    /// </summary>
    private float[] _interTimePayVerifityTry = new float[] { 2, 3, 4, 4 };

    protected SDKPay _pay;
    /// <summary>
    /// The single running retry coroutine; StartCheckPayVervifity stops any previous one before
    /// starting another, so two retries never run at once.
    /// </summary>
    private Common.Task _task;

    /// <summary>
    /// One-shot finish callback for verification; StartPayVerifity invokes it and then sets it to
    /// null.
    /// </summary>
    private Action<string> onPayVerifityFinish;

    /// <summary>
    /// Fills _pay from the native billing JSON, creating it on first use; if parsing yields null,
    /// _pay stays as it was. The integer price is stored as text, so 30 becomes "30". _pay must be
    /// filled here before BuyCashCheckJaldaRex reads its game and transaction ids.
    /// </summary>
    private void CreatePayData(string json)
    {
        if (_pay == null) {
            _pay = new SDKPay();
        }

        JsonData jsonFileData = JsonMapper.ToObject((string)json);
        if (jsonFileData == null)
            return;

        _pay.payKind = (string)jsonFileData["Paykind"];
        _pay.gameID = (string)jsonFileData["GameId"];
        _pay.transationID = (string)jsonFileData["TransationId"];
        _pay.definitionID = (string)jsonFileData["item"];

        int intValue = (int)jsonFileData["price"];
        _pay.price = intValue.ToString();
    }
    #endregion

    /// <summary>
    /// Handles native login success. The login data is stored before RunCallback so that any caller
    /// reacting to the callback can already read GetLoginInfo.
    /// </summary>
    public void _AOSLoginCallback(string parameterObj) {
        InitBtn();
        CreateLoginData(parameterObj);

        RunCallback(parameterObj);
    }

    /// <summary>
    /// A cancelled login sends nothing back to the caller; it only refreshes the login panel when
    /// one exists in the scene.
    /// </summary>
    public void _AOSLoginCancelCallback(string parameterObj) {
        LoginPanel loginPanel = UnityEngine.GameObject.FindObjectOfType<LoginPanel>();
        if (loginPanel)
            loginPanel.SetLoginInfo();
    }

    public void _AOSLogoutCallback(string parameterObj) {
        RunCallback(parameterObj);
    }

    public void _AOSFbshareCallback(string parameterObj) {
        RunCallback(parameterObj);
    }

    /// <summary>
    /// Handles the native billing result: logs the raw JSON, caches it in _pay for later receipt
    /// checks, then fires the stored callback.
    /// </summary>
    public void _AOSMycardCallback(string parameterObj) {
        Debug.Log(parameterObj);
        CreatePayData(parameterObj);

        RunCallback(parameterObj);
    }

    /// <summary>
    /// Answers the native side with retcode 1 and a fixed message before fire the stored callback,
    /// passing the received payload as the cdkey argument.
    /// </summary>
    public void _AOSRegistCdkeyCallback(string parameterObj) {
        CdkeyResponse(parameterObj, 1, "成功");
        RunCallback(parameterObj);
    }

    public void _AOSGooglePaymentCallback(string parameterObj) {
        RunCallback(parameterObj);
    }

    /// <summary>
    /// Called from InitSDK. InitCallback runs first so that Instance can be assigned; each native
    /// result delegate then points at the matching handler on this object.
    /// </summary>
    void _RegiestCallBackFunction() {
        SDKGFModuleResultCallback.InitCallback();

        SDKGFModuleResultCallback.Instance.LoginCallBack = new SDKGF_OnLoginCallback(_AOSLoginCallback);
        SDKGFModuleResultCallback.Instance.LoginCancelCallBack = new SDKGF_OnLoginCancelCallback(_AOSLoginCancelCallback);
        SDKGFModuleResultCallback.Instance.LogoutCallBack = new SDKGF_OnLogoutCallback(_AOSLogoutCallback);
        SDKGFModuleResultCallback.Instance.FbshareCallBack = new SDKGF_OnFbshareCallback(_AOSFbshareCallback);
        SDKGFModuleResultCallback.Instance.MycardCallBack = new SDKGF_OnMycardCallback(_AOSMycardCallback);
        SDKGFModuleResultCallback.Instance.RegistCdkeyCallBack = new SDKGF_OnRegistCdkeyCallback(_AOSRegistCdkeyCallback);
        SDKGFModuleResultCallback.Instance.GooglePaymentCallBack = new SDKGF_OnGooglePaymentCallback(_AOSGooglePaymentCallback);
    }

    /// <summary>
    /// getAccountGuestOrNot always returns false, so no user is treated as a guest.
    /// </summary>
    public override bool IsGuestUser()
    {
        return getAccountGuestOrNot();
    }

    public override bool IsCheckAppUpdate()
    {
        return true;
    }

    //---------------------------- Get Info ----------------------------
    public override object GetLoginInfo() {
        return _loginInfo;
    }

    //-------------------------- BM Function ----------------
    public override void SetUserInfo(string data)
    {
    }

    //------------------------------------------- Common function -------------------
    public override void GetHost(Action<object> onResult)
    {
        // Reports success at once with the string "true"; no host lookup happens in this module.
        RunCallback(onResult, (object)"true");
    }

    public override void SetHost()
    {
        // Points the publisher manager at the auth address held by HostInfoManager before the host
        // status is reset.
        Singleton<PublisherManager>._Instance.SetAddress(SingletonMono<HostInfoManager>._Instance._AuthIP, SingletonMono<HostInfoManager>._Instance._AuthPort);

        if (_hostInfo == null) {
            _hostInfo = new SDKHostInfo();
        }

        _hostInfo.status = 0;
    }

    /// <summary>
    /// Only a status of exactly -1 means maintenance; SetHost writes 0, so Ok is returned unless
    /// something else sets -1.
    /// </summary>
    public override eHostStatus CheckHostStatus() {
        return _hostInfo.status != -1 ? eHostStatus.Ok : eHostStatus.Maintenance;
    }

    /// <summary>
    /// Shows the host description in a single-button popup whose handler restarts the game whatever
    /// value it receives.
    /// </summary>
    public override void ShowMaintenanceNotice() {
        string replyButton = "重试";
        BLUtils.CreateDialoguePopConfirmNotDestory(UIPopup.ePopLayer.Layer_2, _hostInfo.desp, replyButton, delegate(bool ret)
        {
            UIManager._Instance.GameRestart();
        });
    }

    /// <summary>
    /// Registration comes first so that native results produced during initialization already reach
    /// the handlers; this path always initializes the Google version.
    /// </summary>
    public override void InitSDK(Action<object> onResult) {
        _RegiestCallBackFunction();
        InitGoogleVersion();
        RunCallback(onResult);
    }

    public override void InitializeProduct(Action<string> onResult) {
        SingletonMono<SDKIAPModule>._Instance.InitializeProduct(onResult);
    }


    /// <summary>
    /// Only the server id is used; it goes through BillingConfig(string), which also stores it in
    /// _serverid.
    /// </summary>
    public override void EnterServer(Action<object> onResult, int serverId, string serverName) {
        BillingConfig(serverId.ToString());
    }

    public override void BillingConfig(string serverID) {
        _serverid = serverID;
        // Sends the stored server id with the fixed role id "1" and a fixed role name.
        BillingConfig(_serverid, "1", "韃靼達");
    }

    /// <summary>
    /// Logs an SDK event, stores onResult and opens the native login; the result arrives later
    /// through _AOSLoginCallback.
    /// </summary>
    public override void Login(Action<object> onResult)
    {
        SetGameEvent((int)eSDKGameEvent.BM_FLIPER_CALL_SDK);
        SetCallback(onResult);
        Login();
    }
	
    public override void UserJoin(Action onJoin, string nickName) {
        ServerControl._RealServer.Join(nickName, (string o) => {
            onJoin();
        });
    }

    public override void UserLogin(Action onLogin) {
        ServerControl._RealServer.Login((string o) => {
            onLogin();
        });
    }

    /// <summary>
    /// When the OS API level is 23 or higher, returns before storing onResult; below that, it only
    /// stores the callback.
    /// </summary>
    public override void GameStarted(Action<object> onResult, string roleId, string roleName, int roleLevel, string partyName, int balance, int vipLevel, long roleCreateTime) {
        if (IsMaxApiLevelOver())
            return;

        SetCallback(onResult);
    }

    public override void Logout(Action<object> onResult) {
        SetCallback(onResult);
        Logout();
    }

    public override void Exit(Action<object> onResult) {
        RunCallback(onResult);
    }

    public override void KillGame() {
    }

    /// <summary>
    /// Picks the native initialization path, then always configures billing with server id "1" and
    /// the fixed role values.
    /// </summary>
    public void InitStart(bool isMyCardVersion) {
        if(isMyCardVersion)
            InitMycardVersion();
        else
            InitGoogleVersion();

        BillingConfig("1", "1", "韃靼達");
    }

    /// <summary>
    /// Builds SDKDataResult, which reads state_code and message, before calling the stored
    /// handlers; each handler gets the raw JSON string, not the parsed object.
    /// </summary>
    public override void ResultCallback(string jsonParam) {
        SDKDataResult result = new SDKDataResult(jsonParam);

        if (_onResult != null)
            _onResult(jsonParam);

        if (_onFinsh != null)
            _onFinsh();
    }
    #region RealNameAuthentication

    public override bool IsRealNameAuthCheck()
    {
        return false;
    }

    public override void RealNameAuthentication(Action<object> onResult, string data)
    {
        RunCallback(onResult);
    }
    #endregion
    /// <summary>
    /// Compares the device's OS API level with 23, inclusive: level 23 returns true and level 22
    /// returns false.
    /// </summary>
    private bool IsMaxApiLevelOver() {
        int min = 23;
        int now = Singleton<DeviceHelper>._Instance.GetOSAPILevel();

        return now >= min;
    }


    #region PublisherLoginVerify
    /// <summary>
    /// Needs a completed login, since it reads G_GameId and G_AcceptToken through SDKManager. The
    /// server reply triggers the success event, then OnFinish, then onResult with an empty string;
    /// OnFail is never called here.
    /// </summary>
    public override void PublisherLoginVerify(Action<object> onResult, Action OnFinish, Action OnFail)
    {
        SDKLogin payInfo = Singleton<SDKManager>._Instance.GetLoginInfo() as SDKLogin;
        ServerControl._AuthServer.PublisherTWLoginVerify(payInfo.G_GameId, payInfo.G_AcceptToken, result =>
        {
            Singleton<SDKManager>._Instance.SetGameEvent((int)eSDKGameEvent.HIVE_VERIFY_SUCCEEDED);

            if (OnFinish != null)
                OnFinish();

            RunCallback(onResult, (object)string.Empty);
        });
    }
    #endregion

    #region SDKFun

    /// <summary>
    /// Expects a JSON object with G_GameId and G_AcceptToken string fields, and replaces _loginInfo
    /// with a new object on each login.
    /// </summary>
    private void CreateLoginData(string jsonParam) {
        JsonData jsonFileData = JsonMapper.ToObject(jsonParam);
        SDKLogin newLoginData = new SDKLogin();
        newLoginData.G_GameId = (string)jsonFileData["G_GameId"];
        newLoginData.G_AcceptToken = (string)jsonFileData["G_AcceptToken"];

        _loginInfo = newLoginData;
    }

    /// <summary>
    /// Only the Java class is disposed by using; the activity reference is fetched again on every
    /// call. The remaining launcher helpers repeat this pattern with other method names and
    /// arguments.
    /// </summary>
    public override void Login() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("Login", activity);
            }
        }
    }

    public override void Logout() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("Logout", activity);
            }
        }
    }

    public override void InitMycardVersion() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("Initialmycardversion", activity);
            }
        }
    }

    public override void InitGoogleVersion() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("Initialgoogleversion", activity);
            }
        }
    }

    /// <summary>
    /// Both BillingConfig(string) and InitStart route through here to pass server id, role id and
    /// role name to the launcher's BillingConfig.
    /// </summary>
    public override void BillingConfig(string serverid, string roleid, string rolename) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("BillingConfig", activity, serverid, roleid, rolename);
            }
        }
    }

    void InitBtn() {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("InitBtn", activity);
            }
        }
    }

    void showFacebookShareLink(string share_url) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("showFacebookShareLink", activity, share_url);
            }
        }
    }

    void showFacebookSharePhotos(string[] img_url) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("showFacebookSharePhotos", activity, img_url);
            }
        }
    }

    bool getAccountGuestOrNot() {
        return false;
    }

    /// <summary>
    /// Starts a native direct payment; the result returns through _AOSMycardCallback, which fills
    /// _pay.
    /// </summary>
    void MycardBilling(string paykind, string serverid, string facextra) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("Billingdirectpay", activity, paykind, serverid, facextra);
            }
        }
    }

    /// <summary>
    /// Passes the code and message back to the launcher's setcdkeyResponse; called from
    /// _AOSRegistCdkeyCallback.
    /// </summary>
    void CdkeyResponse(string cdkey, int retcode, string message) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("setcdkeyResponse", activity, cdkey, retcode, message);
            }
        }
    }

    /// <summary>
    /// Sends a purchase with receipt data and signature; the three-argument overload below sends
    /// only name, currency and price to the same Java method.
    /// </summary>
    void setPurchase(string name, string currnecy, float price, string google_receipt_data, string google_receipt_signature) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("sendPurchase", activity, name, currnecy, price, google_receipt_data, google_receipt_signature);
            }
        }
    }

    void setPurchase(string name, string currnecy, float price) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("sendPurchase", activity, name, currnecy, price);
            }
        }
    }

    /// <summary>
    /// Forwards an event name with parallel key and value arrays, pairing key[i] with value[i].
    /// </summary>
    public override void setEvent(string name, string[] key, string[] value) {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            using (AndroidJavaObject javaClass = new AndroidJavaClass("com.jaldarex.gfpb.Launcher")) {
                if (javaClass != null)
                    javaClass.CallStatic("sendEvent", activity, name, key, value);
            }
        }
    }

    /// <summary>
    /// Returns a file path that native code can open. On Android, streaming assets sit inside the
    /// package, so the file is read through WWW, with a busy wait until it finishes, and copied to
    /// persistentDataPath + "/" + file. Other platforms return the streaming-assets path directly.
    /// </summary>
    string readlpath(string file) {
        string filePath = string.Empty;
        if (Application.platform == RuntimePlatform.Android) {
            string path = System.IO.Path.Combine(Application.streamingAssetsPath, file);
            WWW www = new WWW(path);
            while (true) {
                if (www.isDone)
                    break;
            }
            string newFilePath = Application.persistentDataPath + "/" + file;
            System.IO.File.WriteAllBytes(newFilePath, www.bytes);
            filePath = newFilePath;
        } else {
            filePath = System.IO.Path.Combine(Application.streamingAssetsPath, file);
        }
        return filePath;
    }
    #endregion

    /// <summary>
    /// Each billing_item method starts a "point" payment on server "1", with the product id inside
    /// a small JSON extra string.
    /// </summary>
    public void billing_item001() {
        MycardBilling("point", "1", "{\"item\":\"com.jaldarex.PB.mycard_gold_30\"}");
    }

    public void billing_item002() {
        MycardBilling("point", "1", "{\"item\":\"com.jaldarex.PB.mycard_gold_50\"}");
    }

    public void billing_item011() {
        MycardBilling("point", "1", "{\"item\":\"com.jaldarex.PB.mycard_gold_100\"}");
    }

    /// <summary>
    /// Shares the configured _share_url as a link.
    /// </summary>
    public void share1() {
        showFacebookShareLink(_share_url);
    }

    public void share2() {
        // readlpath runs synchronously for each image, so both files are copied before the share
        // call starts.
        string[] filePaths = new string[] { readlpath("20180514_03.jpg"), readlpath("20180509_06.jpg") };
        showFacebookSharePhotos(filePaths);
    }

    public void isGuestAccount() {
        Debug.Log(string.Format("Is Guest?:{0}", getAccountGuestOrNot()));
    }

    /// <summary>
    /// Calls the five-argument overload with fixed name, currency, price, receipt JSON and
    /// signature strings.
    /// </summary>
    public void setPurchase() {
        setPurchase("treasure_50", "TW", 50.0f, "{\"orderId\":\"12999763169054705758.1371079406387615\",\"packageName\":\"com.example.app\",\"productId\":\"exampleSku\",\"purchaseTime\":1345678900000,\"purchaseState\":0,\"developerPayload\":\"bGoa+V7g/yqDXvKRqq+JTFn4uQZbPiQJo4pf9RzJ\",\"purchaseToken\":\"rojeslcdyyiapnqcynkjyyjh\"}",
            "SIGNATURE_CODE");
    }

    public void setEvent() {
        setEvent("mission_01", new string[] { "start", "completed" }, new string[] { "{\"timestamp\":234234234234}", "{\"level\":50,\"deadcount\":3,\"timestamp\":12321312324}" });
    }

    /// <summary>
    /// Uses the enum member's name as the event name, so BM_FLIPER_CALL_SDK is sent as
    /// "BM_FLIPER_CALL_SDK"; a code with no matching member comes out as its number. The key and
    /// value arrays are the same fixed ones setEvent() sends.
    /// </summary>
    public override void SetGameEvent(int code) {
        eSDKGameEvent ge = (eSDKGameEvent)code;
        setEvent(ge.ToString(), new string[] { "start", "completed" }, new string[] { "{\"timestamp\":234234234234}", "{\"level\":50,\"deadcount\":3,\"timestamp\":12321312324}" });
    }

    /// <summary>
    /// Payment data is owned by SDKIAPModule, not by this module's _pay field.
    /// </summary>
    public override object GetPayInfo() {
        return SingletonMono<SDKIAPModule>._Instance.PayData;
    }


    //------------------ Make Pay ----------------------
    // SDK에서 사용하기 위한  정보
    private SDKModel.Goods GetGoods(string szGoodsRegisterID) {
        // The goods register id must exist in the charge shop list: Find returns null when nothing
        // matches, and reading chargeInfo would then throw.
        List<PacketModel.ChargeShopList> goodsList = QueryData._StoreInfo.GetChargeShopList();
        PacketModel.ChargeShopList chargeInfo = goodsList.Find(o => o.Goods_Register_Id.Equals((szGoodsRegisterID)));
        
        return new Goods(chargeInfo.Goods_Name, chargeInfo.Goods_Number, chargeInfo.Goods_Id, chargeInfo.Goods_Register_Id,
                BLUtils.FloatToDouble(chargeInfo.Goods_Price), chargeInfo.Goods_Type);
    }

    void PayCancel(string message) {
        ServerControl._RealServer.ShowUIConnecting(false);
        BLUtils.CreateDialoguePopConfirm(message);
    }

    void PayErrorPopUp(string message) {
        ServerControl._RealServer.ShowUIConnecting(false);
        BLUtils.CreateDialoguePopConfirm(message);
    }

    /// <summary>
    /// Resets verification state before each purchase: max tries become the delay-table length, the
    /// receipt info is reset, the try count returns to 0, and FinshPayMent is set to run after
    /// ResultCallback.
    /// </summary>
    public override void Pay(Action<object> onResult, object goods_register_id, int balance, int vipLevel) {
        _maxPayVerifityTryCount = _interTimePayVerifityTry.Length;
        QueryData._StoreInfo.InitReceiptInfo();
        _payVerifityTryCount = 0;
        _onFinsh = FinshPayMent;

        SingletonMono<SDKIAPModule>._Instance.Pay(onResult, goods_register_id.ToString());
    }

    /// <summary>
    /// eventInfo is ignored; goodsInfo is passed on as the goods register id.
    /// </summary>
    public override void PayEvent(Action<object> onResult, object eventInfo, object goodsInfo, int balance, int vipLevel) {
        Pay(onResult, goodsInfo, balance, vipLevel);
    }

    /// <summary>
    /// Hides the connecting UI; a PayState of 0 needs no popup, and only the USER_CANCEL state code
    /// shows the cancel popup.
    /// </summary>
    void FinshPayMent() {
        ServerControl._RealServer.ShowUIConnecting(false);

        if (SingletonMono<SDKIAPModule>._Instance.PayState == 0)
        {
            // 정상결제(결제 검증까지)
        }
        else if (SingletonMono<SDKIAPModule>._Instance.PayData.state_code == (int)eSDKPayStatusCode.USER_CANCEL)
        {
            // 사용자 취소
            BLUtils.CreateDialoguePopConfirm("Cancel Pay.");
        }
    }




    /// <summary>
    /// Same flow as UpdatePayData; eventInfo and goodsInfo are not used.
    /// </summary>
    public override void UpdatePayEventData(Action<string> onFinsh, object eventInfo, object goodsInfo) {
        if (SingletonMono<SDKIAPModule>._Instance.PayState != 100) {
            onFinsh(string.Empty);
            return;
        }
        
        onPayVerifityFinish = onFinsh;
        ServerControl._RealServer._OnError = PayOnErrorResult;

        SingletonMono<SDKIAPModule>._Instance.PayData.gameID = _loginInfo.G_GameId;
        ServerControl._RealServer.BuyCashCheckSDK(SingletonMono<SDKIAPModule>._Instance.PayData.gameID, SingletonMono<SDKIAPModule>._Instance.PayData.transationID, StartPayVerifity);
    }

    /// <summary>
    /// Any PayState other than 100 finishes at once with an empty string. Otherwise it stores the
    /// finish callback, sends server errors into the same verification path, copies the logged-in
    /// game id into PayData and asks the server to check the transaction.
    /// </summary>
    public override void UpdatePayData(Action<string> onFinsh) {
        if (SingletonMono<SDKIAPModule>._Instance.PayState != 100) {
            onFinsh(string.Empty);
            return;
        }
        
        onPayVerifityFinish = onFinsh;
        ServerControl._RealServer._OnError = PayOnErrorResult;

        SingletonMono<SDKIAPModule>._Instance.PayData.gameID = _loginInfo.G_GameId;
        ServerControl._RealServer.BuyCashCheckSDK(SingletonMono<SDKIAPModule>._Instance.PayData.gameID, SingletonMono<SDKIAPModule>._Instance.PayData.transationID, StartPayVerifity);
    }


    /// <summary>
    /// The error code is discarded; a server error counts as a failed check and goes through the
    /// same retry-or-give-up logic with an empty result.
    /// </summary>
    private void PayOnErrorResult(int iErrorCode) {
        StartPayVerifity();
    }

    // 결제 검증 수행함.
    public override void StartPayVerifity(string result = "") {
        // A receipt from the server means success. If there is none, the count decides: with 4
        // tries allowed, counts 0..3 schedule another delayed check, and at count 4 the failure
        // popup appears, the task stops, and the callback gets the last result.
        PacketModel.ReceiptInfo receiptInfo = QueryData._StoreInfo.GetReceiptInfo();
        if(receiptInfo == null)
        {
            if (_payVerifityTryCount >= _maxPayVerifityTryCount) {
                BLUtils.CreateDialoguePopConfirm("Fail Pay Verifity.");

                if (_task != null) {
                    _task.Stop();
                    _task = null;
                }

                if (onPayVerifityFinish != null) {
                    onPayVerifityFinish(result);
                    onPayVerifityFinish = null;
                }

                ServerControl._RealServer.ShowUIConnecting(false);
            }
            else
                StartCheckPayVervifity();
        }
        else
        {
            if (onPayVerifityFinish != null)
            {
                onPayVerifityFinish(result);
                onPayVerifityFinish = null;
            }

            ServerControl._RealServer.ShowUIConnecting(false);
        }
    }


    /// <summary>
    /// Reads the delay before incrementing, so a count below the maximum always indexes inside the
    /// table. The retry uses the ids cached in _pay and copies them into PayData, and its reply
    /// comes back to StartPayVerifity.
    /// </summary>
    IEnumerator BuyCashCheckJaldaRex() {
        ServerControl._RealServer.ShowUIConnecting(true);
        yield return new WaitForSeconds(_interTimePayVerifityTry[_payVerifityTryCount]);

        _payVerifityTryCount++;

        ServerControl._RealServer.ShowUIConnecting(false);

        SingletonMono<SDKIAPModule>._Instance.PayData.gameID = _pay.gameID;
        SingletonMono<SDKIAPModule>._Instance.PayData.transationID = _pay.transationID;
        ServerControl._RealServer.BuyCashCheckSDK(_pay.gameID, _pay.transationID, StartPayVerifity);
    }

    /// <summary>
    /// Stops any pending retry before calling the finish callback, which must be set; unlike
    /// StartPayVerifity, it leaves the callback in place.
    /// </summary>
    private void OnPayVerifity(string data) {
        if (_task != null) {
            _task.Stop();
            _task = null;
        }

        onPayVerifityFinish(data);
    }

    /// <summary>
    /// Common.Task is given the coroutine enumerator; stopping the old task first keeps the retry
    /// count from advancing twice for one check.
    /// </summary>
    private void StartCheckPayVervifity() {
        if (_task != null) {
            _task.Stop();
            _task = null;
        }

        _task = new Common.Task(BuyCashCheckJaldaRex());
    }


    /// <summary>
    /// These payment queries are not supported here and simply complete the callback.
    /// </summary>
    public override void PayWilful(Action<object> onResult, string goodsId, double totalPrice, string pushInfo, int balance, int vipLevel) {
        RunCallback(onResult);
    }

    public override void PayHistory(Action<object> onResult, int page, int pageSize) {
        RunCallback(onResult);
    }

    public override void PayHistoryView(Action<object> onResult) {
        RunCallback(onResult);
    }

    /// <summary>
    /// Parses an SDK result: state_code and message are expected in every payload, while data is
    /// optional. When present, data is kept as a JsonData and also re-serialized to a string in
    /// _data; otherwise both stay null.
    /// </summary>
    public class SDKDataResult {
        public int _state_code;
        public string _message;
        public string _jsonParam;
        public JsonData _JSonData;
        public string _data;

        public SDKDataResult(string jsonParam) {
            JsonData jsonFileData = JsonMapper.ToObject(jsonParam);
            ICollection<string> keys = jsonFileData.Keys;
            _state_code = (int)jsonFileData["state_code"];
            _message = (string)jsonFileData["message"];
            _jsonParam = jsonParam;
            if (keys.Contains("data")) {
                _JSonData = jsonFileData["data"];
                _data = _JSonData.ToJson();
            }
        }
    }
}
