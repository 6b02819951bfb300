// Stand-in for Unity's AssetBundle (Unity is not on this machine): a bundle file that exists loads, and each asset asked of it is a blank placeholder (art is not shipped).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public class AssetBundle : Object
	{
		readonly Dictionary<string, GameObject> _placeholders = new Dictionary<string, GameObject>();

		// As in Unity, a missing file gives null.
		public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
		public string[] GetAllAssetNames() => new string[0];
		// Art is not shipped: an asset asked of a bundle here is a blank placeholder prefab, as Resources.Load gives for a
		// prefab that isn't shipped (see GameObject.Placeholder).
		public bool Contains(string name) => true;
		public Object LoadAsset(string name)
		{
			if (!_placeholders.TryGetValue(name, out GameObject prefab) || !prefab)
			{
				_placeholders[name] = prefab = new GameObject(name) { _isAsset = true, _dontDestroy = true, _placeholder = true };
				Debug.Log("AssetBundle " + this.name + ": asset \"" + name + "\" not shipped; a blank placeholder stands in");
				// As Resources.Load's placeholder, it comes with the component its path ("<bundle>/<asset>") holds (see Resources.PrefabComponents).
				if (Resources.PrefabComponents.TryGetValue(this.name + "/" + name, out Type held)) prefab.GetComponent(held);
			}
			return prefab;
		}
		public AssetBundleRequest LoadAssetAsync(string name) => new AssetBundleRequest { _done = true, asset = LoadAsset(name) };
		public Object[] LoadAllAssets() => new Object[0];
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
