/*
 * Runs client-side quick matching for this PvP mode on top of PVPNetworkMatchBase.
 * SetBaseCallbacks adds a join handler and a rematch action. A successful join swaps the entering
 * popup for the waiting popup, then sends either a tutorial match request or a quick match
 * request, depending on the battle manager's tutorial flag. Each route back to the lobby here ends
 * in CloseNet, whether it comes from the waiting popup closing or from all users leaving.
 */
using System;
using PVP;
using UnityEngine;
using ZeroFormatter;

public class PVPNetworkDeath : PVPNetworkMatchBase
{
    GameObject _quickMatchingPopup;

    public override void SetBaseCallbacks()
    {
        // Base callbacks are registered before this class adds its join handler and stores its
        // rematch action.
        base.SetBaseCallbacks();
        OnJoin();
        ActionOnRematching();
    }

    void ActionOnRematching()
    {
        // The ready screen invokes this delegate when the server restarts matching, passing the
        // remaining seconds. The waiting popup then opens with isJoinPlayer true, so its timer
        // starts at once instead of waiting for a start message.
        _OnReMatching = (time) =>
        {
            UIPopup.Instance.DestoryPopChilds();
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("BHM_UI_Ready_User_Out"));
            CreateMatchingWaitingPopup(true, time);
        };
    }

    protected virtual void CQ_QuickMatching()
    {
        // The tutorial request has no equivalent of the quick match request's second argument,
        // which is always sent as 0 here.
        if (IsTutorialDeath() == true)
        {
            SingletonMono<NetWorker>.Instance.CQ_TutorialMatch((ushort)UIBattleInfoPvp._PvPModeIndex, (uint)UIBattleInfoPvp._mapIndex);
        }
        else
        {
            SingletonMono<NetWorker>.Instance.CQ_QuickMatching((ushort)UIBattleInfoPvp._PvPModeIndex, 0, (uint)UIBattleInfoPvp._mapIndex);
        }
    }

    void OnJoin()
    {
        // A non-zero join result closes the network; the entering popup is closed before the
        // waiting popup, so the two never show together.
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnJoin, (o) =>
        {
            int room = Convert.ToInt32(o);
            ClearQuickMatchingPopup();
            if (room != 0)
            {
                OnMoveMatchMainLobby();
                return;
            }
            UIPopup.Instance.DestoryPopChilds();
            CreateMatchingWaitingPopup();
            CQ_QuickMatching();
        });
    }

    bool IsTutorialDeath()
    {
        return SingletonScene<BattleManager>.Instance.IsTutorialDeath();
    }

    /// <summary>
    /// Holds the Android back key for the whole matching flow; the waiting and ready screens
    /// release it on their error and leave paths.
    /// </summary>
    public void CreateQuickMatchingPop(eBattleModeType battleMode)
    {
        SingletonMono<AndroidBackKeyManager>.Instance._HoldBackKey = true;

        ClearQuickMatchingPopup();
        _quickMatchingPopup = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPVPEnterMatchingPop);
        UIPopupControl control = _quickMatchingPopup.GetComponent<UIPopupControl>();

        // The battle mode's numeric value indexes the content title table, and that title replaces
        // the <>value<> placeholder in the loading message.
        string battleModeString = DataString._BaseString.GetString(eStringTableName.String_Content_Title, (int)battleMode);
        control.SetPoweredMsgPop(DataString.GetUIString("freematch_invite_loading", new string[] { "<>value<>", battleModeString }));
    }

    void CreateMatchingWaitingPopup(bool isJoinPlayer = false, int matchingRemainTime = 0)
    {
        GameObject obj = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_3), ConstValues.ResName._resPVPMatchingWaitingPop);
        UIPopPvpMatchWaiting script = obj.GetComponent<UIPopPvpMatchWaiting>();
        script.Setup(this, OnAllUserLeave, isJoinPlayer, matchingRemainTime);
    }

    void OnAllUserLeave()
    {
        OnMoveMatchMainLobby();
    }

    void ClearQuickMatchingPopup()
    {
        // Called both before a new entering popup is created and when the join result arrives; the
        // field is not reset afterwards.
        GameObject.DestroyImmediate(_quickMatchingPopup);
    }

    public override void OnCloseWaitingPopup()
    {
        OnMoveMatchMainLobby();
    }

    /// <summary>
    /// Leaving to the lobby here only closes the network connection; the popups that call this
    /// destroy their own UI themselves.
    /// </summary>
    public override void OnMoveMatchMainLobby()
    {
        CloseNet();
    }
}
