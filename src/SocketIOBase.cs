/*
 * Wraps a BestHTTP SocketManager. Initialize builds it with automatic connection and reconnection
 * turned off and WebSocket as the transport, and OpenSocket and CloseSocket then drive it. Sends
 * and handler registrations go to the manager's default socket, and sends are dropped without
 * notice while the state is not Open. Initialize must run before SetClassDefaultSetting,
 * AddCallBack or OpenSocket, since all three dereference the manager.
 */
using BestHTTP.SocketIO;
using Newtonsoft.Json.Linq;
using BestHTTP.SocketIO.Transports;
using BestHTTP.SocketIO.Events;

/// <summary>
/// SocketIO
/// 설명 : SocketIO 기본 처리 함수
/// </summary>
public class SocketIOBase : ISocketBase
{
    //	콜백함수 	
    //	Event Name	    발생조건							반환형태
    //	connect			클라가 연결됏을때						x
    //	connecting	    클라가 접속을 시도하고 있는 상태					x
    //	disconnect	    클라 연결을 종료했을 때					    x
    //	reconnect		재접속 했을때					        attempts
    //	reconnecting	재접속을 시도할 때				        attempts
    //	reconnect_attempt	컨넥션 이벤트가 발생할 때				x
    //	reconnect_failed	클라가 더이상 시도하지 않을때가 되면(재접 횟수만큼)	x
    //	error			에러 발생할 때					        object값으로 Error 나옴

    protected SocketManager _socketMgr;

    /// <summary>
    /// Null until Initialize runs.
    /// </summary>
    public SocketManager getSocket { get { return _socketMgr; } }

    public void Initialize(string szUrl)
    {
        // An open manager is kept. A closed one is replaced, and handlers registered on the old
        // socket do not carry over to the new one.
        if (IsConnected() == true) return;

        var options = new SocketOptions();
        // With AutoConnect off, nothing connects until OpenSocket, which leaves time to register
        // handlers first.
        options.AutoConnect = false; 
        options.Reconnection = false;

        options.ConnectWith = TransportTypes.WebSocket;

        _socketMgr = new SocketManager(new System.Uri(szUrl), options);
    }
    
    /// <summary>
    /// Registers the built-in handlers on the current manager's socket, so it must be called again
    /// after any new Initialize.
    /// </summary>
    protected void SetClassDefaultSetting()
    {
        
        _socketMgr.Socket.On(SocketIOEventTypes.Connect, OnServerConnect);
        _socketMgr.Socket.On(SocketIOEventTypes.Disconnect, OnServerDisconnect);
        _socketMgr.Socket.On(SocketIOEventTypes.Error, OnError);
        _socketMgr.Socket.On("reconnect", OnReconnect);
        _socketMgr.Socket.On("reconnecting", OnReconnecting);
        _socketMgr.Socket.On("reconnect_attempt", OnReconnectAttempt);
        _socketMgr.Socket.On("reconnect_failed", OnReconnectFailed);       
    }
    
    public void OpenSocket()
    {
        // Skipped while the socket is already open, so repeated calls do not reopen it.
        if (IsConnected() == true) return;

        _socketMgr.Open();
    }

    public void CloseSocket()
    {
        if (IsConnected() == false)
        {
            return;
        }

        _socketMgr.Close();
    }

    public bool IsConnected()
    {
        // Any state other than Open, including the opening state, counts as not connected. Sends
        // made while the connection is still being set up are therefore dropped.
        return _socketMgr != null && _socketMgr.State == SocketManager.States.Open;
    }

    ///////////////////////////////////////////////
    // 전송
    public void Send(string szType, string szJson)
    {
        // Returns without emitting anything while not Open.
        if (IsConnected() == false)
        {
            return;
        }

        _socketMgr.Socket.Emit(szType, szJson);
    }

    public void Send(string szType, JObject Json )
    {
        if (IsConnected() == false)
        {
            return;
        }

        // The object is emitted as its JSON text, so the receiver gets a single string argument
        // rather than a structured object.
        _socketMgr.Socket.Emit(szType, Json.ToString());
    }
    
    public void Send(string szType, params object[] args)
    {
        if (IsConnected() == false)
        {
            return;
        }

        // The arguments go to Emit unchanged. A call with one string argument resolves to the
        // string overload above instead.
        _socketMgr.Socket.Emit(szType, args);
    }

    ///////////////////////////
    // 수신 대기
    public void AddCallBack(SocketIOEventTypes type, SocketIOCallback callback)
    {
        // Adds to any handlers already present for the event rather than replacing them.
        _socketMgr.Socket.On(type, callback);        
    }

    /// <summary>
    /// Same as above, but keyed by a custom event name, as used for the reconnect events and the
    /// chat events.
    /// </summary>
    public void AddCallBack(string szEventName, SocketIOCallback callback)
    {
        _socketMgr.Socket.On(szEventName, callback);
    }

    private void OnServerConnect(Socket socket, Packet packet, params object[] args)
    {
    }

    private void OnServerDisconnect(Socket socket, Packet packet, params object[] args)
    {
    }

    private void OnError(Socket socket, Packet packet, params object[] args)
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

    private void OnReconnect(Socket socket, Packet packet, params object[] args)
    {
    }

    private void OnReconnecting(Socket socket, Packet packet, params object[] args)
    {
    }

    private void OnReconnectAttempt(Socket socket, Packet packet, params object[] args)
    {
    }

    private void OnReconnectFailed(Socket socket, Packet packet, params object[] args)
    {
    }

    private void OnPing(Socket socket, Packet packet, params object[] args)
    {
    }

    private void OnPong(Socket socket, Packet packet, params object[] args)
    {

    }
}
