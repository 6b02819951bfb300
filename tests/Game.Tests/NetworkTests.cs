using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using BestHTTP.SocketIO;
using Network;
using PVP;
using Swift.Infra.Network;
using Xunit;

// The game's HTTP, chat and PVP clients against the server stand-in on 127.0.0.1.
public class NetworkTests : ServerTestBase
{
	[Fact]
	public void GameInitSendsEncryptedParamsAndMapsTheServerConfigRow()
	{
		string reply = null;
		ServerControl._AuthServer.GameInit(result => reply = result);
		Pump(() => reply != null);

		// The stand-in read "params" with the time key and the game read its row into ServerConfig.
		Assert.Contains(_server.Log, line => line.StartsWith("POST GameInit") && line.Contains("market_idx"));
		Assert.Equal(_server.Address + "/csv/", Singleton<PublisherManager>._Instance.GetCSVDownLoadURL());
	}

	[Fact]
	public void PatchSceneStopsAtTheUpdateDialogueWhenGameInitForcesANewerAppVersion()
	{
		// ServerConfig: app version 9.9.9, action 1 (forced); the Patch scene's root as the Player makes it.
		_server.Functions["GameInit"] = request => GameServer.Server.Rows("ServerConfig", new[] { "0", "9.9.9", "1", "0", "", "", "", "0" });
		UnityEngine.Object.Instantiate((UnityEngine.GameObject)UnityEngine.Resources.Load("Patch")).GetComponent<PatchManager>();
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPopupControl>() != null);
		UnityEngine.FrameLoop.Run(30);

		// The patch, and Title after it, never start: the bundle patch list is not asked for.
		Assert.Equal(DataString.GetUIString("Dialogue_NewVersion_Update"), UnityEngine.Object.FindObjectOfType<UIPopupControl>()._Label_Context.text);
		Assert.DoesNotContain(_server.Log, line => line.EndsWith("Patch.txt"));
	}

	[Fact]
	public void ServerErrorCodeReachesTheErrorCallback()
	{
		// The error code is looked up in the NetWorkError table: the shipped one, which is empty.
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("NetWorkError");
		_server.Functions["EventBaseInfo"] = request => GameServer.Server.Error("-99999");
		int errorKey = 0;
		bool done = false;
		ServerControl._RealServer._OnError = key => { errorKey = key; done = true; };
		ServerControl._RealServer.EventBaseInfo(result => done = true);
		Pump(() => done);

		// No NetWorkError row names this code, so the code itself goes to the waiting caller.
		Assert.Equal(-99999, errorKey);
	}

	[Fact]
	public void ChatMessageIsSentAndReceived()
	{
		var chat = new WebSocketChat();
		chat._Address = _server.Address + "/socket.io/";
		chat.SetUpWebSocket(true);
		bool connected = false;
		Dictionary<string, object> received = null;
		chat.AddCallBack(SocketIOEventTypes.Connect, (socket, packet, args) => connected = true);
		chat.AddCallBack(WebSocketChat.eWebSocketEvent.send, (socket, packet, args) => received = args[0] as Dictionary<string, object>);
		chat.OpenSocket();
		Pump(() => connected);

		chat.Send_Chat(eChatMessageType.Normal, "tester", "hello", 1, "15", "10100", "1", null, null);
		Pump(() => received != null);
		chat.CloseSocket();

		Assert.Equal("hello", received["m"]);
		Assert.Equal(1, Convert.ToInt32(received["s"]));
	}

	[Fact]
	public void PvpLoginHandshakeJoinsTheGameServer()
	{
		Singleton<GameServerChannelManager>._Instance._SelectChannel = new GameServerChannel { pvp_socket_ip = "127.0.0.1", pvp_socket_port = _server.PvpPort.ToString() };
		NetWorker worker = SingletonMono<NetWorker>.Instance;
		object loginError = null;
		worker._CallbackControl.Add(CallbackName.OnLogin, error => loginError = error);
		// As PVPNetworkMatchBase does: log in once the login server has taken the connection.
		worker.AddConnectEvent((code, type) => { if (code == CQ_AuthResponse.dwCode && type == Communicator.SERVER_TYPE.NONE) worker.Login(4242); });
		worker.ConnectLoginServer();
		// Communicator.Join writes the code into the header cut to 16 bits.
		string join = string.Format("pvp 0x{0:X8}", (ushort)Share.Packet.NGame.NLocation.NIdentity.CQ_Join.dwCode);
		// CQ_Login -> SA_Login (no error, this stand-in as the game server) -> reconnect -> CQ_Join.
		Pump(() => _server.Log.Any(line => line.StartsWith(join)));
		SingletonMono<NetWorker>.Release();

		Assert.Contains(_server.Log, line => line.EndsWith("auth 4242"));
		Assert.Equal(0, loginError);
	}
}
