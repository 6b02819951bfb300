// A stand-in of the game's chat server: socket.io (engine.io v3 text packets) over WebSocket, replying to each event
// and passing on other players' events given as input.
using System;
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
	static class Chat
	{
		public static async Task Serve(WebSocketContext context, ConcurrentQueue<string> log, ConcurrentDictionary<string, JsonArray> others)
		{
			WebSocket ws = context.WebSocket;
			await Send(ws, "0{\"sid\":\"" + Guid.NewGuid().ToString("N") + "\",\"upgrades\":[],\"pingInterval\":25000,\"pingTimeout\":60000}");
			await Send(ws, "40");
			var buffer = new byte[65536];
			while (ws.State == WebSocketState.Open)
			{
				var r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
				if (r.MessageType == WebSocketMessageType.Close)
				{
					await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
					return;
				}
				string text = Encoding.UTF8.GetString(buffer, 0, r.Count);
				log.Enqueue("chat " + text);
				if (text == "2")
					await Send(ws, "3");
				else if (text.StartsWith("42"))
				{
					// The event comes back to the sender with its data and "s":1 (done), as the chat server answers.
					var items = JsonNode.Parse(text.Substring(2)).AsArray();
					string name = (string)items[0];
					// channel_list is answered with its text: one channel, empty ({"list":[user count of each channel]}).
					if ((string)items[0] == "channel_list")
						items = new JsonArray("channel_list", "{\"list\":[0]}");
					else if (items.Count > 1 && items[1] is JsonObject data)
					{
						data["s"] = 1;
						// is_online's answer gives each asked name ("u", comma-joined) its state in "l", in the same order:
						// 1 (on line) for each, as the stand-in keeps no presence of its own.
						if ((string)items[0] == "is_online" && data["u"] is JsonValue u)
							data["l"] = string.Join(",", Array.ConvertAll(((string)u).Split(','), n => "1"));
					}
					await Send(ws, "42" + items.ToJsonString());
					// Other players' events given to follow this one come after its answer, once, as the server passes them on.
					if (others.TryRemove(name, out JsonArray events))
						foreach (JsonNode e in events)
							await Send(ws, "42" + e.ToJsonString());
				}
			}
		}

		static Task Send(WebSocket ws, string text)
		{
			return ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None);
		}
	}
}
