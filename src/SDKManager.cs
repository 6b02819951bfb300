/*
 * Provides a default publisher-SDK layer and a singleton front that routes the game's SDK calls
 * through it. SDKManager.CreateSDK picks the SDKBase instance once and keeps it in _sdk. Each
 * later SDKManager method forwards to that instance, so CreateSDK must run before any other call
 * or _sdk is still null. SDKBase supplies fallback behaviour. Most of its methods answer at once
 * through a null-checked callback with a fixed marker string, while join, login and the three
 * payment calls go to the game server. Logout also resets the publisher ID before it delegates,
 * and IsPaySuccess answers without touching the SDK.
 */
using System;
using UnityEngine;

/// <summary>
/// Subclasses override these per publisher; every member here works without an external SDK, so a
/// plain instance also serves when no SDK type is recognised.
/// </summary>
public class SDKBase
{
    /// <summary>
    /// Only SetInitSuccess changes this; InitSDK does not, so it stays false until a caller reports
    /// success.
    /// </summary>
    bool _initSuccessed = false;
    /// <summary>
    /// One-shot callback slot shared by SetCallback and the single-argument RunCallback overload.
    /// </summary>
    protected Action<object> _onResult;

    public SDKBase()
    {

    }

    /// <summary>
    /// Replaces any callback still pending, and that earlier callback is then never run.
    /// </summary>
    protected void SetCallback(Action<object> onResult)
    {
        _onResult = onResult;
    }

    /// <summary>
    /// Runs the stored callback at most once and clears the slot afterwards, so a second call
    /// without a new SetCallback does nothing. A callback stored from inside the running one is
    /// wiped as well.
    /// </summary>
    protected void RunCallback(object result)
    {
        if(_onResult != null)
        {
            _onResult(result);
            _onResult = null;
        }
    }

    /// <summary>
    /// Null-safe invoke for a callback passed in directly; nothing is stored or cleared.
    /// </summary>
    protected void RunCallback(Action<object> onResult, object result)
    {
        if (onResult != null)
        {
            onResult(result);
        }
    }

    /// <summary>
    /// String variant of the same null-safe invoke, used by InitializeProduct.
    /// </summary>
    protected void RunCallback(Action<string> onResult, string result)
    {
        if (onResult != null)
        {
            onResult(result);
        }
    }

    /// <summary>
    /// Default reply for most virtual methods below: a non-null callback receives the fixed string
    /// "sdkbase" instead of SDK data.
    /// </summary>
    protected void RunCallback(Action<object> onResult)
    {
        if (onResult != null)
        {
            onResult("sdkbase");
        }
    }

    /// <summary>
    /// The fallback completes at once with the marker but leaves the init flag alone, so
    /// SetInitSuccess has to be called separately.
    /// </summary>
    public virtual void InitSDK(Action<object> onResult)
    {
        RunCallback(onResult);
    }
    /// <summary>
    /// Answers "NotUse", a different marker from the other fallbacks.
    /// </summary>
    public virtual void InitializeProduct(Action<string> onResult)
    {
        RunCallback(onResult, "NotUse");
    }

    public virtual void BillingConfig(string serverID)
    {

    }

    /// <summary>
    /// The fallback channel ID is the literal "unity", while GetChannelID and ReChargeChannelID
    /// return empty strings.
    /// </summary>
    public virtual string GetCmblChannelID()
    {
        return "unity";
    }
    public virtual string GetIP()
    {
        return Singleton<DeviceHelper>._Instance.GetClientIP();
    }

    public virtual bool IsGuestUser()
    {
        return false;
    }

    public virtual string GetChannelID()
    {
        return string.Empty;
    }

    public virtual string ReChargeChannelID()
    {
        return string.Empty;
    }

    /// <summary>
    /// The server reply object is dropped, and onJoin receives only the fact of completion.
    /// </summary>
    public virtual void UserJoin(Action onJoin, string nickName)
    {
        Network.ServerControl._RealServer.Join(nickName, (o) => { onJoin(); });
    }

    /// <summary>
    /// Same as UserJoin: the server's login reply is discarded before onLogin runs.
    /// </summary>
    public virtual void UserLogin(Action onLogin)
    {
        Network.ServerControl._RealServer.Login((o) => { onLogin(); });
    }

    public virtual bool IsCheckAppUpdate()
    {
        return false;
    }

    public virtual void SetInitSuccess(bool isSuccess)
    {
        _initSuccessed = isSuccess;
    }

    public virtual bool IsInitSuccess()
    {
        return _initSuccessed;
    }
    public virtual string GetSDKVersion()
    {
        return string.Empty;
    }
    public virtual string GetDeviceID()
    {
        return Singleton<DeviceHelper>._Instance.GetDeviceID();
    }

    public virtual void SetGameEvent(int code)
    {

    }

    public virtual void SetUserInfo(string data)
    {

    }

    /// <summary>
    /// Reads the auth IP and port from HostInfoManager at call time, so later changes there only
    /// reach PublisherManager when this runs again.
    /// </summary>
    public virtual void SetHost()
    {
        Singleton<PublisherManager>._Instance.SetAddress(SingletonMono<HostInfoManager>._Instance._AuthIP, SingletonMono<HostInfoManager>._Instance._AuthPort);
    }

    /// <summary>
    /// The fallback always reports Ok.
    /// </summary>
    public virtual eHostStatus CheckHostStatus()
    {
        return eHostStatus.Ok;
    }

    /// <summary>
    /// Shows a fixed maintenance message in a layer-2 confirm popup; its button restarts the game
    /// through UIManager rather than retrying a request.
    /// </summary>
    public virtual void ShowMaintenanceNotice()
    {
        BLUtils.CreateDialoguePopConfirmNotDestory(UIPopup.ePopLayer.Layer_2, "正在检查服务器。10:30 ~ 11:30 对此进行检查。请等着。谢谢。谢谢您。", "重试",
            (ret) => { UIManager._Instance.GameRestart(); });
    }

    #region hostapi
    /// <summary>
    /// All host API fallbacks return null, so callers of SDKManager's matching getters get null
    /// with the base SDK.
    /// </summary>
    public virtual object GetHostInfo()
    {
        return null;
    }

    public virtual object GetLoginInfo()
    {
        return null;
    }

    public virtual object GetGoodsInfo()
    {
        return null;
    }

    public virtual object GetPayInfo()
    {
        return null;
    }
    #endregion

    public virtual void ResultCallback(string result)
    {
    }

    public virtual void GetHost(Action<object> onResult)
    {
        RunCallback(onResult);
    }

    /// <summary>
    /// The fallback reports every API type as unavailable.
    /// </summary>
    public virtual bool ApiAvailable(int type)
    {
        return false;
    }

    public virtual void Login(Action<object> onResult)
    {
        RunCallback(onResult);
    }

    /// <summary>
    /// OnFinish and OnFail are not invoked here; only onResult gets the marker.
    /// </summary>
    public virtual void PublisherLoginVerify(Action<object> onResult, Action OnFinish, Action OnFail)
    {
        RunCallback(onResult);
    }

    public virtual void TokenVerify(Action<object> onResult, bool flag, string gameUid, string channelOid, string accessToken = "")
    {
        RunCallback(onResult);
    }

    public virtual void EnterServer(Action<object> onResult, int serverId, string serverName)
    {
        RunCallback(onResult);
    }

    public virtual void GameStarted(Action<object> onResult, string roleId, string roleName,
                                    int roleLevel, string partyName, int balance, int vipLevel, long roleCreateTime)
    {
        RunCallback(onResult);
    }

    /// <summary>
    /// The callback runs first, then GameLogout hands off to NetWorkErrorManager; reversing the
    /// order would run the callback after that hand-off.
    /// </summary>
    public virtual void Logout(Action<object> onResult)
    {
        RunCallback(onResult);

        GameLogout();
    }
    public virtual void UserCenter(Action<object> onResult)
    {
        RunCallback(onResult);
    }

    protected virtual void GameLogout()
    {
        Singleton<NetWorkErrorManager>._Instance.LogoutWithRestartApp();
    }

    public virtual bool IsRealNameAuthCheck()
    {
        return false;
    }

    public virtual void RealNameAuthentication(Action<object> onResult, string data)
    {
        RunCallback(onResult);
    }

    public virtual void RoleCreate(Action<object> onResult, string roleId, string roleName, int roleLevel, long roleCreateTime)
    {
        RunCallback(onResult);
    }

    public virtual void RoleUpgrade(Action<object> onResult, int newRoleLevel)
    {
        RunCallback(onResult);
    }

    public virtual void ServiceCenter(Action<object> onResult)
    {
        RunCallback(onResult);
    }

    /// <summary>
    /// Unlike the other fallbacks, this replies with a JSON string holding state_code 0 and message
    /// "unity".
    /// </summary>
    public virtual void Exit(Action<object> onResult)
    {
        if (onResult != null)
        {
            LitJson.JsonData jsonData = new LitJson.JsonData();
            jsonData["state_code"] = 0;
            jsonData["message"] = "unity";

            onResult(jsonData.ToJson());
        }
    }

    public virtual void KillGame()
    {
        BLUtils.ExitProgrgram();
    }
    public virtual void Fps(int fps)
    {

    }

    public virtual void InitGoogleVersion()
    {

    }

    public virtual void InitMycardVersion()
    {


    }

    public virtual void Login()
    {
    }

    public virtual void Logout()
    {
    }

    public virtual void BillingConfig(string serverid, string roleid, string rolename)
    {
    }

    public virtual void setEvent(string name, string[] key, string[] value)
    {
    }
    public virtual void StartPayVerifity(string result = "")
    {

    }
    public virtual void GoodsData(Action<object> onResult)
    {
        RunCallback(onResult);
    }

    /// <summary>
    /// Reports "Done" right away without syncing anything.
    /// </summary>
    public virtual void UpdatePayData(Action<string> onFinsh)
    {
        if (onFinsh != null)
        {
            onFinsh("Done");
        }
    }

    /// <summary>
    /// goodsInfo becomes a numeric shop ID through Convert.ToInt32. For example "1005" gives 1005
    /// and null gives 0, while a non-numeric string throws FormatException before any request is
    /// sent. The server's result string is passed to onResult unchanged.
    /// </summary>
    public virtual void Pay(Action<object> onResult, object goodsInfo, int balance, int vipLevel)
    {
        int id = Convert.ToInt32(goodsInfo);
        Network.ServerControl._RealServer.ShopCashBuy(id, (string result) =>
        {
            onResult(result);
        });
    }


    /// <summary>
    /// Sends the event charge purchase and reports "Done" whatever the server returns; the result
    /// string is dropped.
    /// </summary>
    public virtual void UpdatePayEventData(Action<string> onFinsh, object eventInfo, object goodsInfo)
    {
        int eventID = Convert.ToInt32(eventInfo);
        int goodsID = Convert.ToInt32(goodsInfo);
        Network.ServerControl._RealServer.EventChargeBMBuy(eventID, goodsID, (string result) =>
        {
            onFinsh("Done");
        });
    }

    /// <summary>
    /// Uses the same ID conversion as Pay but calls the check endpoint, then forwards the server's
    /// result string unchanged.
    /// </summary>
    public virtual void PayEvent(Action<object> onResult, object eventInfo, object goodsInfo, int balance, int vipLevel)
    {
        int eventID = Convert.ToInt32(eventInfo);
        int goodsID = Convert.ToInt32(goodsInfo);
        Network.ServerControl._RealServer.EventChargeBMBuyCheck(eventID, goodsID, (string result) =>
        {
            onResult(result);
        });
    }

    public virtual void PayWilful(Action<object> onResult, string goodsId, double totalPrice, string pushInfo, int balance, int vipLevel)
    {
        RunCallback(onResult);
    }

    public virtual void PayHistory(Action<object> onResult, int page, int pageSize)
    {
        RunCallback(onResult);
    }

    public virtual void PayHistoryView(Action<object> onResult)
    {
        RunCallback(onResult);
    }
}

/// <summary>
/// Singleton facade that holds the one SDKBase chosen by CreateSDK and forwards each call to it.
/// </summary>
public class SDKManager : Singleton<SDKManager>
{
    /// <summary>
    /// Null until CreateSDK runs; every forwarding method dereferences it.
    /// </summary>
    SDKBase _sdk = null;
    eSDKTYPE _SDK_Type;

    public SDKManager()
    {

    }

    /// <summary>
    /// WELLATRA and any unrecognised type both get SDKBase; only GF_SDK gets SDKGFModule.
    /// </summary>
    public void CreateSDK(eSDKTYPE type)
    {
        if (type == eSDKTYPE.WELLATRA)
            _sdk = new SDKBase();
        else if (type == eSDKTYPE.GF_SDK)
            _sdk = new SDKGFModule();
        else
            _sdk = new SDKBase(); //정의되지 않은 sdk

        // Stores the requested type even when it fell to the default branch, so GetSDKType can
        // report a type that received the plain SDKBase.
        _SDK_Type = type;
    }

    public void InitializeProduct(Action<string> result)
    {
        _sdk.InitializeProduct(result);
    }

    public string GetSDKVersion()
    {
        return _sdk.GetSDKVersion();
    }

    public void SetInitSuccess(bool isSuccess)
    {
        _sdk.SetInitSuccess(isSuccess);
    }

    public bool IsInitSuccesss()
    {
        return _sdk.IsInitSuccess();
    }

    /// <summary>
    /// With the default null callback, the base InitSDK invokes nothing.
    /// </summary>
    public void InitSDK(Action<object> onResult = null)
    {
        _sdk.InitSDK(onResult);
    }

    public eSDKTYPE GetSDKType()
    {
        return _SDK_Type;
    }

    public void GetHost(Action<object> onResult)
    {
        _sdk.GetHost(onResult);
    }

    public void SetHost()
    {
        _sdk.SetHost();
    }

    public bool IsGuestUser()
    {
        return _sdk.IsGuestUser();
    }

    public eHostStatus CheckHostStatus()
    {
        return _sdk.CheckHostStatus();
    }

    public void ShowMaintenanceNotice()
    {
        _sdk.ShowMaintenanceNotice();
    }

    public bool ApiAvailable(int type)
    {
        return _sdk.ApiAvailable(type);
    }

    public void SetGameEvent(int code)
    {
        _sdk.SetGameEvent(code);
    }

    public string GetDeviceID()
    {
        return _sdk.GetDeviceID();
    }

    public string GetIP()
    {
        return _sdk.GetIP();
    }

    public bool IsCheckAppUpdate()
    {
        return _sdk.IsCheckAppUpdate();
    }

    public void Login(Action<object> onResult)
    {
        _sdk.Login(onResult);
    }

    public void PublisherLoginVerify(Action<object> onResult, Action OnFinish, Action OnFail)
    {
        _sdk.PublisherLoginVerify(onResult, OnFinish, OnFail);
    }

    public void SetSDKUserInfo(string data)
    {
        _sdk.SetUserInfo(data);
    }

    public void TokenVerify(Action<object> onResult, bool flag, string gameUid, string channelOid, string accessToken = "")
    {
        _sdk.TokenVerify(onResult, flag, gameUid, channelOid, accessToken);
    }

    public string GetCmblChannelID()
    {
        return _sdk.GetCmblChannelID();
    }

    public string GetChannelID()
    {
        return _sdk.GetChannelID();
    }

    public string ReChargeChannelID()
    {
        return _sdk.ReChargeChannelID();
    }

    public void UserJoin(Action onJoin, string nickName)
    {
        _sdk.UserJoin(onJoin, nickName);
    }

    public void UserLogin(Action onLogin)
    {
        _sdk.UserLogin(onLogin);
    }

    public void EnterServer(Action<object> onResult, int serverId, string serverName)
    {
        _sdk.EnterServer(onResult, serverId, serverName);
    }

    public void GameStarted(Action<object> onResult, string roleId, string roleName,
                                        int roleLevel, string partyName, int balance, int vipLevel, long roleCreateTime)
    {
        _sdk.GameStarted(onResult, roleId, roleName, roleLevel, partyName, balance, vipLevel, roleCreateTime);
    }

    /// <summary>
    /// Clears the publisher ID before the SDK logout, so it is already empty when the logout
    /// callback and GameLogout run.
    /// </summary>
    public void Logout(Action<object> onResult)
    {
        Singleton<PublisherManager>._Instance.ResetPublisherID(string.Empty);
        _sdk.Logout(onResult);
    }

    public void UserCenter(Action<object> onResult)
    {
        _sdk.UserCenter(onResult);
    }

    public void RoleCreate(Action<object> onResult, string roleId, string roleName, int roleLevel, long roleCreateTime)
    {
        _sdk.RoleCreate(onResult, roleId, roleName, roleLevel, roleCreateTime);
    }

    public void RoleUpgrade(Action<object> onResult, int newRoleLevel)
    {
        _sdk.RoleUpgrade(onResult, newRoleLevel);
    }

    public void ServiceCenter(Action<object> onResult)
    {
        _sdk.ServiceCenter(onResult);
    }

    public void Exit(Action<object> onResult)
    {
        _sdk.Exit(onResult);
    }
    public void KillGame()
    {
        _sdk.KillGame();
    }

    public void Fps(int fps)
    {
        _sdk.Fps(fps);
    }

    public void GoodsData(Action<object> onResult)
    {
        _sdk.GoodsData(onResult);
    }

    /// <summary>
    /// Answers false without asking the SDK, whichever type was created.
    /// </summary>
    public bool IsPaySuccess()
    {
        return false;
    }

    public void Pay(Action<object> onResult, object goodsInfo, int balance, int vipLevel)
    {
        _sdk.Pay(onResult, goodsInfo, balance, vipLevel);
    }

    public void PayEvent(Action<object> onResult, object eventInfo, object goodsInfo, int balance, int vipLevel)
    {
        _sdk.PayEvent(onResult, eventInfo, goodsInfo, balance, vipLevel);
    }

    public void UpdatePayData(Action<string> onFinsh)
    {
        _sdk.UpdatePayData(onFinsh);
    }

    public void UpdatePayEventData(Action<string> onFinsh, object eventInfo, object goodsInfo)
    {
        _sdk.UpdatePayEventData(onFinsh, eventInfo, goodsInfo);
    }

    public void PayWilful(Action<object> onResult, string goodsId, double totalPrice, string pushInfo, int balance, int vipLevel)
    {
        _sdk.PayWilful(onResult, goodsId, totalPrice, pushInfo, balance, vipLevel);
    }

    public void PayHistory(Action<object> onResult, int page, int pageSize)
    {
        _sdk.PayHistory(onResult, page, pageSize);
    }

    public void PayHistoryView(Action<object> onResult)
    {
        _sdk.PayHistoryView(onResult);
    }

    #region hostapi
    public object GetHostInfo()
    {
        return _sdk.GetHostInfo();
    }

    public object GetLoginInfo()
    {
        return _sdk.GetLoginInfo();
    }

    public object GetGoodsInfo()
    {
        return _sdk.GetGoodsInfo();
    }

    public object GetPayInfo()
    {
        return _sdk.GetPayInfo();
    }
    #endregion

    /// <summary>
    /// Passes no argument, so the SDK receives the default empty result string.
    /// </summary>
    public void StartPayVerifity()
    {
        _sdk.StartPayVerifity();
    }
}

public class SDKPaymentModuleBase
{
    public SDKPaymentModuleBase()
    {

    }
}
