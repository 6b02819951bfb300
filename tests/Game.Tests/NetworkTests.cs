using Network;
using Xunit;

// The game's HTTP client against the server stand-in on 127.0.0.1.
public class NetworkTests : ServerTestBase
{
	[Fact]
	public void GameInitSendsEncryptedParamsAndMapsTheServerConfigRow()
	{
		Call(done => ServerControl._AuthServer.GameInit(done));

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
		Reply("EventBaseInfo", GameServer.Server.Error("-99999"));
		int errorKey = 0;
		bool done = false;
		ServerControl._RealServer._OnError = key => { errorKey = key; done = true; };
		ServerControl._RealServer.EventBaseInfo(result => done = true);
		Pump(() => done);

		// No NetWorkError row names this code, so the code itself goes to the waiting caller.
		Assert.Equal(-99999, errorKey);
	}
}
