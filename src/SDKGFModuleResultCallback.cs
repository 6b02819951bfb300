/*
 * Forwards SDK result strings to game code through one MonoBehaviour instance living on a
 * GameObject named by CB_OBJ. The Instance getter lazily runs InitCallback, which finds or creates
 * that object, attaches this component and keeps the object across scene loads. Callers assign the
 * delegate properties, and each public string-taking method invokes its matching delegate with the
 * same string.
 */
using UnityEngine;

public class SDKGFModuleResultCallback : MonoBehaviour
{
    /// <summary>
    /// InitCallback looks up the host object by this exact name, so an existing object with this
    /// name is reused rather than a second one being created.
    /// </summary>
    private static  readonly string CB_OBJ = "GFGameObject";

    public SDKGFModuleResultCallback()
    {

    }
    /// <summary>
    /// Set only inside InitCallback while holding _lock.
    /// </summary>
    private static SDKGFModuleResultCallback _instance = null;
    /// <summary>
    /// Serializes the null check and creation so two concurrent first calls cannot attach two
    /// components.
    /// </summary>
    private static object _lock = new object();

    /// <summary>
    /// Each delegate is null until a caller assigns it, and while null the matching method below
    /// does nothing.
    /// </summary>
    public SDKGF_OnLoginCallback LoginCallBack { get; set; }
    public SDKGF_OnLoginCancelCallback LoginCancelCallBack { get; set;}
    public SDKGF_OnLogoutCallback LogoutCallBack { get; set; }
    public SDKGF_OnFbshareCallback FbshareCallBack { get; set; }
    public SDKGF_OnMycardCallback MycardCallBack { get; set;}
    public SDKGF_OnRegistCdkeyCallback RegistCdkeyCallBack { get; set; }
    public SDKGF_OnGooglePaymentCallback GooglePaymentCallBack { get; set; }

    /// <summary>
    /// An existing object may lack this component, so the else branch adds one only when
    /// GetComponent returns null.
    /// </summary>
    public static void InitCallback()
    {
        lock (_lock)
        {
            if (_instance == null)
            {
                GameObject _GyObj;
                _GyObj = GameObject.Find(CB_OBJ);
                if (_GyObj == null)
                {
                    _GyObj = new GameObject(CB_OBJ);
                    _instance = _GyObj.AddComponent<SDKGFModuleResultCallback>();
                }
                else
                {
                    _instance = _GyObj.GetComponent<SDKGFModuleResultCallback>();
                    if (null == _instance)
                        _instance = _GyObj.AddComponent<SDKGFModuleResultCallback>();
                }
                // Runs in both branches, so a found object also survives scene changes.
                GameObject.DontDestroyOnLoad(_GyObj);
            }
        }
    }

    public static SDKGFModuleResultCallback Instance
    {
        get
        {
            // The check outside the lock is repeated inside InitCallback, so a race here still
            // yields one instance.
            if (_instance == null)
            {
                SDKGFModuleResultCallback.InitCallback();
            }
            return _instance;
        }
    }


    //登入完成
    public void LoginCallback(string parameterObj)
    {
        // For example, LoginCallback("abc") with no delegate assigned returns silently and the
        // string is lost.
        if (null != LoginCallBack)
        {
            LoginCallBack(parameterObj);
        }
    }

    //登入取消
    public void LoginCancelCallback(string parameterObj)
    {
        if (null != LoginCancelCallBack)
        {
            LoginCancelCallBack(parameterObj);
        }

    }


    //登出
    public void LogoutCallback(string parameterObj)
    {
        if (null != LogoutCallBack)
        {
            LogoutCallBack(parameterObj);
        }
    }

    //執行分享完成
    public void FbshareCallback(string parameterObj)
    {
        if (FbshareCallBack != null)
        {
            FbshareCallBack(parameterObj);
        }
    }

    //Mycard付款完成
    public void MycardCallback(string parameterObj)
    {
        if (null != MycardCallBack)
        {
            MycardCallBack(parameterObj);
        }
    }

    //輸入序號完成
    public void RegistCdkeyCallback(string parameterObj)
    {
        if (null != RegistCdkeyCallBack)
        {
            RegistCdkeyCallBack(parameterObj);
        }
    }
    //Google付款完成
    public void GooglePaymentCallback(string parameterObj)
    {
        if (null != GooglePaymentCallBack)
        {
            GooglePaymentCallBack(parameterObj);
        }
    }
}
