/*
 * Android platform rules for the market type and for login-screen buttons. Each SetBtn method only
 * switches the given GameObject on or off through BLUtils. The choice depends on the SDK type
 * reported by SDKManager and, for coupons, on the coupon status from PublisherManager.
 */
using UnityEngine;

public class PlatformAndroid : PlatformInfoBase
{
    public override ePlatformType GetPlatform()
    {
        return ePlatformType.Android;
    }

    /// <summary>
    /// Every listed SDK type sets MARKET_AOS, and an unlisted type keeps the initial MARKET_AOS, so
    /// the result is always the same.
    /// </summary>
    public override eMarketType GetMarketType()
    {
        eMarketType eMarketType = eMarketType.MARKET_AOS;

        switch (Singleton<SDKManager>._Instance.GetSDKType())
        {
            case eSDKTYPE.NONE:
            {
                eMarketType = eMarketType.MARKET_AOS;
            }
            break;
            case eSDKTYPE.WELLATRA:
            {
                eMarketType = eMarketType.MARKET_AOS;
            }
            break;
            case eSDKTYPE.GF_SDK:
            {
                eMarketType = eMarketType.MARKET_AOS;
            }
            break;
        }

        return eMarketType;
    }


    /// <summary>
    /// Guest login is hidden for every SDK on Android.
    /// </summary>
    public override void SetBtnGuestLogin(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, false);
    }

    /// <summary>
    /// The SDK cases contain no code, so the button is hidden whatever the SDK type.
    /// </summary>
    public override void SetBtnIdChange(GameObject obj)
    {
        switch (Singleton<SDKManager>._Instance.GetSDKType())
        {
            case eSDKTYPE.NONE:
            {
                
            }
            break;
            case eSDKTYPE.WELLATRA:
            {
                
            }
            break;
            case eSDKTYPE.GF_SDK:
            {
                
            }
            break;
        }

        BLUtils.SetGameObjectActive(obj, false);
    }

    /// <summary>
    /// With WELLATRA, logout is shown only if that SDK reports API 0 as available. Unknown SDK types
    /// hide it.
    /// </summary>
    public override void SetBtnILogout(GameObject obj)
    {
        switch (Singleton<SDKManager>._Instance.GetSDKType())
        {
            case eSDKTYPE.NONE:
            case eSDKTYPE.GF_SDK:
            {
                BLUtils.SetGameObjectActive(obj, true);
            }
            break;
            case eSDKTYPE.WELLATRA:
            {
                BLUtils.SetGameObjectActive(obj, Singleton<SDKManager>._Instance.ApiAvailable(0));
            }
            break;  
            default:
            {
                BLUtils.SetGameObjectActive(obj, false);
            }
            break;
        }
    }

    /// <summary>
    /// Coupons show for All_On or AOS_Only. iOS_Only and any other status hide the button.
    /// </summary>
    public override void SetBtnCoupon(GameObject obj)
    {
        eCouponStatus couponStatus = Singleton<PublisherManager>._Instance.GetCouponStatus();
        BLUtils.SetGameObjectActive(obj, (couponStatus == eCouponStatus.All_On || couponStatus == eCouponStatus.AOS_Only));
    }

    /// <summary>
    /// ID connecting is always hidden.
    /// </summary>
    public override void SetBtnIdConnecting(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, false);
    }

    /// <summary>
    /// Account secession is shown only without an SDK (NONE). Every SDK type, listed or not, hides
    /// it.
    /// </summary>
    public override void SetBtnIdSecession(GameObject obj)
    {
        switch (Singleton<SDKManager>._Instance.GetSDKType())
        {
            case eSDKTYPE.NONE:
            {
                BLUtils.SetGameObjectActive(obj, true);
            }
            break;
            case eSDKTYPE.WELLATRA:
            case eSDKTYPE.GF_SDK:
            default:
            {
                BLUtils.SetGameObjectActive(obj, false);
            }
            break;
        }
    }
}
