// A stand-in of the game's servers (host-info, auth and game HTTP, socket.io chat, PVP TCP login) on 127.0.0.1.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
	public class Server : IDisposable
	{
		HttpListener _http;
		Pvp _pvp;

		/// <summary>Port of the HTTP endpoints and the chat socket.io.</summary>
		public int Port { get; private set; }
		/// <summary>Port of the PVP TCP login/game server.</summary>
		public int PvpPort { get { return _pvp.Port; } }
		public string Address { get { return "http://127.0.0.1:" + Port; } }
		/// <summary>The PVP rooms' play time in milliseconds (one minute unless set): the result comes when it has passed.</summary>
		public ushort PvpPlayTime { get { return _pvp.PlayTime; } set { _pvp.PlayTime = value; } }

		/// <summary>What the host-info file lists: the game's own version, platform and market type.</summary>
		public string HostInfoVersion = "0.0.1", HostInfoPlatform = "Android", HostInfoMarketType = "MARKET_AOS";

		/// <summary>Replies by function name (last path segment): the decrypted params in, the reply JSON out.</summary>
		public readonly Dictionary<string, Func<Request, JsonObject>> Functions = new Dictionary<string, Func<Request, JsonObject>>();

		/// <summary>Other players' chat events by the name of the player's event they follow (channel_in, send, send_ear, item_get...):
		/// each a socket.io event ([name, data]) as the chat server sends it, sent once, after the answer to that event.</summary>
		public readonly ConcurrentDictionary<string, JsonArray> ChatEvents = new ConcurrentDictionary<string, JsonArray>();

		/// <summary>Every request and message received, in order, for the Player's report and the tests.</summary>
		public readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();

		public Server()
		{
			Functions["GameInit"] = r => Rows("ServerConfig", new[] { "0", r.Form.GetValueOrDefault("version", ""), "0", "0", Address + "/csv/", Address + "/bundle", Address + "/down/", "0" });
		}

		/// <summary>A reply with "Error" absent and one table of rows under "Result"; each row is the text ['v1','v2',...] of its field values in order.</summary>
		public static JsonObject Rows(string model, params string[][] rows)
		{
			return AddRows(new JsonObject { ["Result"] = new JsonObject() }, model, rows);
		}

		/// <summary>Adds one more table of rows to a Rows reply.</summary>
		public static JsonObject AddRows(JsonObject reply, string model, params string[][] rows)
		{
			reply["Result"][model] = new JsonArray(rows.Select(row => (JsonNode)JsonValue.Create("['" + string.Join("','", row) + "']")).ToArray());
			return reply;
		}

		/// <summary>A ServerList row (server_idx .. busy_rate) whose game, chat and PVP addresses are this stand-in.</summary>
		public string[] ServerListRow()
		{
			return new[] { "1", "0", "local", "http://127.0.0.1", Port.ToString(), "127.0.0.1", PvpPort.ToString(), "http://127.0.0.1", Port.ToString(), "http://127.0.0.1", Port.ToString(), "0", "1", "0" };
		}

		public static JsonObject Error(string code)
		{
			return new JsonObject { ["Error"] = code };
		}

		public Server Start(int port = 0)
		{
			Port = port != 0 ? port : FreePort();
			_http = new HttpListener();
			_http.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			_http.Start();
			_pvp = new Pvp(Log);
			Task.Run(Serve);
			return this;
		}

		static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		async Task Serve()
		{
			while (_http.IsListening)
			{
				HttpListenerContext context;
				try { context = await _http.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Handle(context));
			}
		}

		/// <summary>A blank image: one transparent pixel, PNG.</summary>
		static readonly byte[] BlankImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");

		async Task Handle(HttpListenerContext context)
		{
			try
			{
				if (context.Request.IsWebSocketRequest)
				{
					await Chat.Serve(await context.AcceptWebSocketAsync(null), Log, ChatEvents);
					return;
				}
				string path = context.Request.Url.AbsolutePath;
				string reply;
				if (path.EndsWith("/hostinfo"))
				{
					Log.Enqueue("GET " + path);
					var info = new JsonObject { ["version"] = HostInfoVersion, ["platform"] = HostInfoPlatform, ["markettype"] = HostInfoMarketType, ["address"] = "http://" + context.Request.Url.Host, ["port"] = context.Request.Url.Port.ToString() };
					reply = new JsonObject { ["Datas"] = new JsonArray(info) }.ToJsonString();
				}
				else if (path.EndsWith("/Patch.txt"))
				{
					// The asset-bundle patch list ({assetbundlepatchurl}/{platform}/Patch/Patch.txt): no bundles to download.
					Log.Enqueue("GET " + path);
					reply = "{\"data\":[]}";
				}
				else if (path.EndsWith(".png") || path.EndsWith(".jpg"))
				{
					// An image of the image host (notice banners, event art): the art isn't here, so a blank image.
					Log.Enqueue("GET " + path);
					reply = null;
				}
				else
				{
					var request = new Request(path.Substring(path.LastIndexOf('/') + 1), context.Request);
					Log.Enqueue("POST " + request.Function + " " + request.Params);
					Func<Request, JsonObject> function;
					JsonObject answer = Functions.TryGetValue(request.Function, out function) ? function(request) : Error("-1");
					KeepHeroes(answer);
					reply = answer.ToJsonString();
				}
				byte[] bytes = reply != null ? Encoding.UTF8.GetBytes(reply) : BlankImage;
				context.Response.ContentType = reply != null ? "application/json" : "image/png";
				await context.Response.OutputStream.WriteAsync(bytes);
				context.Response.Close();
			}
			catch (Exception e)
			{
				Log.Enqueue("error " + e.Message);
				context.Response.Abort();
			}
		}

		/// <summary>The account's heroes as the replies gave them (MemberHeroInfo rows: hero_no, hero_seq, hero_star, hero_level,
		/// hero_exp, hero_grade, ..), by hero_no: the PVP peer reads a ready's heroes from them.</summary>
		void KeepHeroes(JsonObject answer)
		{
			if (answer["Result"] is JsonObject result && result["MemberHeroInfo"] is JsonArray rows)
				foreach (JsonNode row in rows)
				{
					string[] v = ((string)row).Trim('[', ']').Split(',').Select(x => x.Trim().Trim('\'')).ToArray();
					_pvp.Heroes[ulong.Parse(v[0])] = new[] { int.Parse(v[1]), int.Parse(v[2]), int.Parse(v[3]), int.Parse(v[5]) };
				}
		}

		public void Dispose()
		{
			_http.Close();
			_pvp.Dispose();
		}
	}

	/// <summary>One game HTTP request: its form fields and its "params" decrypted with the time key of "dt".</summary>
	public class Request
	{
		public readonly string Function;
		public readonly Dictionary<string, string> Form;
		public readonly string Params;

		public Request(string function, HttpListenerRequest http)
		{
			Function = function;
			string body = new System.IO.StreamReader(http.InputStream, Encoding.UTF8).ReadToEnd();
			Form = body.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
				.ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
			string data, dt;
			if (Form.TryGetValue("params", out data) && Form.TryGetValue("dt", out dt))
				Params = Crypt.Decrypt(data, long.Parse(dt));
		}

		public JsonNode Json { get { return Params == null ? null : JsonNode.Parse(Params); } }
	}
}
