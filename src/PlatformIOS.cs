/*
 * iOS platform rules that report iOS and MARKET_IOS. Login-screen buttons are toggled by SDK type
 * from SDKManager, and coupons by the coupon status from PublisherManager. Guest login, ID change
 * and ID connecting are always hidden. Logout follows the same SDK rules as Android. Coupons use
 * the iOS_Only status instead of AOS_Only.
 */
using UnityEngine;

public class PlatformIOS : PlatformInfoBase
{
    public override ePlatformType GetPlatform()
    {
        return ePlatformType.iOS;
    }

    public override eMarketType GetMarketType()
    {
        return eMarketType.MARKET_IOS;
    }

    public override void SetBtnGuestLogin(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, false); 
    }

    /// <summary>
    /// The SDK cases contain no code, so ID change is hidden for every SDK type.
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

    public override void SetBtnILogout(GameObject obj)
    {
        // NONE and GF_SDK show logout. WELLATRA shows it only when ApiAvailable(0) is true. Any
        // other SDK type hides it.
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

    public override void SetBtnCoupon(GameObject obj)
    {
        eCouponStatus couponStatus = Singleton<PublisherManager>._Instance.GetCouponStatus();
        // Coupons show for All_On or iOS_Only, so an AOS_Only status hides them on iOS.
        BLUtils.SetGameObjectActive(obj, (couponStatus == eCouponStatus.All_On || couponStatus == eCouponStatus.iOS_Only));
    }

    public override void SetBtnIdConnecting(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, false);
    }

    public override void SetBtnIdSecession(GameObject obj)
    {
        // Only NONE shows secession. WELLATRA and every other type, GF_SDK included, hide it.
        switch (Singleton<SDKManager>._Instance.GetSDKType())
        {
            case eSDKTYPE.NONE:
                BLUtils.SetGameObjectActive(obj, true);
                break;
            case eSDKTYPE.WELLATRA:
                BLUtils.SetGameObjectActive(obj, false);
                break;
            default:
                BLUtils.SetGameObjectActive(obj, false);
                break;
        }
    }
}
