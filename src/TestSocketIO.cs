/*
 * A smaller Unity test harness for the chat server, together with top-level serializable payload
 * classes. TestSocketModule follows the same Start, OnGUI and cleanup pattern as SocketIOModule
 * but offers only Login, Send and Disconnect buttons, and it sends its chat message as a JObject
 * instead of a dictionary. The top-level Send_Info_Data, Send_Normal_Chat_Data, Recevice_Id_Change
 * and Recevice_Guild_In share names with classes nested in SocketIOModule. The nested ones are
 * reached through SocketIOModule, so both sets coexist.
 */
using UnityEngine;
using BestHTTP.SocketIO.Events;
using BestHTTP.SocketIO;
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;

/// <summary>
/// Carries a chat message as named nickname and msg fields rather than one-letter keys.
/// </summary>
[Serializable]
public class CQ_NormalChat
{
    public string nickname;
    public string msg;

    public CQ_NormalChat(string nickname, string msg)
    {
        this.nickname = nickname;
        this.msg = msg;
    }
}

/// <summary>
/// ReceiveAllMessage casts its argument to this type and logs both fields.
/// </summary>
[Serializable]
public class SA_ReceiveAllMsg
{
    public string nickname;
    public string msg;

    public SA_ReceiveAllMsg(string nickname, string msg)
    {
        this.nickname = nickname;
        this.msg = msg;
    }
}

/// <summary>
/// Its field names match the keys of the Login payload in OnGUI below.
/// </summary>
[Serializable]
public class Send_Info_Data
{
    public string n;//nickname
    public string a;//Auth_idx
    public string g;//guild_no

    public Send_Info_Data(string nickname, string auth_idx, string guild_no)
    {
        this.n = nickname;
        this.a = auth_idx;
        this.g = guild_no;
    }
}

/// <summary>
/// Has the same four keys as the Send payload built in OnGUI below.
/// </summary>
[Serializable]
public class Send_Normal_Chat_Data
{
    public string n;//nickname
    public int c;//채널
    public string m;//guild_no
    public int v;//vip

    public Send_Normal_Chat_Data(string nickname, int channel, string guild_no, int vip_level)
    {
        this.n = nickname;
        this.c = channel;
        this.m = guild_no;
        this.v = vip_level;
    }
}

[Serializable]
public class Recevice_Id_Change
{
    public string n;//nickname
    public string g;//guild_idx
    public int s;//state
}

[Serializable]
public class Recevice_Guild_In
{
    public string n;//nickname
    public string g;//guild_idx
    public int s;//state
    public int o;//online or offline
}

public class TestSocketModule : MonoBehaviour
{
    /// <summary>
    /// Resolved once, through ServerHostConfig.Url, on first use of the class.
    /// </summary>
    static readonly string SERVER_URL = ServerHostConfig.Url("http://203.0.113.15:9002/socket.io/");
    
    /// <summary>
    /// Null until Start runs, yet OnDisable and OnDestroy both use it.
    /// </summary>
    WebSocketChat _chat = null;
    void Start()
    {
        _chat = new WebSocketChat();
        _chat.Initilize(SERVER_URL, true);

        // Handlers are attached before OpenSocket, which starts the connection.
        _chat.AddCallBack(SocketIOEventTypes.Connect, OnServerConnect);
        _chat.AddCallBack(SocketIOEventTypes.Disconnect, OnServerDisconnect);
        _chat.AddCallBack(SocketIOEventTypes.Error, OnError);
        _chat.AddCallBack("reconnect", OnReconnect);
        _chat.AddCallBack("reconnecting", OnReconnecting);
        _chat.AddCallBack("reconnect_attempt", OnReconnectAttempt);
        _chat.AddCallBack("reconnect_failed", OnReconnectFailed);

        // Only id_change, guild_in and send are registered, and their handlers in this class have
        // empty bodies.
        _chat.AddCallBack(WebSocketChat.eWebSocketEvent.id_change, OnLogin);
        _chat.AddCallBack(WebSocketChat.eWebSocketEvent.guild_in, OnGuildIn);
        _chat.AddCallBack(WebSocketChat.eWebSocketEvent.send, OnSendNormal);
        
        _chat.OpenSocket();
    }

    /// <summary>
    /// Only the nickname, auth index and guild index are read by the buttons.
    /// </summary>
    string szNickName = "테스트·유저";
    string szVip = "VIP 15";
    string szChannel = "1";
    string szGuildIdx = "1";
    string szUserAuthIdx = "10100";
    string szWhisperToAuthIDx = "0";
    void OnGUI()
    {

        if (GUI.Button(new Rect(0, 0, 100, 100), "Login"))
        {
            JObject jObj = new JObject();
            jObj.Add("n", szNickName);
            jObj.Add("a", szUserAuthIdx);
            jObj.Add("g", szGuildIdx);
            
            // SendData receives this dictionary for id_change, while the Send button passes a
            // JObject, so both payload forms are exercised.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("n", szNickName);
            data.Add("a", szUserAuthIdx );
            data.Add("g", szGuildIdx );
            _chat.SendData(WebSocketChat.eWebSocketEvent.id_change, data );
        }

        if (GUI.Button(new Rect(0, 100, 100, 100), "Send"))
        {
            JObject jObj = new JObject();
            jObj.Add("n", szNickName);
            jObj.Add("c", 1);
            jObj.Add("m", "TestTest");
            jObj.Add("v", 15);
            // Passing a JObject selects SendData's JObject overload; the argument type fixes the
            // overload at compile time.
            _chat.SendData(WebSocketChat.eWebSocketEvent.send, jObj );
        }
        if (GUI.Button(new Rect(0, 200, 100, 100), "Disconnect"))
        {
            _chat.CloseSocket();
        }
    }
    /// <summary>
    /// On destruction Unity runs OnDisable before OnDestroy, so CloseSocket is called twice in a
    /// row.
    /// </summary>
    void OnDisable()
    {
        _chat.CloseSocket();
    }

    void OnDestroy()
    {
        _chat.CloseSocket();
    }

    void ReceiveAllMessage(object obj)
    {
        // This is a direct cast: anything other than an SA_ReceiveAllMsg throws
        // InvalidCastException. A null passes the cast but fails when data.nickname is read.
        SA_ReceiveAllMsg data = (SA_ReceiveAllMsg)obj;
        Debug.Log(" =========================== chat = " + data.nickname + " = " + data.msg);
    }

    /////////////////////////////////////////////////////////
    //  Event
    void OnLogin(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }
    void OnGuildIn(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }
    void OnSendNormal(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }


    private void OnServerConnect(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }

    private void OnServerDisconnect(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }

    private void OnError(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
        Error error = args[0] as Error;

        switch (error.Code)
        {
            case SocketIOErrors.User:
                break;
            case SocketIOErrors.Internal:
                break;
        }

    }

    private void OnReconnect(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }

    private void OnReconnecting(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }

    private void OnReconnectAttempt(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }

    private void OnReconnectFailed(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }
}
