/*
 * Invite popup that closes itself when its countdown ends.
 */
using UnityEngine;

public class UIPVPInvitePop : UIPopupControl
{
    public DiscountTimerNormal _discounter;
    public override void SetMsgPopYesNo(string contextKey, string btnYesKey, string btnNoKey, System.Action<bool> onCllBack, bool selfDestory)
    {
        base.SetMsgPopYesNo(contextKey, btnYesKey, btnNoKey, onCllBack, selfDestory);
        // The timer is set up with 60; when it finishes, the popup is destroyed at once, even if
        // it was never answered.
        _discounter.Setup(60);
        _discounter.StartTimer(() =>
        {
            DestroyImmediate(this.gameObject);
        }) ;
    }

}
