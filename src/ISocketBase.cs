/*
 * Contract for a BestHTTP Socket.IO connection: initialize with a URL, open and close it, send
 * typed messages as JSON or arguments, and register callbacks by event type or name.
 */
using UnityEngine;
using DG.Tweening;


public interface ISocketBase
{
    void Initialize(string szUrl);
    void OpenSocket();
    void CloseSocket();
    void Send(string szType, string szJson);
    void Send(string szType, params object[] args);
    void AddCallBack(BestHTTP.SocketIO.SocketIOEventTypes type, BestHTTP.SocketIO.Events.SocketIOCallback callback);
    void AddCallBack(string szEventName, BestHTTP.SocketIO.Events.SocketIOCallback callback);
}
