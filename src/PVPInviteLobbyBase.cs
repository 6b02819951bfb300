/*
 * Base for the PVP invite lobby screens. SetModel stores the battle mode and the UI model, and
 * subclasses override the empty virtual hooks to supply a mode's networker, title, callbacks and
 * button handlers. CreateMatchingWaitingPopup is the one shared piece of work: it builds the
 * matching-wait popup and hands it whatever networker and all-users-left handler the subclass
 * supplies.
 */
using PVP;
using System;
using UIDataModel;
using UnityEngine;

public class PVPInviteLobbyBase : UIBaseModel
{
    protected Action<PlayerInfo> _onTeamnfo;
    protected Action<PlayerInfo, InviteState> _onUpdateInviteList;
    protected PVPInviteLobbyModel _UImodel;
    protected eBattleModeType _battleModeType;

    public void SetModel(eBattleModeType modeType, PVPInviteLobbyModel uimodel)
    {
        _battleModeType = modeType;
        _UImodel = uimodel;
    }
    public virtual void Setup(bool isRoomMaster, Action<PlayerInfo> onTeamnfo, Action<PlayerInfo, InviteState> updateInviteList)
    {
        
    }

    protected virtual void SetNetWorker(bool isRoomMaster)
    {

    }

    protected virtual void SetTitle()
    {

    }

    protected virtual void SetCallbackAction()
    {

    }

    public virtual void OnClickMatchStart()
    {
       
    }

    public virtual void OnClickSeasonRanking()
    {
        
    }


    public virtual void OnClickNowRanking()
    {

    }

    /// <summary>
    /// This returns null here, so a subclass that shows the waiting popup must override it to give
    /// the popup a networker.
    /// </summary>
    protected virtual PVPNetworkMatchBase GetNetWorker()
    {
        return null;
    }

    protected virtual void OnAllUserLeave()
    {
        
    }

    /// <summary>
    /// The popup is placed on popup layer 3 and is set up with GetNetWorker() and OnAllUserLeave,
    /// so both resolve to the subclass overrides.
    /// </summary>
    protected void CreateMatchingWaitingPopup(bool isJoinPlayer = false, int matchingRemainTime = 0)
    {
        GameObject popupInstance = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.ResName._resPVPMatchingWaitingPop);
        UIPopPvpMatchWaiting popPvpWait = popupInstance.GetComponent<UIPopPvpMatchWaiting>();
        popPvpWait.Setup(GetNetWorker(), OnAllUserLeave,isJoinPlayer, matchingRemainTime);
    }

    public virtual void CloseNetWork()
    {

    }
}
