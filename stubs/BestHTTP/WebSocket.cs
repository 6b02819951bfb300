// Stand-in for BestHTTP's WebSocket (BestHTTP is not on this machine), over System.Net.WebSockets.ClientWebSocket.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP.WebSocket
{
	public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
	public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
	public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);
	public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);

	public class WebSocket
	{
		readonly Uri _uri;
		readonly object _sendLock = new object();
		ClientWebSocket _ws;
		bool _closing;

		public OnWebSocketOpenDelegate OnOpen;
		public OnWebSocketMessageDelegate OnMessage;
		public OnWebSocketErrorDelegate OnError;
		public OnWebSocketClosedDelegate OnClosed;

		/// <summary>Carries the proxy and the handshake's response, as in BestHTTP.</summary>
		public HTTPRequest InternalRequest { get; private set; }
		public bool StartPingThread { get; set; }
		public bool IsOpen { get { return _ws != null && _ws.State == WebSocketState.Open; } }

		public WebSocket(Uri uri)
		{
			// ClientWebSocket takes ws/wss only; BestHTTP accepts the http forms as well.
			var b = new UriBuilder(uri);
			b.Scheme = uri.Scheme == "https" || uri.Scheme == "wss" ? "wss" : "ws";
			_uri = b.Uri;
			InternalRequest = new HTTPRequest(uri, HTTPMethods.Get, null);
		}

		/// <summary>
		/// Open never reads InternalRequest.Proxy and never fills InternalRequest.Response, unlike
		/// BestHTTP, whose handshake runs through that request.
		/// </summary>
		public void Open()
		{
			var ws = _ws = new ClientWebSocket();
			if (StartPingThread) ws.Options.KeepAliveInterval = TimeSpan.FromSeconds(10);
			_closing = false;
			Task.Run(async () =>
			{
				try
				{
					await ws.ConnectAsync(_uri, CancellationToken.None);
					UnityEngine.FrameLoop.Post(() => { if (OnOpen != null) OnOpen(this); });
					var buffer = new byte[8192];
					var text = new MemoryStream();
					while (true)
					{
						var r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
						if (r.MessageType == WebSocketMessageType.Close)
						{
							ushort code = (ushort)(ws.CloseStatus ?? WebSocketCloseStatus.Empty);
							string reason = ws.CloseStatusDescription;
							if (ws.State == WebSocketState.CloseReceived) await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
							UnityEngine.FrameLoop.Post(() => { if (OnClosed != null) OnClosed(this, code, reason); });
							return;
						}
						// Binary frames are gathered the same way and handed to OnMessage as UTF-8
						// text, while BestHTTP passes them to OnBinary instead.
						text.Write(buffer, 0, r.Count);
						if (!r.EndOfMessage) continue;
						string message = Encoding.UTF8.GetString(text.ToArray());
						text.SetLength(0);
						UnityEngine.FrameLoop.Post(() => { if (OnMessage != null) OnMessage(this, message); });
					}
				}
				catch (Exception e)
				{
					if (!_closing) UnityEngine.FrameLoop.Post(() => { if (OnError != null) OnError(this, e); });
				}
			});
		}

		public void Send(string message)
		{
			lock (_sendLock)
				_ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(message)), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
		}

		public void Close(UInt16 code, string message)
		{
			if (!IsOpen) return;
			_closing = true;
			lock (_sendLock)
				_ws.CloseOutputAsync((WebSocketCloseStatus)code, message, CancellationToken.None).GetAwaiter().GetResult();
		}
	}
}
