// Stand-in for Unity's AssetBundle (Unity is not on this machine): a bundle file that exists loads, but holds no asset the stand-ins can build.
using System;
using System.IO;

namespace UnityEngine
{
	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public class AssetBundle : Object
	{
		// As in Unity, a missing file gives null.
		public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null;
		public string[] GetAllAssetNames() => new string[0];
		public bool Contains(string name) => false;
		public Object LoadAsset(string name) => null;
		public AssetBundleRequest LoadAssetAsync(string name) => new AssetBundleRequest { _done = true };
		public Object[] LoadAllAssets() => new Object[0];
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
