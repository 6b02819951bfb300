using System;
using System.Diagnostics;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;
using Xunit;

// What the boot sets up before the game's first request, with the server stand-in on 127.0.0.1; the jobs' tests
// derive from it and set the stand-in's replies (_server.Functions) themselves.
public abstract class ServerTestBase : IDisposable
{
	protected readonly GameServer.Server _server = new GameServer.Server().Start();

	protected ServerTestBase()
	{
		// Unity runs this before the first scene ([RuntimeInitializeOnLoadMethod]).
		ZeroFormatter.ZeroFormatterInitializer.Register();
		ServerHostConfig._Host = "127.0.0.1";
		ServerHostConfig._Port = _server.Port;
		Singleton<PlatformManager>._Instance.CreatePlatform();
		Singleton<SDKManager>._Instance.CreateSDK(eSDKTYPE.GF_SDK);
		Singleton<PublisherManager>._Instance.CreatePublisher();
		Singleton<PublisherManager>._Instance.Setup();
		Singleton<PublisherManager>._Instance.SetAddress("http://127.0.0.1", _server.Port.ToString());
		Network.ServerControl._RealServer._Address = _server.Address;
		// The UI_Manager prefab's layer objects (the busy indicator is one) are not on this machine.
		UIPopup popup = UIPopup.Instance;
		if (popup.GetPopLayerObject(UIPopup.ePopLayer.Layer_Connecting) == null)
		{
			for (int i = 0; i < (int)UIPopup.ePopLayer.max; i++)
				popup.PopList.Add(new GameObject("Layer_" + i));
			popup.Init();
		}
	}

	public virtual void Dispose()
	{
		// What a test left behind goes, screens and the game's singletons with their coroutines: the next test makes
		// them anew.
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			if (go != null && go.transform.parent == null)
				UnityEngine.Object.DestroyImmediate(go);
		_server.Dispose();
	}

	// A screen as its prefab would give it (prefabs are not shipped: the stand-in's blank placeholder, whose
	// inspector references hold blank objects).
	protected static T Screen<T>() where T : Component
	{
		return ((GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/" + typeof(T).Name))).GetComponent<T>();
	}

	// Runs frames until done() holds (server replies reach the game on the frame loop).
	protected void Pump(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (done() == false)
		{
			Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out; the server got: " + string.Join(" | ", _server.Log));
			FrameLoop.Step();
			Thread.Sleep(5);
		}
	}

	// Runs one server call the way a screen does and waits for the game's own callback.
	protected void Call(Action<Action<string>> call)
	{
		bool done = false;
		call(result => done = true);
		Pump(() => done);
	}

	// The player as the login left it, whom a reply's MemberInfo row (Member) repeats: a level or nickname change
	// would be reported to the auth server.
	protected static void LogIn()
	{
		QueryData.ResetAllQueryData();
		QueryData._HeroInfo._MemberInfo = new PacketModel.MemberInfo { server_idx = 1, auth_idx = 4242, nickname = "tester", level = 10, gold = 100, gem = 5, stamina = 50 };
	}

	// The player's MemberInfo row (server_idx .. now_time), with the money and points given.
	protected static string[] Member(long gold = 100, int gem = 5, int stamina = 50, int vipLevel = 0, int hrPoint = 0)
	{
		return new[] { "1", "pid", "1", "4242", "0", "0", vipLevel.ToString(), "0", "tester", "0", "10", "0", gold.ToString(), gem.ToString(), stamina.ToString(), "0", "0", hrPoint.ToString(), "0", "0", "0", "0", "0", "0" };
	}

	// A reply of the rows with the player's MemberInfo row, as most replies carry it.
	protected static JsonObject WithMember(string model, params string[][] rows)
	{
		return GameServer.Server.AddRows(GameServer.Server.Rows(model, rows), "MemberInfo", Member());
	}

	// Answers a function with the reply.
	protected void Reply(string function, JsonObject reply)
	{
		_server.Functions[function] = request => reply;
	}

	// The decrypted params of the last request to a function, as the stand-in logged them.
	protected JsonNode Sent(string function)
	{
		string line = _server.Log.Last(l => l.StartsWith("POST " + function + " "));
		return JsonNode.Parse(line.Substring(("POST " + function + " ").Length));
	}
}
