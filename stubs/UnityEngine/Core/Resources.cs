// Stand-in for Unity's Resources, TextAsset and ScriptableObject (Unity is not on this machine): reads the data files of a Resources folder beside the running assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] _bytes;
		internal TextAsset(string name, byte[] bytes) { this.name = name; _bytes = bytes; }
		public byte[] bytes => _bytes;
		public string text => new UTF8Encoding(false).GetString(_bytes).TrimStart('\uFEFF');
		public override string ToString() => text;
	}

	public class ScriptableObject : Object { }

	public static class Resources
	{
		static readonly Dictionary<string, TextAsset> _loaded = new Dictionary<string, TextAsset>();
		static readonly Dictionary<string, GameObject> _placeholders = new Dictionary<string, GameObject>();
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>The component that a prefab path holds where no line of the code asks for it (the Player gives them): its
		/// placeholder comes with it.</summary>
		public static readonly Dictionary<string, Type> PrefabComponents = new Dictionary<string, Type>();

		static TextAsset LoadFile(string file)
		{
			lock (_loaded)
			{
				if (!_loaded.TryGetValue(file, out TextAsset a) || !a)
					_loaded[file] = a = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
				return a;
			}
		}

		static bool Fits(Type type) => type == null || type.IsAssignableFrom(typeof(TextAsset));

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			string file = !Directory.Exists(dir) ? null : Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta") && Path.GetFileNameWithoutExtension(f) == name).OrderBy(f => f).FirstOrDefault();
			if (file != null) return Fits(systemTypeInstance) ? LoadFile(file) : null;
			// Prefabs are not shipped: a GameObject (or Object) path with no file gives a blank, inactive placeholder prefab
			// named after the path's last part (see GameObject.Placeholder); a missing data file (TextAsset) gives null.
			if (systemTypeInstance != null && systemTypeInstance != typeof(Object) && systemTypeInstance != typeof(GameObject)) return null;
			lock (_placeholders)
			{
				if (!_placeholders.TryGetValue(path, out GameObject prefab) || !prefab)
				{
					_placeholders[path] = prefab = new GameObject(name) { _isAsset = true, _dontDestroy = true, _placeholder = true };
					Debug.Log("Resources.Load(\"" + path + "\"): not shipped; a blank placeholder stands in");
					if (PrefabComponents.TryGetValue(path, out Type held)) prefab.GetComponent(held);
				}
				return prefab;
			}
		}

		public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
		public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).OfType<T>().ToArray();
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(Root, path ?? "");
			if (!Fits(systemTypeInstance) || !Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith(".meta")).OrderBy(f => f).Select(LoadFile).ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { _done = true };
	}
}
