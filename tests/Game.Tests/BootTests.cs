using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The start as the Player runs it: scene "Ci" against the server stand-in, through the frame loop. It runs first, on
// a fresh engine, as the program does (collections run by name).
[Collection("Boot")]
public class BootTests
{
	[Fact]
	public void CiSceneBootsThroughThePatchSceneToTheTitleScene()
	{
		List<string> scenes = new List<string>();
		Dictionary<string, Type> roots = new Dictionary<string, Type> { { "Ci", typeof(CIManager) }, { "Patch", typeof(PatchManager) } };
		Action<Scene, LoadSceneMode> onLoaded = (scene, mode) =>
		{
			// Unity's part: the scene's root behaviour (scene files are not written: a blank placeholder with blank references).
			scenes.Add(scene.name);
			if (roots.ContainsKey(scene.name))
				UnityEngine.Object.Instantiate((GameObject)Resources.Load(scene.name)).GetComponent(roots[scene.name]);
		};
		using (GameServer.Server server = new GameServer.Server().Start())
		{
			ServerHostConfig._Host = "127.0.0.1";
			ServerHostConfig._Port = server.Port;
			// The UI_Manager prefab's popup layers, as the Player adds them (no blank placeholder can guess a list).
			GameObject manager = (GameObject)Resources.Load("UI/UIManager/UI_Manager");
			UIPopup popup = manager.GetComponent<UIPopup>();
			if (popup.PopList.Count == 0)
				for (UIPopup.ePopLayer layer = 0; layer < UIPopup.ePopLayer.max; layer++)
				{
					GameObject go = new GameObject(layer.ToString());
					go.transform.SetParent(manager.transform);
					popup.PopList.Add(go);
				}
			SceneManager.sceneLoaded += onLoaded;
			try
			{
				FrameLoop.RunRuntimeInitializeMethods(typeof(CIManager).Assembly);
				SceneManager.LoadScene("Ci");
				Stopwatch watch = Stopwatch.StartNew();
				while (scenes.Contains("Title") == false && watch.Elapsed < TimeSpan.FromSeconds(20))
				{
					FrameLoop.Step();
					Thread.Sleep(5);
				}
			}
			finally
			{
				SceneManager.sceneLoaded -= onLoaded;
			}

			// Host-info named the stand-in and the SDK's host check passed (Patch); there GameInit gave the server
			// config, the bundle patch read the stand-in's patch list, the tables loaded, and Title came next.
			Assert.Contains(server.Log, line => line.StartsWith("GET /hostinfo/"));
			Assert.Contains(server.Log, line => line.StartsWith("POST GameInit"));
			Assert.Contains(server.Log, line => line.EndsWith("/Android/Patch/Patch.txt"));
			Assert.Equal(new[] { "Ci", "Loading", "Patch", "Loading", "Title" }, scenes);
		}
	}
}
