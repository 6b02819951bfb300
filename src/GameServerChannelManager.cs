/*
 * Builds the list of game server channels from a server reply and tracks which one the player
 * selected. Each setup path loads the reply text into the shared QueryForm.Parser before reading
 * servers, characters, account or consolidation data from it. Guest and consolidation paths hand
 * values to PublisherManager for saving, and PublisherManager in turn reads IDs back through this
 * class. The selected channel supplies the game, chat and PVP server addresses and per-player
 * settings such as nickname and push alarm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameServerChannelManager : Singleton<GameServerChannelManager>
{
    /// <summary>
    /// Replaced with a new list each time channel data is parsed; several getters index element 0
    /// and so need at least one channel.
    /// </summary>
    public List<GameServerChannel> _channeles;
    private GameServerChannel _selectChannel;

    /// <summary>
    /// Setting a channel flags it as last played but leaves other channels' flags alone;
    /// UpdateLastPlayChannel brings them into line. Assigning null throws here, which is why Clear
    /// writes the backing field directly.
    /// </summary>
    public GameServerChannel _SelectChannel
    {
        get
        {
            return _selectChannel;
        }
        set
        {
            _selectChannel = value;

            _selectChannel._isLastPlay = true;
        }
    }

    public void SetupChanneles(string result)
    {
        MakeChannelesData(result);
    }

    private void MakeChannelesData(string result)
    {
        MakeChannelData(result);

        SetAccountInfo();
    }

    private void MakeGuestChannelesData(string result)
    {
        MakeChannelData(result);

        SetGuestAccountInfo();
    }

    /// <summary>
    /// Every server entry becomes one channel, and all channels share the same maintenance message.
    /// A server with no matching character gets null from List.Find, and that null is passed to
    /// SetupCharacterInfo.
    /// </summary>
    private void MakeChannelData(string result)
    {
        // Loads the reply into the shared parser; the Get calls below read from that parsed state.
        QueryForm.Parser.SetupData(result);

        var serverList = QueryForm.Parser.GetServerList();
        _channeles = new List<GameServerChannel>();

        var charInfos = QueryForm.Parser.GetCharacterInfo();
        var maintanceMsg = QueryForm.Parser.GetServerDownMessage();

        serverList.ForEach(obj =>
        {
            var channel = new GameServerChannel();
            channel.SetupGameServerChannel(obj);
            channel.SetMaintainanceMsg(maintanceMsg);
            channel.SetupCharacterInfo(charInfos.Find(finder => finder.server_idx == obj.server_idx));

            _channeles.Add(channel);
        });
    }

    private void SetAccountInfo()
    {
        var account = QueryForm.Parser.GetAccountInfo();
        _channeles.ForEach((o) =>
        {
            o.SetupAccountInfo(account);
        });
    }

    /// <summary>
    /// Saving must follow the channel setup: SaveGuestID reads the guest ID through GetGuestID,
    /// which falls back to the first channel's guest ID when nothing is stored yet.
    /// </summary>
    private void SetGuestAccountInfo()
    {
        var account = QueryForm.Parser.GetAccountGuestInfo();

        _channeles.ForEach((o) =>
        {
            o.SetupAccountGuestInfo(account);
        });

        Singleton<PublisherManager>._Instance.SaveAccountGuestInfo();
    }

    public void SetupGuestChanneles(string result)
    {
        MakeGuestChannelesData(result);
    }

    public void SetupCheckConsolidation(string result)
    {
        MakeCheckConsolidationData(result);
    }

    /// <summary>
    /// Uses a temporary channel only to unpack the consolidation info, then saves its level; the
    /// channel list is left unchanged.
    /// </summary>
    private void MakeCheckConsolidationData(string result)
    {
        QueryForm.Parser.SetupData(result);
        var account = QueryForm.Parser.GetCheckConsolidationInfo();

        var channel = new GameServerChannel();

        channel.SetupCkeckConsolidationInfo(account);

        Singleton<PublisherManager>._Instance.SaveConsolidationInfo(channel._level);
    }

    public void SetupGuestConsolidation(string result)
    {
        MakeGuestConsolidationData(result);
    }

    /// <summary>
    /// Unpacks the reply into a temporary channel and saves its publisher and guest IDs for the
    /// consolidation getters to load later.
    /// </summary>
    private void MakeGuestConsolidationData(string result)
    {
        QueryForm.Parser.SetupData(result);
        var account = QueryForm.Parser.GetAccountConsolidationInfo();

        var channel = new GameServerChannel();

        channel.SetupAccountConsolidationInfo(account);
        Singleton<PublisherManager>._Instance.SaveConsolidationPublisherIDInfo(channel._publisher_id);
        Singleton<PublisherManager>._Instance.SaveConsolidationGuestIDInfo(channel._guest_id);
    }

    public void SetupServerAddress()
    {
        SetGameServerAddress();
        SetChatServerAddress();
    }

    private void SetGameServerAddress()
    {
        // Needs a selected channel. Example: server_ip "host" and server_port 9000 give
        // "host:9000".
        Network.ServerControl._RealServer._Address =
            string.Format("{0}:{1}", Singleton<GameServerChannelManager>._Instance._SelectChannel.server_ip, Singleton<GameServerChannelManager>._Instance._SelectChannel.server_port);
    }

    private void SetChatServerAddress()
    {
        // Same format with a socket.io path appended, e.g. "host:3000/socket.io/".
        Network.ServerControl._ChatWSocketServer._Address =
            string.Format("{0}:{1}/socket.io/", Singleton<GameServerChannelManager>._Instance._SelectChannel.chat_ip, Singleton<GameServerChannelManager>._Instance._SelectChannel.chat_port);
    }

    public string GetChatServerAddress()
    {
        return Network.ServerControl._ChatWSocketServer._Address;
    }

    public void UpdateLastPlayChannel()
    {
        Singleton<GameServerChannelManager>._Instance._channeles.ForEach((obj) =>
        {
            // Flags only channels whose server_no equals the selected one's, so two entries
            // sharing a number would both be flagged.
            obj._isLastPlay = (obj.server_no != Singleton<GameServerChannelManager>._Instance._SelectChannel.server_no) ? false : true;
        });
    }

    public GameServerChannel GetFirstServer()
    {
        // Throws when the list is empty or null.
        return Singleton<GameServerChannelManager>._Instance._channeles[0];
    }

    public string GetPublisherID()
    {
        var channeles = Singleton<GameServerChannelManager>._Instance._channeles;
        // Prefers the first channel's publisher ID; with no channels, or a null ID, falls back to
        // the saved value, which is empty when nothing was saved.
        var publisherId = (channeles != null && channeles.Count > 0) ? channeles[0]._publisher_id : null;
        return publisherId ?? Singleton<PublisherManager>._Instance.LoadPublisherID();
    }

    public long GetAuthID()
    {
        // Indexes the first channel without checks, so channels must already be set up. An auth
        // index of 0 triggers the saved fallback.
        var authIdx = Singleton<GameServerChannelManager>._Instance._channeles[0]._auth_idx;
        if (authIdx == 0)
        {
            var strAuthIdx = Singleton<PublisherManager>._Instance.LoadAuthID();
            // Example: a saved "42" gives 42 and an empty save gives 0; a saved value outside the
            // int range makes Convert.ToInt32 throw.
            return !string.IsNullOrEmpty(strAuthIdx) ? Convert.ToInt32(strAuthIdx) : 0;
        }
        else
        {
            return authIdx;
        }
    }

    public string GetGuestID()
    {
        var authIdx = Singleton<PublisherManager>._Instance.LoadGuestID();
        // LoadGuestID turns a missing save into string.Empty, so this test means nothing is
        // stored, and the first channel's guest ID is used instead.
        if (authIdx == string.Empty)
        {
            return Singleton<GameServerChannelManager>._Instance._channeles[0]._guest_id;
        }

        return authIdx;
    }

    public int GetConsolidationLevel()
    {
        var strAuthIdx = Singleton<PublisherManager>._Instance.LoadConsolidationLevel();
        // Same parsing rule as GetAuthID: an empty save gives level 0.
        return !string.IsNullOrEmpty(strAuthIdx) ? Convert.ToInt32(strAuthIdx) : 0;
    }

    public string GetConsolidationPublisherID()
    {
        var publisherId = Singleton<PublisherManager>._Instance.LoadConsolidationPublisherID();
        return publisherId;
    }

    public string GetConsolidationGuestID()
    {
        var guestID = Singleton<PublisherManager>._Instance.LoadConsolidationGuestID();
        return guestID;
    }

    public int GetPlayServerIdx()
    {
        // 0 stands for no channel selected.
        return _SelectChannel != null ? _SelectChannel.server_idx : 0;
    }

    public string GetPVPServerIP()
    {
        return Singleton<GameServerChannelManager>._Instance._SelectChannel.pvp_socket_ip;
    }

    public string GetPVPServerPORT()
    {
        return Singleton<GameServerChannelManager>._Instance._SelectChannel.pvp_socket_port;
    }

    public string GetNickName()
    {
        // Returned as is when no channel is selected.
        var nickName = "empty";

        if(Singleton<GameServerChannelManager>._Instance._SelectChannel != null)
        {
            nickName = Singleton<GameServerChannelManager>._Instance._SelectChannel._nickname;
        }

        // Falls back to the hero member nickname only when the channel's is null or empty; if hero
        // data is missing too, the channel's null or empty value is returned.
        if (string.IsNullOrEmpty(nickName) && QueryData._HeroInfo != null && QueryData._HeroInfo._MemberInfo != null)
        {
            nickName = QueryData._HeroInfo._MemberInfo.nickname;
        }

        return nickName;
    }

    public bool IsAdmin()
    {
        return Singleton<GameServerChannelManager>._Instance._SelectChannel._isAdmin;
    }

    public bool IsPushAlaramOn()
    {
        return Singleton<GameServerChannelManager>._Instance._SelectChannel._pushOnOff;
    }

    public void SetPushAlaramOn(bool isPushOn)
    {
        Singleton<GameServerChannelManager>._Instance._SelectChannel._pushOnOff = isPushOn;
    }

    public void UICreateChannelList(Action onExit = null)
    {
        var go = BLUtils.CreateGameObjectWithParent(UIManager._Instance._UIParent, ConstValues.PopsNames._channelListPop);
        var pop = go.GetComponent<UIPopServerChannel>();

        pop.Setup(onExit);
    }

    public void Clear()
    {
        if (Singleton<GameServerChannelManager>._Instance._channeles != null)
        {
            Singleton<GameServerChannelManager>._Instance._channeles.Clear();
        }

        // Writes the backing field, so the setter's _isLastPlay update is skipped for null.
        Singleton<GameServerChannelManager>._Instance._selectChannel = null;
    }
}
