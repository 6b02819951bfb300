// Stand-in for BestHTTP's socket.io client (BestHTTP is not on this machine): engine.io v3 text packets over the WebSocket stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using BestHTTP.SocketIO.Transports;

namespace BestHTTP.SocketIO
{
	public enum SocketIOEventTypes { Connect = 0, Disconnect = 1, Error = 4 }

	public enum SocketIOErrors { Internal, User }

	public class Error
	{
		public SocketIOErrors Code { get; private set; }
		public string Message { get; private set; }

		public Error(SocketIOErrors code, string message)
		{
			Code = code;
			Message = message;
		}

		public override string ToString() { return Code + ": " + Message; }
	}

	/// <summary>One received socket.io packet; Payload is its text after the type digits.</summary>
	public class Packet
	{
		public string Payload { get; private set; }

		public Packet(string payload) { Payload = payload; }
	}

	public class SocketOptions
	{
		public bool AutoConnect { get; set; } = true;
		/// <summary>
		/// Reconnection is never read in this stub, so a dropped connection stays Closed, while
		/// BestHTTP reconnects by itself while this is true.
		/// </summary>
		public bool Reconnection { get; set; } = true;
		public TransportTypes ConnectWith { get; set; }
	}

	public class Socket
	{
		readonly SocketManager _manager;
		readonly Dictionary<string, List<Events.SocketIOCallback>> _events = new Dictionary<string, List<Events.SocketIOCallback>>();

		internal Socket(SocketManager manager) { _manager = manager; }

		public void On(SocketIOEventTypes type, Events.SocketIOCallback callback) { On(type.ToString().ToLowerInvariant(), callback); }

		public void On(string eventName, Events.SocketIOCallback callback)
		{
			if (!_events.ContainsKey(eventName)) _events[eventName] = new List<Events.SocketIOCallback>();
			_events[eventName].Add(callback);
		}

		public Socket Emit(string eventName, params object[] args)
		{
			_manager.SendText("42" + JsonSerializer.Serialize(new object[] { eventName }.Concat(args)));
			return this;
		}

		internal void Raise(string eventName, Packet packet, params object[] args)
		{
			List<Events.SocketIOCallback> list;
			if (_events.TryGetValue(eventName, out list))
				foreach (var callback in list.ToArray()) callback(this, packet, args);
		}
	}

	public class SocketManager
	{
		public enum States { Initial, Opening, Open, Closed }

		readonly BestHTTP.WebSocket.WebSocket _ws;
		Timer _ping;

		public States State { get; private set; }
		public Socket Socket { get; private set; }

		public SocketManager(Uri uri, SocketOptions options)
		{
			var b = new UriBuilder(uri);
			b.Query = "EIO=3&transport=websocket";
			_ws = new BestHTTP.WebSocket.WebSocket(b.Uri);
			_ws.OnMessage = OnText;
			_ws.OnError = (ws, e) => { Closed(); Socket.Raise("error", null, new Error(SocketIOErrors.Internal, e.Message)); };
			_ws.OnClosed = (ws, code, message) => { if (State != States.Closed) { Closed(); Socket.Raise("disconnect", null); } };
			Socket = new Socket(this);
			if (options.AutoConnect) Open();
		}

		public void Open()
		{
			if (State == States.Opening || State == States.Open) return;
			State = States.Opening;
			_ws.Open();
		}

		public void Close()
		{
			if (State == States.Closed) return;
			if (_ws.IsOpen) SendText("41");
			Closed();
			_ws.Close(1000, "Bye!");
			Socket.Raise("disconnect", null);
		}

		void Closed()
		{
			State = States.Closed;
			if (_ping != null) _ping.Dispose();
		}

		internal void SendText(string text)
		{
			if (_ws.IsOpen) _ws.Send(text);
		}

		void OnText(BestHTTP.WebSocket.WebSocket ws, string text)
		{
			// Acknowledgement (43) and binary (45) packets match no branch here and are dropped,
			// while BestHTTP handles both.
			if (text.StartsWith("0"))
			{
				// engine.io open: the client pings at the interval the server names.
				int interval = JsonDocument.Parse(text.Substring(1)).RootElement.GetProperty("pingInterval").GetInt32();
				_ping = new Timer(_ => { try { SendText("2"); } catch (Exception) { } }, null, interval, interval);
			}
			else if (text == "2") SendText("3");
			else if (text.StartsWith("40"))
			{
				State = States.Open;
				Socket.Raise("connect", new Packet(text.Substring(2)));
			}
			else if (text.StartsWith("41"))
			{
				Closed();
				Socket.Raise("disconnect", new Packet(text.Substring(2)));
			}
			else if (text.StartsWith("42"))
			{
				var items = JsonDocument.Parse(text.Substring(2)).RootElement.EnumerateArray().Select(Decode).ToArray();
				Socket.Raise((string)items[0], new Packet(text.Substring(2)), items.Skip(1).ToArray());
			}
			else if (text.StartsWith("44"))
				Socket.Raise("error", new Packet(text.Substring(2)), new Error(SocketIOErrors.User, text.Substring(2)));
		}

		/// <summary>JSON values arrive as BestHTTP gives them: objects as Dictionary, arrays as List, numbers as double.</summary>
		static object Decode(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Decode(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Decode).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

namespace BestHTTP.SocketIO.Events
{
	public delegate void SocketIOCallback(Socket socket, Packet packet, params object[] args);
}

namespace BestHTTP.SocketIO.Transports
{
	public enum TransportTypes { WebSocket }
}
