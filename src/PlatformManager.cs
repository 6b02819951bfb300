/*
 * Singleton that picks a platform object from Unity's runtime platform and forwards platform
 * queries and login-screen button setup to it. CreatePlatform must run first, because every other
 * instance method goes straight through _currentPlatForm.
 */
using UnityEngine;

public class PlatformManager : Singleton<PlatformManager>
{
    /// <summary>
    /// This array is read by index together with _PlatformList: entry i of one pairs with entry i
    /// of the other, so MARKET_MYCARD maps to Android.
    /// </summary>
    public static eMarketType[] _MarketList = 
    {
        eMarketType.MARKET_AOS,
        eMarketType.MARKET_IOS,
        eMarketType.MARKET_MYCARD
    };

    public static ePlatformType[] _PlatformList =
    {
        ePlatformType.Android,
        ePlatformType.iOS,
        ePlatformType.Android
    };

    private PlatformInfoBase _currentPlatForm;

    public PlatformManager()
    {
    }

    public void CreatePlatform()
    {
        // Any other runtime platform leaves _currentPlatForm as it was, which is null on a first
        // call, so the forwarding methods below would dereference null.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                _currentPlatForm = new PlatformAndroid();
                break;
            case RuntimePlatform.IPhonePlayer:
                _currentPlatForm = new PlatformIOS();
                break;
            // Both editor hosts share one editor implementation.
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsEditor:
                _currentPlatForm = new PlatformEditor();
                break;
        }
    }

    public ePlatformType GetPlatform()
    {
        return _currentPlatForm.GetPlatform();
    }

    public eMarketType GetMarketType()
    {
        return _currentPlatForm.GetMarketType();
    }

    public void SetBtnGuestLogin(GameObject obj)
    {
        _currentPlatForm.SetBtnGuestLogin(obj);
    }

    public void SetBtnIdChange(GameObject obj)
    {
        _currentPlatForm.SetBtnIdChange(obj);
    }

    public void SetBtnIdConnecting(GameObject obj)
    {
        _currentPlatForm.SetBtnIdConnecting(obj);
    }

    public void SetBtnIdSecession(GameObject obj)
    {
        _currentPlatForm.SetBtnIdSecession(obj);
    }

    public void SetBtnILogout(GameObject obj)
    {
        _currentPlatForm.SetBtnILogout(obj);
    }

    public void SetBtnCoupon(GameObject obj)
    {
        _currentPlatForm.SetBtnCoupon(obj);
    }
}
