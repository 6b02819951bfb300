/*
 * Value type holding a bundle name, an asset name, an identity object, a count and a needOne flag.
 */
using UnityEngine;
using UnityEngine.Networking;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Core;

public struct AssetInfo
{
    public string bundleName, assetName;
    public object identity;
    public int count;
    public bool needOne;
}
