/*
 * Default platform behaviour: the platform is Android and the market is MARKET_AOS. Every SetBtn
 * method does nothing, so a button keeps its current state unless a subclass overrides the method.
 */
using UnityEngine;

//Platform
public class PlatformInfoBase
{
    public virtual ePlatformType GetPlatform()
    {
        return ePlatformType.Android;
    }

    public virtual eMarketType GetMarketType()
    {
        return eMarketType.MARKET_AOS;
    }

    /// <summary>
    /// These empty bodies mean a subclass that skips an override leaves that button untouched
    /// rather than hidden.
    /// </summary>
    public virtual void SetBtnGuestLogin(GameObject obj) { }
    public virtual void SetBtnIdChange(GameObject obj) { }
    public virtual void SetBtnIdConnecting(GameObject obj) { }
    public virtual void SetBtnIdSecession(GameObject obj) { }

    public virtual void SetBtnILogout(GameObject obj) { }

    public virtual void SetBtnCoupon(GameObject obj) { }
}
