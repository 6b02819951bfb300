// The start: plays Unity's part (Unity is not on this machine) for the game's first scenes against the GameServer stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	// The root behaviour of each scene the stand-ins can build (scene files are not written; "Loading" holds none).
	static readonly Dictionary<string, Type> _sceneRoots = new Dictionary<string, Type>
	{
		{ "Ci", typeof(CIManager) }, { "Loading", null }, { "Patch", typeof(PatchManager) }, { "Title", typeof(TitleManager) },
	};

	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
		using (GameServer.Server server = new GameServer.Server().Start())
		{
			ServerHostConfig._Host = "127.0.0.1";
			ServerHostConfig._Port = server.Port;
			Console.WriteLine("[player] GameServer stand-in on " + server.Address);
			// Errors and warnings, each once, with where they come from (the stand-in's own echo of them is left out).
			Console.SetError(TextWriter.Null);
			HashSet<string> seen = new HashSet<string>();
			Application.logMessageReceived += (message, trace, type) =>
			{
				string where = string.Join(" <- ", trace.Split('\n').Select(l => l.Trim()).Where(l => l.Contains(".cs:line")).Take(3));
				if (type != LogType.Log && seen.Add(message + where))
					Console.WriteLine("[" + type + "] " + message + (where.Length > 0 ? "\n    " + where : ""));
			};
			string stop = null;
			int end = frames;
			SceneManager.sceneLoaded += (scene, mode) =>
			{
				Console.WriteLine("[player] scene " + scene.name + " (" + mode + ")");
				if (!_sceneRoots.ContainsKey(scene.name))
					stop = "the game asked for scene " + scene.name + ", which the stand-ins can't build";
				else if (CreateSceneRoot(scene.name) is TitleManager)
					end = Math.Min(end, FrameLoop.FrameCount + 60);	// the end of the boot: Title's Start runs, then the Player stops
			};
			// The UI_Manager prefab's popup layers (UIPopup.PopList: the busy indicator and every popup sit on one), which no
			// blank placeholder can guess, stand in on the prefab as the tests' ServerTestBase adds them.
			GameObject manager = (GameObject)Resources.Load("UI/UIManager/UI_Manager");
			UIPopup popup = manager.GetComponent<UIPopup>();
			for (UIPopup.ePopLayer layer = 0; layer < UIPopup.ePopLayer.max; layer++)
			{
				GameObject go = new GameObject(layer.ToString());
				go.transform.SetParent(manager.transform);
				popup.PopList.Add(go);
			}
			FrameLoop.RunRuntimeInitializeMethods(typeof(CIManager).Assembly);
			SceneManager.LoadScene("Ci");
			while (stop == null && !Application.QuitRequested && FrameLoop.FrameCount < end)
			{
				string line;
				while (server.Log.TryDequeue(out line))
				{
					line = string.Join(" ", line.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
					Console.WriteLine("[server] " + (line.Length > 160 ? line.Substring(0, 160) + "..." : line));
				}
				FrameLoop.Step();
				Thread.Sleep((int)(FrameLoop.DeltaTime * 1000));
			}
			Console.WriteLine("[player] stopped at frame " + FrameLoop.FrameCount + ": " + (stop ?? (Application.QuitRequested ? "Application.Quit was asked" : end < frames ? "the boot reached the Title scene" : "frame limit")));
		}
		return 0;
	}

	/// <summary>
	/// Unity's part of loading a scene: its root object and behaviour. Scene files are not written, so, as for a prefab
	/// that isn't shipped, the root is a blank placeholder whose behaviour comes with blank references (the scene's
	/// widgets and art). Null for a scene without a root behaviour.
	/// </summary>
	static MonoBehaviour CreateSceneRoot(string scene)
	{
		if (_sceneRoots[scene] == null)
			return null;
		GameObject go = UnityEngine.Object.Instantiate((GameObject)Resources.Load(scene));
		go.name = scene;
		return (MonoBehaviour)go.GetComponent(_sceneRoots[scene]);
	}
}
