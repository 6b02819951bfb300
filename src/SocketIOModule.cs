/*
 * Unity test component for the chat server. Start creates a WebSocketChat on a fixed URL,
 * registers connection and chat event handlers, and then opens the socket. OnGUI draws a grid of
 * buttons, each sending a dictionary payload for one chat event such as id_change, channel_in,
 * get_info, send, send_guild or send_ear. The connection is closed when the component is disabled
 * or destroyed. The nested serializable classes mirror the one-letter keys used in those payloads.
 */
using UnityEngine;
using BestHTTP.SocketIO.Events;
using BestHTTP.SocketIO;
using System.Collections.Generic;
using System;

public class SocketIOModule : MonoBehaviour
{
    /// <summary>
    /// Resolved once, through ServerHostConfig.Url, when the class is first used.
    /// </summary>
    static readonly string SERVER_URL = ServerHostConfig.Url("http://203.0.113.15:9002/socket.io/");

    /// <summary>
    /// Its field names match the keys of the Login payload built in OnGUI.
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
    /// Has the same four keys, n, c, m and v, as the Send payload in OnGUI.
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

    /// <summary>
    /// The shape OnSendNormal fills from an incoming send event, which adds the key s.
    /// </summary>
    [Serializable]
    public class Recevice_Normal_Chat_Data
    {
        public string n;//nickname
        public int c;//채널
        public string m;//msg
        public int v;//vip
        public int s;//state
    }

    /// <summary>
    /// Null until Start runs, yet OnDisable and OnDestroy both dereference it.
    /// </summary>
    WebSocketChat _chat = null;
    void Start()
    {
        _chat = new WebSocketChat();
        _chat.Initilize(SERVER_URL, true);

        // Handlers are attached before OpenSocket so they are in place when the first connection
        // events arrive.
        _chat.AddCallBack(SocketIOEventTypes.Connect, OnServerConnect);
        _chat.AddCallBack(SocketIOEventTypes.Disconnect, OnServerDisconnect);
        _chat.AddCallBack(SocketIOEventTypes.Error, OnError);
        _chat.AddCallBack("reconnect", OnReconnect);
        _chat.AddCallBack("reconnecting", OnReconnecting);
        _chat.AddCallBack("reconnect_attempt", OnReconnectAttempt);
        _chat.AddCallBack("reconnect_failed", OnReconnectFailed);

        // Only id_change, guild_in and send get handlers. Replies to the other events sent from
        // OnGUI are not handled here.
        _chat.AddCallBack(WebSocketChat.eWebSocketEvent.id_change, OnLogin);
        _chat.AddCallBack(WebSocketChat.eWebSocketEvent.guild_in, OnGuildIn);
        _chat.AddCallBack(WebSocketChat.eWebSocketEvent.send, OnSendNormal);

        _chat.OpenSocket();
    }

    /// <summary>
    /// Test values for the payloads. Only the nickname, auth index and guild index are read below.
    /// </summary>
    string szNickName = "테스트·유저";
    string szVip = "VIP 15";
    string szChannel = "1";
    string szGuildIdx = "1";
    string szUserAuthIdx = "10100";
    string szWhisperToAuthIDx = "0";
    /// <summary>
    /// Unity may call OnGUI several times per frame, but GUI.Button returns true only for the event
    /// that completes a click, so each click sends once.
    /// </summary>
    void OnGUI()
    {

        // The buttons sit on a 100-pixel grid. The first row holds Login, Channel_In and GetInfo,
        // the second holds the three chat sends, and the first column below them holds four
        // Disconnect buttons.
        if (GUI.Button(new Rect(0, 0, 100, 100), "Login"))
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("n", szNickName);
            data.Add("a", szUserAuthIdx);
            data.Add("g", szGuildIdx);
            _chat.SendData(WebSocketChat.eWebSocketEvent.id_change, data);
        }

        if (GUI.Button(new Rect(100, 0, 100, 100), "Channel_In"))
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("n", szNickName);
            data.Add("c", 1);
            data.Add("g", szGuildIdx.ToString());
            _chat.SendData(WebSocketChat.eWebSocketEvent.channel_in, data);
        }

        if (GUI.Button(new Rect(200, 0, 100, 100), "GetInfo"))
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("n", szNickName);
            _chat.SendData(WebSocketChat.eWebSocketEvent.get_info, data);
        }

        if (GUI.Button(new Rect(0, 100, 100, 100), "Send"))
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("n", szNickName);
            data.Add("c", 1);
            data.Add("m", "TestTest");
            data.Add("v", 15);

            _chat.SendData(WebSocketChat.eWebSocketEvent.send, data);
        }

        if (GUI.Button(new Rect(100, 100, 100, 100), "Send Guild"))
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("n", szNickName);
            // The guild key is sent as the number 1 here, while Login sends it as the string "1".
            data.Add("g", 1);
            data.Add("m", "TestTest_Guild");
            data.Add("v", 15);

            _chat.SendData(WebSocketChat.eWebSocketEvent.send_guild, data);
        }

        if( GUI.Button( new Rect( 200, 100, 100, 100 ), "Send Ear" ) )
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("n", szNickName);
            data.Add("m", "TestTest_Ear");
            // The whisper target is the sender's own nickname, so the message is addressed back to
            // this test user.
            data.Add("t", szNickName);
            data.Add("v", 15);

            _chat.SendData(WebSocketChat.eWebSocketEvent.send_ear, data);
        }

        if (GUI.Button(new Rect(0, 200, 100, 100), "Disconnect"))
        {
            _chat.CloseSocket();
        }
        // This and the next two buttons do the same thing as the Disconnect button above.
        if (GUI.Button(new Rect(0, 300, 100, 100), "Disconnect"))
        {
            _chat.CloseSocket();
        }
        if (GUI.Button(new Rect(0, 400, 100, 100), "Disconnect"))
        {
            _chat.CloseSocket();
        }
        if (GUI.Button(new Rect(0, 500, 100, 100), "Disconnect"))
        {
            _chat.CloseSocket();            
        }        
    }
    /// <summary>
    /// When the object is destroyed, Unity calls OnDisable before OnDestroy, so CloseSocket is
    /// called twice in a row.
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
        
    }

    /////////////////////////////////////////////////////////
    //  Event
    void OnLogin(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
    }
    void OnGuildIn(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
        // as yields null, rather than throwing, when the payload is not a Dictionary<string,
        // object>.
        Dictionary<string, object> dic = args[0] as Dictionary<string, object>;
    }
    void OnSendNormal(Socket socket, BestHTTP.SocketIO.Packet packet, params object[] args)
    {
        Dictionary<string, object> dic = args[0] as Dictionary<string, object>;

        Recevice_Normal_Chat_Data data = new Recevice_Normal_Chat_Data();

        // as string gives null for a non-string value, and a missing key makes the indexer throw
        // KeyNotFoundException.
        data.n = dic["n"] as string;
        // Convert.ToInt32 accepts whatever numeric type the JSON decoder produced, such as long or
        // double. It rounds a double at .5 to the nearest even integer and turns a null value into
        // 0.
        data.c = Convert.ToInt32(dic["c"]);
        data.m = dic["m"] as string;
        data.v = Convert.ToInt32(dic["v"]);
        data.s = Convert.ToInt32(dic["s"]);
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
