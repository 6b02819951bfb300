using System;
using System.Diagnostics;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using Xunit;

// What the boot sets up before the game's first request, with the server stand-in on 127.0.0.1; the jobs' tests
// derive from it and set the stand-in's replies (_server.Functions) themselves.
public abstract class ServerTestBase : IDisposable
{
	protected readonly GameServer.Server _server = new GameServer.Server().Start();

	protected ServerTestBase()
	{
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
				popup.PopList.Add(new UnityEngine.GameObject("Layer_" + i));
			popup.Init();
		}
	}

	public virtual void Dispose()
	{
		// What a test left behind goes, screens and the game's singletons with their coroutines: the next test makes
		// them anew.
		foreach (UnityEngine.GameObject go in UnityEngine.Object.FindObjectsOfType<UnityEngine.GameObject>())
			if (go != null && go.transform.parent == null)
				UnityEngine.Object.DestroyImmediate(go);
		_server.Dispose();
	}

	// Runs frames until done() holds (server replies reach the game on the frame loop).
	protected void Pump(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (done() == false)
		{
			Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "timed out; the server got: " + string.Join(" | ", _server.Log));
			UnityEngine.FrameLoop.Step();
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

	// The decrypted params of the last request to a function, as the stand-in logged them.
	protected JsonNode Sent(string function)
	{
		string line = _server.Log.Last(l => l.StartsWith("POST " + function + " "));
		return JsonNode.Parse(line.Substring(("POST " + function + " ").Length));
	}
}
