/*
 * Singleton facade that forwards game calls to the objects returned by PlatformGame.game() and
 * PlatformGame.config(). Operations that expect an answer (host, login, logout, goods, payment,
 * exit) first store the caller's delegate in a field and then trigger the platform. The platform
 * later calls the matching Callback*Result method, which hands the JSON string to the stored
 * delegate or drops it if none is set. Each operation has a single delegate slot, so a second
 * request made before the answer arrives replaces the first delegate. Getters read the config
 * object on every call and cache nothing.
 */
using UnityEngine;
using System;
using WellaTra;

public class WELLATRA
{
    /// <summary>
    /// Numeric codes are grouped in hundreds by prefix, for example PAY_ 100-102 and LOGIN_
    /// 300-302; this class does not read any of them.
    /// </summary>
    public const int PAY_SUC = 100;
    public const int PAY_FAIL = 101;
    public const int PAY_CANCEL = 102;
    public const int LOGOUT_SUC = 200;
    public const int LOGOUT_CANCEL = 201;
    public const int LOGOUT_FAIL = 202;
    public const int LOGIN_SUC = 300;
    public const int LOGIN_FAIL = 301;
    public const int LOGIN_CANCEL = 302;
    public const int INIT_SUC = 400;
    public const int INIT_FAIL = 401;
    public const int SWITCH_USER_SUC = 600;
    public const int SWITCH_USER_FAIL = 601;
    public const int PAY_HISTORY_SUC = 700;
    public const int PAY_HISTORY_FAIL = 701;
    public const int GOODS_SUC = 800;
    public const int GOODS_FAIL = 801;
    public const int HOST_SUC = 1101;
    public const int HOST_FAIL = 1102;
    public const int LOGOUT = 0;
    public const int USER_CENTER = 2;
    public const int SWITCH_USER = 3;
    public const int SERVICE_CENTER = 5;
    /// <summary>
    /// MODE_ values line up with the mode() numbers that GetDebugMode returns.
    /// </summary>
    public const int MODE_RELEASE = 0;
    public const int MODE_DEBUG = 1;
    public const int MODE_PRERELEAS = 2;
    /// <summary>
    /// Created by the Instance getter on first read and kept from then on.
    /// </summary>
    private static WELLATRA _instance;
    /// <summary>
    /// Each delegate slot is set by its request method and read by the matching Callback*Result
    /// method.
    /// </summary>
    CYCallbackDelegate logDelegate;
    CYCallbackDelegate goodsDelegate;
    CYCallbackDelegate loginDelegate;
    CYCallbackDelegate logoutDelegate;
    CYCallbackDelegate hostDelegate;
    CYCallbackDelegate paymentDelegate;
    CYCallbackDelegate exitDelegate;

    /// <summary>
    /// Private, so Instance is the only way to obtain the object.
    /// </summary>
    private WELLATRA() { }
    public static WELLATRA Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WELLATRA();
            }
            return _instance;
        }
    }

    public bool ApiAvailable(int type)
    {
        return PlatformGame.game().apiAvailable(type);
    }

    public void ShowToast(string message)
    {
        PlatformGame.game().showToast(message);
    }

    [Obsolete("This function is obsolete,Use [PlatformGame.game().initSDK()]", true)]
    public void Init(CYCallbackDelegate d)
    {

    }

    /// <summary>
    /// writeLog does nothing until a delegate is set here; passing null turns it off again.
    /// </summary>
    public void setLogDelegate(CYCallbackDelegate d)
    {
        this.logDelegate = d;
    }

    public void writeLog(string text)
    {
        if (this.logDelegate != null)
        {
            this.logDelegate(text);
        }
    }

    /// <summary>
    /// The delegate is stored before getHost() runs, so a reply delivered during that call already
    /// finds it.
    /// </summary>
    public void GetHost(CYCallbackDelegate d)
    {
        this.hostDelegate = d;
        PlatformGame.game().getHost();
    }

    /// <summary>
    /// Called with the platform's host reply; with no delegate stored, the JSON is dropped.
    /// </summary>
    public void CallbackHostResult(string jsonParam)
    {
        if (this.hostDelegate != null)
        {
            this.hostDelegate(jsonParam);
        }
    }

    public void Login(CYCallbackDelegate d)
    {
        this.loginDelegate = d;
        PlatformGame.game().login();

    }

    public void CallbackLoginResult(string jsonParam)
    {
        if (this.loginDelegate != null)
        {
            this.loginDelegate(jsonParam);
        }
    }

    /// <summary>
    /// Sets the logout slot without starting a logout, so platform-initiated logouts can reach the
    /// game; Logout later overwrites the same slot.
    /// </summary>
    public void setLogoutCallBackDelegate(CYCallbackDelegate d)
    {
        this.logoutDelegate = d;
    }

    public void Logout(CYCallbackDelegate d)
    {
        this.logoutDelegate = d;
        PlatformGame.game().logout();
    }

    public void CallbackLogoutResult(string jsonParam)
    {
        if (this.logoutDelegate != null)
        {
            this.logoutDelegate(jsonParam);
        }
    }

    public void SwitchUser()
    {
        PlatformGame.game().switchUser();

    }

    public void UserCenter()
    {
        PlatformGame.game().userCenter();

    }

    public void ServiceCenter()
    {
        PlatformGame.game().serviceCenter();

    }

    /// <summary>
    /// accessToken defaults to an empty string; flag is passed straight through as the platform's
    /// success argument.
    /// </summary>
    public void TokenVerify(bool flag, string gameUid, string channelOid, string accessToken = "")
    {
        PlatformGame.game().tokenVerify(flag, gameUid, channelOid, accessToken);
    }

    /// <summary>
    /// Reports server entry to the platform through enterServer.
    /// </summary>
    public void LoginSuccess(int serverId, string serverName)
    {
        PlatformGame.game().enterServer(serverId, serverName);
    }

    public void GameStarted(string roleId, string roleName, int roleLevel, string partyName, int balance, int vipLevel, long roleCreateTime)
    {
        PlatformGame.game().gameStarted(roleId, roleName, roleLevel, partyName, balance, vipLevel, roleCreateTime);
    }

    public void RoleCreate(string roleId, string roleName, int roleLevel, long roleCreateTime)
    {
        PlatformGame.game().roleCreate(roleId, roleName, roleLevel, roleCreateTime);
    }

    /// <summary>
    /// Only roleLevel is forwarded; roleId and roleName are accepted but not passed on.
    /// </summary>
    public void RoleUpgrade(string roleId, string roleName, int roleLevel)
    {
        PlatformGame.game().roleUpgrade(roleLevel);
    }

    public void GetGoodsList(CYCallbackDelegate d)
    {
        this.goodsDelegate = d;
        PlatformGame.game().goodsData();
    }

    public void CallbackGoodsDataResult(string jsonParam)
    {
        if (this.goodsDelegate != null)
        {
            this.goodsDelegate(jsonParam);
        }
    }

    /// <summary>
    /// Stores the delegate first, then builds a Goods object and goes through pay(Goods, ...).
    /// goodsNumber must parse as an Int32: "5" gives 5, but "five" makes Int32.Parse throw
    /// FormatException before anything reaches the platform. When that happens the delegate is
    /// already stored.
    /// </summary>
    [Obsolete("This function is obsolete") ]
    public void Pay(string goodsName, string goodsNumber, string goodsId, string goodsRegisterId, double price,string pushInfo, int balance, int vipLevel, CYCallbackDelegate d)
    {
        this.paymentDelegate = d;
        Goods goods = new Goods(goodsName, Int32.Parse(goodsNumber), goodsId, goodsRegisterId, price);
        goods.setPushInfo(pushInfo);
        this.pay(goods, balance, vipLevel);
    }

    /// <summary>
    /// Neither pay overload sets paymentDelegate, so CallbackPayResult reaches whatever delegate
    /// the last Pay call stored, if any.
    /// </summary>
    public void pay(string goodsId, string pushInfo, int balance, int vipLevel)
    {
        PlatformGame.game().pay(goodsId, pushInfo, balance, vipLevel);
    }

    public void pay(Goods goods, int balance, int vipLevel)
    {
        PlatformGame.game().pay(goods, balance, vipLevel);
    }

    public void CallbackPayResult(string jsonParam)
    {
        if (this.paymentDelegate != null)
        {
            this.paymentDelegate(jsonParam);
        }
    }

    public void Exit(CYCallbackDelegate d)
    {
        this.exitDelegate = d;
        PlatformGame.game().exit();
    }

    /// <summary>
    /// Ends the game through killGame directly. Exit, by contrast, stores a delegate for
    /// CallbackExitResult.
    /// </summary>
    public void DoExit()
    {
        PlatformGame.game().killGame();
    }

    public void CallbackExitResult(string jsonParam)
    {
        if (this.exitDelegate != null)
        {
            this.exitDelegate(jsonParam);
        }
    }

    public void PayHistoryActivity()
    {
        PlatformGame.game().payHistoryView();
    }

    public void ReplacementOrder()
    {
        PlatformGame.game().replaceOrder();
    }

    /// <summary>
    /// Returns the same value as GetDebugMode.
    /// </summary>
    [Obsolete("This function is obsolete") ]
    public int DebugMode()
    {
        return PlatformGame.config().mode();
    }

    public void GameEvent(string eventId)
    {
        PlatformGame.game().gameEvent(eventId);
    }

    public string GetAppName()
    {
        return PlatformGame.config().appName();
    }

    public string GetAppVersionName()
    {
        return PlatformGame.config().appVersionName();
    }

    public int GetAppVersionCode()
    {
        return PlatformGame.config().appVersionCode();
    }

    public string GetSdkVersionName()
    {
        return PlatformGame.config().sdkVersionName();
    }

    public int GetSdkVersionCode()
    {
        return PlatformGame.config().sdkVersionCode();
    }

    public string GetNetworkType()
    {
        return PlatformGame.config().networkType();
    }

    public string GetIp()
    {
        return PlatformGame.config().ip();
    }

    public string GetDeviceId()
    {
        return PlatformGame.config().deviceId();
    }

    public int GetDebugMode()
    {
        return PlatformGame.config().mode();
    }

    public bool IsLandscape()
    {
        return PlatformGame.config().isLandscape();
    }

    public string GetChannelId()
    {
        return PlatformGame.config().channelId();
    }

    public string GetAppKey()
    {
        return PlatformGame.config().appKey();
    }

    public string GetAppSecret()
    {
        return PlatformGame.config().appSecret();
    }

    public string GetCmbiAppId()
    {
        return PlatformGame.config().cmbiChannelId();
    }

    /// <summary>
    /// Obsolete with error set to true, so callers do not compile.
    /// </summary>
    [Obsolete("This function is obsolete" , true)]
    public string GetCmbiAppKey()
    {
       return string.Empty;
    }
}
