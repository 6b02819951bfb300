/*
 * Editor platform rules that report Android and the AOS market. They set button visibility without
 * asking SDKManager. Logout and secession are shown, while guest login, ID change and ID
 * connecting are hidden. Coupons follow the same status rule as Android.
 */
using UnityEngine;

public class PlatformEditor : PlatformInfoBase
{
    public override ePlatformType GetPlatform()
    {
        return ePlatformType.Android;
    }

    public override eMarketType GetMarketType()
    {
        return eMarketType.MARKET_AOS;
    }


    public override void SetBtnGuestLogin(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, false);
    }

    public override void SetBtnIdChange(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, false);
    }

    public override void SetBtnILogout(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, true);
    }

    /// <summary>
    /// The same check as PlatformAndroid: visible only for All_On or AOS_Only.
    /// </summary>
    public override void SetBtnCoupon(GameObject obj)
    {
        eCouponStatus couponStatus = Singleton<PublisherManager>._Instance.GetCouponStatus();
        BLUtils.SetGameObjectActive(obj, (couponStatus == eCouponStatus.All_On || couponStatus == eCouponStatus.AOS_Only));
    }

    public override void SetBtnIdConnecting(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, false);
    }

    public override void SetBtnIdSecession(GameObject obj)
    {
        BLUtils.SetGameObjectActive(obj, true);
    }
}
