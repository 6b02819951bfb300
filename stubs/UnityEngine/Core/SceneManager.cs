// Stand-in for Unity's UnityEngine.SceneManagement (Unity is not on this machine): scenes hold no content; loading records the scene and raises sceneLoaded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly int _handle;
		internal Scene(int handle) { _handle = handle; }
		internal int handle => _handle;
		SceneManager.Entry Entry { get { int h = _handle; return SceneManager._scenes.FirstOrDefault(s => s.Handle == h); } }
		public string name => _handle == -1 ? "DontDestroyOnLoad" : Entry?.Name;
		public bool isLoaded => _handle == -1 || Entry != null;
		public static bool operator ==(Scene a, Scene b) => a._handle == b._handle;
		public static bool operator !=(Scene a, Scene b) => a._handle != b._handle;
		public override bool Equals(object o) => o is Scene s && s == this;
		public override int GetHashCode() => _handle;
	}

	public static class SceneManager
	{
		internal sealed class Entry { public int Handle; public string Name; }
		internal static readonly List<Entry> _scenes = new List<Entry>();
		internal static int _active;
		static int _nextHandle = 1;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetSceneByName(string name) => new Scene(_scenes.FirstOrDefault(s => s.Name == name)?.Handle ?? 0);
		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded || scene.handle == -1) return false;
			_active = scene.handle;
			return true;
		}

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		// As in Unity, the load takes effect at the next frame.
		public static void LoadScene(string sceneName, LoadSceneMode mode) => FrameLoop._nextFrame.Add(() => DoLoad(sceneName, mode));

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			Action poll = null;
			poll = () =>
			{
				if (!op.allowSceneActivation) { op._progress = 0.9f; FrameLoop._nextFrame.Add(poll); return; }
				DoLoad(sceneName, mode);
				op._done = true;
			};
			FrameLoop._nextFrame.Add(poll);
			return op;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			// Unloading the last loaded scene goes ahead here, where Unity refuses it and returns
			// null.
			Entry e = _scenes.FirstOrDefault(s => s.Name == sceneName);
			if (e == null) return null;
			AsyncOperation op = new AsyncOperation();
			FrameLoop._nextFrame.Add(() => { Unload(e); op._done = true; });
			return op;
		}

		/// <summary>
		/// Any scene name loads, as scenes hold no content, where Unity refuses a scene missing
		/// from the build settings.
		/// </summary>
		static void DoLoad(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
				foreach (Entry old in _scenes.ToArray()) Unload(old);
			Entry e = new Entry { Handle = _nextHandle++, Name = sceneName };
			_scenes.Add(e);
			if (mode == LoadSceneMode.Single || _active == 0) _active = e.Handle;
			sceneLoaded?.Invoke(new Scene(e.Handle), mode);
		}

		static void Unload(Entry e)
		{
			foreach (GameObject go in GameObject._all.ToArray())
				if (go && go.transform.parent == null && !go._dontDestroy && go._scene == e.Handle) Object.DestroyImmediate(go);
			_scenes.Remove(e);
			if (_active == e.Handle) _active = _scenes.Count > 0 ? _scenes[0].Handle : 0;
		}
	}
}
