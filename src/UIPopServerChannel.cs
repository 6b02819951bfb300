/*
 * Server-selection popup. Setup builds the channel grid from the manager's channel list,
 * highlights the last-played channel or the first server, and registers the back key. Each grid
 * row registers itself in _gridChannelList, and clicking a row calls OnClickChannel. That stores
 * the choice in GameServerChannelManager._SelectChannel, moves the highlight, then either enters
 * the server (SetupServerAddress, then close) or shows a maintenance or full-server dialogue. All
 * selection state lives in the manager singleton, and this popup only reads and writes it. OnExit
 * runs the caller's callback, removes the back key and destroys the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPopServerChannel : UIButtonController
{
    public UIScrollView _scrollView;
    public UIBaseGrid _baseGrid;

    public UIChannelTab[] _tabList;
    [HideInInspector]
    public List<UIChannelObject> _gridChannelList = new List<UIChannelObject>();
    private Action _onExit;

    public void Setup(Action onExit)
    {
        _onExit = onExit;

        Singleton<SDKManager>._Instance.SetGameEvent(1020);

        CreateGrid(Singleton<GameServerChannelManager>._Instance._channeles);
        // The grid is filled before the selection is applied, so rows that have already registered
        // through UIChannelObject.SetData get their highlight.
        SetupSelectedChannel(GetLastPlayChannel());

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnExit);
    }

    void SetupSelectedChannel(GameServerChannel selected)
    {
        // A null selection falls back to the manager's first server. The last-play record is
        // updated with whichever channel ends up selected.
        Singleton<GameServerChannelManager>._Instance._SelectChannel = selected != null ? selected 
                                                                : Singleton<GameServerChannelManager>._Instance.GetFirstServer();

        Singleton<GameServerChannelManager>._Instance.UpdateLastPlayChannel();

        // Rows are matched by server_no, so each row whose number equals the selected one shows
        // its box and all others hide it.
        _gridChannelList.ForEach((obj) => { obj.SetSelectBox(obj._Channel.server_no ==
                                                             Singleton<GameServerChannelManager>._Instance._SelectChannel.server_no); });
    }

    void CreateGrid(List<GameServerChannel> channelList)
    {
        SetChannelTab();

        System.Collections.ArrayList dataList = new System.Collections.ArrayList();
        foreach (GameServerChannel channel in channelList)
        {
            // Status-3 channels reach the grid only when the channel's own _isAdmin flag is set.
            if (channel.server_status == 3 && !channel._isAdmin)
                continue;

            dataList.Add(channel);
        }

        _baseGrid.SetData(dataList);
    }

    void SetChannelTab()
    {
        for (int i = 0; i < _tabList.Length; ++i)
        {
            _tabList[i].Setup();
        }
        // Every tab is hidden by its Setup, then only the first is shown again, so _tabList needs
        // at least one entry.
        _tabList[0].gameObject.SetActive(true);
    }

    /// <summary>
    /// Maintenance is checked before fullness. During maintenance only a manager-level admin
    /// enters, and the full check is skipped. Otherwise a full server blocks entry, and any other
    /// case enters and closes the popup.
    /// </summary>
    void CheckEnterServer()
    {
        if (IsMaintainance())
        {
            if (CanEnterServerUser())
            {
                SetupGameServer();
                OnExit();
            }
            else
            {
                ShowDialogueMaintainance();
            }
        }
        else if (IsUserFull())
        {
            ShowDialogueUserOver();
        }
        else
        {
            SetupGameServer();
            OnExit();
        }
    }

    public void OnClickChannel(GameServerChannel target)
    {
        SetupSelectedChannel(target);
        
        CheckEnterServer();
    }

    public void BtnClose()
    {
        OnExit();
    }

    void OnExit()
    {
        if ( _onExit != null)
        {
            _onExit();
        }
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnExit);
        // The caller's callback runs before the back key is removed and the object is destroyed.
        DestroyImmediate(gameObject);
    }

    void ShowDialogueMaintainance()
    {
        BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, Singleton<GameServerChannelManager>._Instance._SelectChannel._maintainanceMsg.msg, DataString.GetUIString("Dialogue_Button_View"),
                                                                         DataString.GetUIString("Dialogue_Button_Close"), (onYes) =>
                                                                         {
                                                                             // Either button resets the selection, and since null
                                                                             // is passed, this selects the manager's first
                                                                             // server. Only the "view" answer opens the
                                                                             // maintenance message's link.
                                                                             if (onYes)
                                                                             {
                                                                                 Application.OpenURL(Singleton<GameServerChannelManager>._Instance._SelectChannel._maintainanceMsg.link);
                                                                             }
                                                                             SetupSelectedChannel(null);
                                                                         });
    }

    void ShowDialogueUserOver()
    {
        BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Login_Server_Access_Error"), DataString.GetUIString("common_pop_button_ok_button"), null);        
    }
    
    GameServerChannel GetLastPlayChannel()
    {
        return Singleton<GameServerChannelManager>._Instance._channeles.Find((GameServerChannel obj) => { return obj._isLastPlay; });
    }

    bool CanEnterServerUser()
    {
        // Admin rights here come from the manager, while IsUserFull uses the channel's own
        // _isAdmin flag.
        return Singleton<GameServerChannelManager>._Instance.IsAdmin();
    }

    bool IsMaintainance()
    {
        return Singleton<GameServerChannelManager>._Instance._SelectChannel.server_status == 2;
    }

    bool IsUserFull()
    {
        // A busy_rate of 2 counts as full, unless the selected channel is marked _isAdmin.
        return Singleton<GameServerChannelManager>._Instance._SelectChannel.busy_rate == 2
               && !Singleton<GameServerChannelManager>._Instance._SelectChannel._isAdmin;
    }

    void SetupGameServer()
    {
        // With no selection, a dialogue is shown and the server address is left as it was.
        // CheckEnterServer still closes the popup afterwards.
        if (Singleton<GameServerChannelManager>._Instance._SelectChannel == null)
        {
            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Dialogue_Not_Selected_Server"));
            return;
        }
        Singleton<GameServerChannelManager>._Instance.SetupServerAddress();
    }
}
