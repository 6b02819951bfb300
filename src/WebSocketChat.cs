/*
 * Provides a chat client over an ISocketBase, using either SocketIOBase or WebSocketBase. Each
 * Send_* method packs its arguments into a dictionary under short keys and passes it to SendData.
 * SendData sends it with the eWebSocketEvent member name as the event. SetUpWebSocket or Initilize
 * must run before OpenSocket, any send or AddCallBack. The delegate properties only work when the
 * raw WebSocket variant was chosen.
 */
using UnityEngine;

using System.Collections.Generic;
using BestHTTP.SocketIO.Events;
using BestHTTP.WebSocket;
////////////////////////////////////////////////////////////////////////////////
//////////==========< Class WebSocketChat >==========//////////
public class WebSocketChat
{
    // json struct define
    [System.Serializable]
	public struct CnanelDataCollection
	{
		public string[] list;
		
		/// <summary>
		/// Replaces the whole struct with the parsed value. The JSON must be an object with a
		/// "list" field, because JsonUtility matches fields by name.
		/// </summary>
		public void ParseData(string data)
		{
			this = JsonUtility.FromJson<CnanelDataCollection>(data);
        }
	}

	[System.Serializable]
	public class CommonMessageData
	{
		public string n;
		public string a;
		public int c;
		public string m;
		public int v;
		public int s;
	}

	[System.Serializable]
	public struct CommonMessageDataCollection
	{
		public CommonMessageData[] list;

		public void ParseData(string data)
		{
			this = JsonUtility.FromJson<CommonMessageDataCollection>(data);
        }
	}

	[System.Serializable]
	public struct ChannelData
	{
		public int[] list;
	}

    [System.Serializable]
	public struct OnLineUserInfo
	{
		public string nick;
		public int onLine;
	}

    /// <summary>
    /// Member names are sent on the wire through ToString, so renaming a member changes the event
    /// string the server receives.
    /// </summary>
    public enum eWebSocketEvent
    {
        None = -1,

        id_change = 0,
        guild_in , channel_list,
        guild_invite ,
        guild_join ,
        guild_leave,
        guild_deport,
        get_info,
        channel_in,

        send,
        send_guild,
        send_ear,
        send_gm,

        pvp_invite , pvp_invite_refuse ,
        
        item_get,
        is_online,
        all_chat_user_cnt,
        receive_common_message,

        block_chat,
        block_account,
        kick_one,
        kick_all,

        SendRoomOut,
        SendNormalChat,
        SendRoomChat,
        SendWhisper,
        SendGameOperation,
        SendGMNotice,
        SendInvitePvp,
        SendRefusePvp,
        
        // receive
        ReceiveRoomMessage,
        ReceiveAllMessage, 
        ReceiveWhisper,

        Count
    };
   
    protected ISocketBase DefaultSocketBase;

    enum ChatStates
    {
        Open,
        Login,
        Chat
    }
    /// <summary>
    /// Only ever set to Open here.
    /// </summary>
    ChatStates _state;

    protected string _szServerUrl;

    public string _Address
    {
        get { return _szServerUrl; }
        set { _szServerUrl = value; }
    }

    /// <summary>
    /// Does nothing when no address has been set, which leaves any existing socket in place.
    /// Otherwise the old socket base is dropped without being closed before the new one is built.
    /// </summary>
    public void SetUpWebSocket(bool bUseSocketIO = true)
    {
        if( _szServerUrl == null || _szServerUrl.Length <= 0)
            return;
        
        if(DefaultSocketBase != null)
            DefaultSocketBase = null;

        if(bUseSocketIO)
        {
            DefaultSocketBase = new SocketIOBase();
        }
        else
        {
            DefaultSocketBase = new WebSocketBase();
        }
        
        DefaultSocketBase.Initialize(_szServerUrl);
    }

    /// <summary>
    /// Unlike SetUpWebSocket, it performs no check on the URL and also stores it as the current
    /// address.
    /// </summary>
    public void Initilize(string szUrl, bool bUseSocketIO = true)
    {
        if(DefaultSocketBase != null)
            DefaultSocketBase = null;

        if(bUseSocketIO)
        {
            DefaultSocketBase = new SocketIOBase();
        }
        else
        {
            DefaultSocketBase = new WebSocketBase();
        }
        
        _szServerUrl = szUrl;
        DefaultSocketBase.Initialize(szUrl);
    }

    /// <summary>
    /// Requires a prior setup call; with no socket base this throws a NullReferenceException.
    /// </summary>
    public void OpenSocket()
    {
        _state = ChatStates.Open;
    
        DefaultSocketBase.OpenSocket();
    }

    public void CloseSocket()
    {
        if(DefaultSocketBase != null)
            DefaultSocketBase.CloseSocket();
    }

    public void Send_IDChange(string nickName, string szAuthIdx, string szGuildIdx)
    {
        var send = new Dictionary<string, object>();
		send.Add("n", nickName);
		send.Add("a", szAuthIdx);
		send.Add("g", szGuildIdx);
		
		SendData(eWebSocketEvent.id_change, send);
    }

    /// <summary>
    /// Unlisted message types keep the default "send" event. Guild messages add "g", and whisper
    /// messages add "t" and "w" before sending.
    /// </summary>
    public void Send_Chat(eChatMessageType msgType, string nickName, string msg, int iChannel, string vipLevel, string userAuthIdx, string guildIdx, string whisperNickName, string whisperToAuthIdx)
    {
		var send = new Dictionary<string, object>();
		send.Add("n", nickName);
		send.Add("a", userAuthIdx);
		send.Add("c", iChannel);
		send.Add("m", msg);
		send.Add("v", vipLevel);
		
        eWebSocketEvent eCmd = eWebSocketEvent.send;
		switch(msgType)
		{
		case eChatMessageType.Normal:
			eCmd = eWebSocketEvent.send;
			break;
		case eChatMessageType.Guild:
			eCmd = eWebSocketEvent.send_guild;
			send.Add("g", guildIdx);
			break;
		case eChatMessageType.System:
			eCmd = eWebSocketEvent.send_gm;
			break;
		case eChatMessageType.Wisper:
			eCmd = eWebSocketEvent.send_ear;
			send.Add("t", whisperNickName);
			send.Add("w", whisperToAuthIdx);
			break;
		}
		
		SendData(eCmd, send);
    }

    public void Send_HeroNotice(string nickName, int ItemIdx, string szMsg, string userAuthIdx)
    {
		var send = new Dictionary<string, object>();
		send.Add("n", nickName);
		send.Add("a", userAuthIdx);
		send.Add("i", ItemIdx);
		send.Add("m", szMsg);

    	SendData(eWebSocketEvent.item_get, send);
    }

    public void Send_UserInfo(string nickName)
    {
		var send = new Dictionary<string, object>();
		send.Add("n", nickName);

		SendData(eWebSocketEvent.get_info, send);
    }

    /// <summary>
    /// Joins names with commas, so ["a","b","c"] becomes "a,b,c". The list needs at least one
    /// entry, because index 0 is read unconditionally.
    /// </summary>
    public void Send_CheckUserOnLine(List<string> userList)
    {
        var send = new Dictionary<string, object>();
		string userStr = userList[0];
		for(int i = 1; i < userList.Count; ++i)
			userStr += string.Format(",{0}", userList[i]);
		send.Add("u", userStr);

    	SendData(eWebSocketEvent.is_online, send);
    }

    public void Send_ChannelList()
    {
		var send = new Dictionary<string, object>();
        send.Clear();
    	
    	SendData(eWebSocketEvent.channel_list, send);
    }

    public void Send_PVPInvite(string nickName, string authID, string toNickName, string message, int vipLevel)
    {
		var send = new Dictionary<string, object>();
		send.Add("n", nickName);
		send.Add("a", authID);
		send.Add("t", toNickName);
		send.Add("m", message);
		send.Add("v", vipLevel);

    	SendData(eWebSocketEvent.pvp_invite, send);
    }

    public void Send_PVPInviteRefuse(string nickName, string authID, string toNickName, string message, int vipLevel)
    {
		var send = new Dictionary<string, object>();
		send.Add("n", nickName);
		send.Add("a", authID);
		send.Add("t", toNickName);
		send.Add("m", message);
		send.Add("v", vipLevel);

    	SendData(eWebSocketEvent.pvp_invite_refuse, send);
    }

    /// <summary>
    /// The sender's auth index goes under "i" here, not "a".
    /// </summary>
    public void Send_GuildInvite(string nickName, string myAuthIdx, string guildIndex)
    {
		var send = new Dictionary<string, object>();
		send.Add("n", nickName);
		send.Add("i", myAuthIdx);
		send.Add("g", guildIndex);

    	SendData(eWebSocketEvent.guild_invite, send);
    }

    public void Send_GuildLeave()
    {
    	var send = new Dictionary<string, object>();
    	
    	SendData(eWebSocketEvent.guild_leave, send);
    }

    public void Send_GuildJoin()
    {
    	var send = new Dictionary<string, object>();
    	
    	SendData(eWebSocketEvent.guild_join, send);
    }

    public void Send_GuildExpel(string nickName, string expelNickName, string myAuthIdx, string guildIndex)
    {
        var send = new Dictionary<string, object>();
		send.Add("n", nickName);
		send.Add("i", myAuthIdx);
		send.Add("g", guildIndex);
		send.Add("e", expelNickName);

    	SendData(eWebSocketEvent.guild_deport, send);
    }

    public void Send_RequestCommonMessage()
    {
		var send = new Dictionary<string, object>();
        send.Clear();
    	
    	SendData(eWebSocketEvent.receive_common_message, send);
    }

    public void Send_GetAllChatUserCount()
    {
		var send = new Dictionary<string, object>();
        send.Clear();
    	
    	SendData(eWebSocketEvent.all_chat_user_cnt, send);
    }

    public void Send_ChannelIn(string nickName, int iChannelIndex, int iPreChannelIndex)
    {
		var send = new Dictionary<string, object>();
        send.Clear();
        send.Add("n", nickName);
        send.Add("c", iChannelIndex);
        send.Add("p", iPreChannelIndex);
    	
    	SendData(eWebSocketEvent.channel_in, send);
    }

    /// <summary>
    /// Every overload sends the event name from ToString, with the payload forwarded to the socket
    /// base.
    /// </summary>
    public void SendData(eWebSocketEvent type, string szJson)
    {
        DefaultSocketBase.Send(type.ToString(), szJson);
    }

    /// <summary>
    /// Wrapping the JObject in an array routes it through the params overload. WebSocketBase then
    /// serializes it with JsonConvert, since it is not a string.
    /// </summary>
    public void SendData(eWebSocketEvent type, Newtonsoft.Json.Linq.JObject json)
    {
        DefaultSocketBase.Send(type.ToString(), new object[] { json });
    }

    /// <summary>
    /// A dictionary passed by a Send_* method arrives as the single element of args.
    /// </summary>
    public void SendData(eWebSocketEvent type, params object[] args)
    {
        DefaultSocketBase.Send(type.ToString(), args);
    }

    /// <summary>
    /// WebSocketBase implements these as empty methods, so registered callbacks only take effect
    /// with the Socket.IO variant.
    /// </summary>
    public void AddCallBack(BestHTTP.SocketIO.SocketIOEventTypes type, SocketIOCallback callback) { DefaultSocketBase.AddCallBack(type, callback); }
    public void AddCallBack(eWebSocketEvent type, SocketIOCallback callback) { DefaultSocketBase.AddCallBack(type.ToString(), callback); }
    public void AddCallBack(string szEventName, SocketIOCallback callback) { DefaultSocketBase.AddCallBack(szEventName, callback); }

    /// <summary>
    /// These casts throw InvalidCastException when the Socket.IO variant is active. They also
    /// dereference a null socket after WebSocketBase's close or error handlers clear it. Setting a
    /// value replaces the whole delegate rather than adding a handler.
    /// </summary>
    public OnWebSocketOpenDelegate GetOnOpenWebSocket 
    { 
        get { return ((WebSocketBase)DefaultSocketBase).getSocket.OnOpen; }
        set { ((WebSocketBase)DefaultSocketBase).getSocket.OnOpen = value; }
    }
    public OnWebSocketMessageDelegate OnMessageWebSocket 
    { 
        get { return ((WebSocketBase)DefaultSocketBase).getSocket.OnMessage; } 
        set { ((WebSocketBase)DefaultSocketBase).getSocket.OnMessage = value; } 
    }
    public OnWebSocketClosedDelegate OnClosedWebSocket 
    { 
        get { return ((WebSocketBase)DefaultSocketBase).getSocket.OnClosed; }
        set { ((WebSocketBase)DefaultSocketBase).getSocket.OnClosed = value; } 
    }
    public OnWebSocketErrorDelegate OnErrorWebSocket 
    { 
        get { return ((WebSocketBase)DefaultSocketBase).getSocket.OnError; } 
        set { ((WebSocketBase)DefaultSocketBase).getSocket.OnError = value; } 
    }

}
