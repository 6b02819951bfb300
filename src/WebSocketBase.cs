using System;

using UnityEngine;
using BestHTTP.SocketIO;
using BestHTTP.SocketIO.Events;
using BestHTTP.WebSocket;

///BestHTTP를 이용한 Websocket 처리
public class WebSocketBase : ISocketBase 
{
    protected BestHTTP.WebSocket.WebSocket _webSocket;
    
    public WebSocketBase()
    {
    }

    public BestHTTP.WebSocket.WebSocket getSocket 
    {
        get
        {
            return _webSocket;
        }
    }

    public void Initialize(string szUrl)
    {
        if(IsConnected())
            return;

        _webSocket = new BestHTTP.WebSocket.WebSocket(new Uri(szUrl));
        _webSocket.StartPingThread = true;

        if(BestHTTP.HTTPManager.Proxy != null)
            _webSocket.InternalRequest.Proxy = new BestHTTP.HTTPProxy(BestHTTP.HTTPManager.Proxy.Address, BestHTTP.HTTPManager.Proxy.Credentials, false);
    }

    protected void SetClassDefaultSetting()
    {
        _webSocket.OnOpen += OnOpen;
        _webSocket.OnMessage += OnMessageReceived;
        _webSocket.OnClosed += OnClosed;
        _webSocket.OnError += OnError;
    }

    public void OpenSocket()
    {
        if(IsConnected())
            return;

        _webSocket.Open();
    }

    public void CloseSocket() 
    {
        if(IsConnected())
        {
            _webSocket.Close(1000, "Bye!");
        }

        _webSocket = null;
    }
    
    public bool IsConnected()
    {
        bool b = true;
        return _webSocket != null && _webSocket.IsOpen == b;
    }

    public void Send(string szType, string szJson)
    {
        if(IsConnected() == false)
            return;
        
        _webSocket.Send(szType + szJson);
    }

    public void Send(string szType, Newtonsoft.Json.Linq.JObject Json)
    {
        if(IsConnected() == false)
            return;
        
        _webSocket.Send(szType + Json.ToString());
    }
    
    public void Send(string szType, params object[] args)
    {
        if(IsConnected() == false)
            return;
        
        string szPayload = string.Empty;
        foreach (object arg in args)
            szPayload += (arg is string) ? (string)arg : Newtonsoft.Json.JsonConvert.SerializeObject(arg);

        _webSocket.Send(szType + szPayload);
    }

    private void OnOpen(BestHTTP.WebSocket.WebSocket ws)
    {
    }

    private void OnMessageReceived(BestHTTP.WebSocket.WebSocket ws, string message)
    {
    }

    private void OnClosed(BestHTTP.WebSocket.WebSocket ws, UInt16 code, string message)
    {
        _webSocket = null;
    }

    private void OnError(BestHTTP.WebSocket.WebSocket ws, Exception ex)
    {
        string errorMsg = string.Empty;

#if !UNITY_WEBGL || UNITY_EDITOR
        if (ws.InternalRequest.Response != null)
            errorMsg = string.Format("Status Code from Server: {0} and Message: {1}", ws.InternalRequest.Response.StatusCode, ws.InternalRequest.Response.Message);
#endif
        
        _webSocket = null;
    }

       
    public void AddCallBack(SocketIOEventTypes type, SocketIOCallback callback) { }
    public void AddCallBack(string szEventName, SocketIOCallback callback) { }
    
}
