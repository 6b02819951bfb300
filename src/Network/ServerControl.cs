/*
 * Holds one RealServer, one AuthServer and one WebSocketChat on the Singleton<ServerControl>
 * instance and exposes them through static properties, so callers reach them without going through
 * the instance. Only the chat connection can be swapped, through ResetWebSocketServer, because the
 * setters of the other two discard their value.
 */
using UnityEngine;
using Network;

using SocketIO = BestHTTP.SocketIO;

namespace Network
{
    public class ServerControl : Singleton<ServerControl>
    {
        private RealServer _realServer = new RealServer();
        private AuthServer _authServer = new AuthServer();
        private WebSocketChat _chatWebSocketServer = new WebSocketChat();

        public static WebSocketChat _ChatWSocketServer
        {
            get { return Singleton<ServerControl>._Instance._chatWebSocketServer; }
            private set { Singleton<ServerControl>._Instance._chatWebSocketServer = value; }
        }

        public static RealServer _RealServer
        {
            get { return Singleton<ServerControl>._Instance._realServer; }
            private set { }
        }

        public static AuthServer _AuthServer
        {
            get { return Singleton<ServerControl>._Instance._authServer; }
            private set { }
        }

        /// <summary>
        /// Builds all three objects again, replacing the ones made by the field initializers.
        /// </summary>
        protected override void Init()
        {
            _realServer = new RealServer();
            _authServer = new AuthServer();
            _chatWebSocketServer = new WebSocketChat();
        }

        public static void ResetWebSocketServer()
        {
            // The old chat connection gets its CloseSocket call before it is dropped and a fresh
            // WebSocketChat takes its place.
            if ( _ChatWSocketServer != null )
            {
                _ChatWSocketServer.CloseSocket();
            }

            _ChatWSocketServer = null;
            _ChatWSocketServer = new WebSocketChat();
        }
    }
}
