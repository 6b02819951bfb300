using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

// The start as the Player runs it, with the Player's own input files: scene "Ci" against the server stand-in, through
// Title, the login and the lobby, as the README's example session. It runs first, on a fresh engine, as the program does
// (collections run by name).
[Collection("Boot")]
public class BootTests
{
	[Fact]
	public void CiSceneBootsThroughPatchAndTitleAndTheLoginToTheLobby()
	{
		using (GameServer.Server server = new GameServer.Server().Start())
		using (StringWriter output = new StringWriter())
		using (Player player = new Player(server, output, Player.Replies))
		{
			var commands = new System.Collections.Generic.Queue<string>(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "example-lobby.txt")));
			player.Run(() => commands.Count > 0 ? commands.Dequeue() : null, 3000, 5);

			// Host-info named the stand-in, GameInit gave the server config (Patch), the SDK login was verified (Title), the
			// lobby's root started (its notices) and the member info the game keeps is the login's.
			Assert.Equal("quit", player.Stop);
			Assert.Equal(new[] { "Ci", "Loading", "Patch", "Loading", "Title", "Loading", "main_lobby" }, output.ToString().Split('\n').Where(l => l.StartsWith("[player] scene ")).Select(l => l.Split(' ')[2]));
			Assert.Contains(server.Log, line => line.StartsWith("POST GameInit"));
			Assert.Contains(server.Log, line => line.StartsWith("POST LobbyNotice"));
			string[] member = ((string)JsonNode.Parse(File.ReadAllText(Player.Replies))["UserLogin"]["Result"]["MemberInfo"][0]).Trim('[', ']', '\'').Split("','");
			Assert.Equal(new[] { member[3], member[8] }, new[] { QueryData._HeroInfo._MemberInfo.auth_idx.ToString(), QueryData._HeroInfo._MemberInfo.nickname });
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIPopInven>());
		}
	}
}
