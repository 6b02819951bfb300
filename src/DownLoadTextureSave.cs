/*
 * Downloads an image from a URL, caches it on disk and shows it on a UITexture of a given
 * GameObject. If a cached copy exists for the same URL and version string, that copy is used
 * instead. AutoDownLoadAndAttachTex stores the request in fields, then takes one of two paths. It
 * either starts the DownLoadWithSaveTexture coroutine, whose callback OnFinshDownLoadAndSave
 * records the version and attaches the texture, or it reads the file back through
 * LoadTextureFromLocalDisk and attaches it at once. The cache file holds width and height as
 * 4-byte integers, then the re-encoded PNG or JPG data. Stop, which OnDestroy also calls, ends the
 * coroutine and destroys the material, texture and loading object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;
using System.IO;
using System;

public class DownLoadTextureSave : MonoBehaviour
{
	Material 	_mat;
	Texture2D 	_tex;
	string 		_url;
	string 		_versionCode;

	GameObject 	_attachObject;
	GameObject 	_loading;
	bool		_makePixelPerfect;
	Action		_onFinshed;

	void OnDestroy()
	{
		Stop ();
	}

	IEnumerator DownLoadWithSaveTexture( string url, Action onFinsh, string version )
	{
		UnityWebRequest www = UnityWebRequestTexture.GetTexture( url );
		// Proceeds only once the loading object exists; AutoDownLoadAndAttachTex assigns it before
		// starting this coroutine.
		yield return new WaitUntil( () => { return _loading; } );
		yield return www.SendWebRequest();

		while (! www.isDone)
		{
			yield return null;
		}

		// Only a network error aborts here; the finish callback is then skipped, so no version is
		// saved and nothing is attached.
		if (www.isNetworkError)
		{
			www.Dispose ();
			Destroy (_loading);
			yield break;
		}

		//textureSaveToDevice
		yield return new WaitForEndOfFrame();
		// The 16x16 size is a placeholder; LoadImage replaces the size and pixels with those of
		// the decoded image.
		_tex = new Texture2D (16, 16);
		_tex.LoadImage ( www.downloadHandler.data);

		byte[] byteArray;

		if (IsFormatPNG ( url )) {
			byteArray = _tex.EncodeToPNG();

		} 
		else {
			byteArray = _tex.EncodeToJPG();
		}

		// The cache name is the URL's last path segment plus the version, e.g. ".../img/a.png"
		// with version "3" gives "a.png3".
		string fileName	= GetSaveFileName( url, version );

		string strCreateFolder = GetDataPath ();

		Directory.CreateDirectory(strCreateFolder);

		string saveFilePath = strCreateFolder + fileName;

		using (FileStream fs = new FileStream (saveFilePath, FileMode.Create))
		{
			// BitConverter gives each int as 4 bytes in machine byte order;
			// LoadTextureFromLocalDisk reads them back from offsets 0 and 4.
			byte[] width	= BitConverter.GetBytes( _tex.width );
			byte[] height	= BitConverter.GetBytes( _tex.height );

			for (int i = 0; i < width.Length; ++i) {

				fs.WriteByte(width[i]);

			}

			for (int i = 0; i < height.Length; ++i) {

				fs.WriteByte(height[i]);

			}

			for (int i = 0; i < byteArray.Length; ++i) {

				fs.WriteByte(byteArray[i]);

			}
		}


		www.Dispose ();

		if (onFinsh != null)
			onFinsh ();
	}

	string GetSaveFileName( string url, string version )
	{
		int	i		= url.LastIndexOf("/");
		return url.Remove (0, i + 1) + version;
	}

	public void AttachTexture( Texture2D tex2D, GameObject attachObject, bool makePixelPerfect = false)
	{
		bool isUiTextureExists = attachObject.GetComponent<UITexture> () != null;
		UITexture uiTex = isUiTextureExists ? attachObject.GetComponent<UITexture> () : attachObject.AddComponent<UITexture> ();

		_mat 				= new Material( Shader.Find( "Unlit/Transparent Colored" ));
		_tex 				= tex2D;
		uiTex.material 		= _mat;
		_mat.mainTexture 	= _tex;
			
		if( makePixelPerfect )
			uiTex.MakePixelPerfect();
	}

	public void Stop()
	{
		StopAllCoroutines ();

		if (_mat != null)
			Destroy( _mat );

		if (_tex != null)
			Destroy( _tex );

		if (_loading != null)
			Destroy( _loading );

		_loading = null;
	}

	/// <summary>
	/// Returns without calling back if BLUtils.IsURL rejects the URL. A pending download is stopped
	/// first, which also destroys the previously attached material and texture.
	/// </summary>
	public void AutoDownLoadAndAttachTex( string url, string versionCode, GameObject attachObject, Action onFinshed = null, bool makePixelPerfect = false )
	{
		if (! BLUtils.IsURL( url ))
			return;

		if (_loading)
			Stop ();

		_url				= url;
		_versionCode		= versionCode;
		_attachObject		= attachObject;
		_makePixelPerfect	= makePixelPerfect;
		_onFinshed			= onFinshed;

		if (IsNewVersion ( _versionCode, _url ) && (! _loading)) 
		{
			_loading	= BLUtils.CreateGameObjectWithParent (attachObject, ConstValues.ResName._resTexDownLoaderLoading);

			StartCoroutine( DownLoadWithSaveTexture ( _url, OnFinshDownLoadAndSave, _versionCode ) );
		}
		else 
		{
			// The texture is null when the cache file is missing or shorter than 1000 bytes.
			Texture2D tex2D				= LoadTextureFromLocalDisk ( GetSaveFileName( _url, _versionCode) );
			AttachTexture ( tex2D, attachObject, _makePixelPerfect );

			if (_onFinshed != null)
				_onFinshed ();
		}
	}

	void OnFinshDownLoadAndSave()
	{
		Destroy (_loading);

		SaveVersion ( _versionCode, _url);

		AttachTexture (_tex, _attachObject, _makePixelPerfect);

		if (_onFinshed != null)
			_onFinshed ();
	}

	void SaveVersion( string version, string url )
	{
		string	fileName		= GetSaveFileName( url, version );

		BLUtils.SaveUserDataIndependence( url, fileName );
	}

	/// <summary>
	/// A download is needed when BLUtils returns null for the versioned file name or the file is
	/// absent; a new version string yields a new name and so forces a download.
	/// </summary>
	bool IsNewVersion( string version, string url )
	{
		string fileName			= GetSaveFileName( url, version );
		string loadedVersion	= BLUtils.LoadUserDataIndependence (fileName);

		if (loadedVersion == null || ! File.Exists( GetDataPath() + fileName )) {
			return true;
		}


		return false;
	}

	/// <summary>
	/// The argument is cut to its last path segment and looked up under GetDataPath. The read loop
	/// adds up partial reads and stops early if Read returns 0.
	/// </summary>
	public Texture2D LoadTextureFromLocalDisk(string url) 
	{
		if( url == null )
			return null;

		Texture2D tex2D		= null;
		int i 				= url.LastIndexOf("/");
		string fileName		= url.Remove (0, i + 1);
		string directoryPath = GetDataPath();
		string filePath 	= directoryPath + fileName;

		if (File.Exists(filePath)) 
		{
			using(FileStream fs = new FileStream (filePath , FileMode.Open, FileAccess.Read))
			{
				byte[] bytes 	= new byte[fs.Length];
				int numBytesToRead 	= (int)fs.Length;
				int numBytesRead 	= 0;

				while (numBytesToRead > 0)
				{
					int n = fs.Read(bytes, numBytesRead, numBytesToRead); 

					if (n == 0)
						break;

					numBytesRead 	+= n; 
					numBytesToRead 	-= n; 
				}

				numBytesToRead 	= bytes.Length;

				// Files under 1000 bytes are treated as invalid, which also covers any too short
				// for the 8-byte header.
				if (numBytesToRead == 0 || numBytesToRead < 1000)
					return null;

				byte[] widthByte 	= new byte[4];
				Buffer.BlockCopy( bytes, 0, widthByte, 0, 4 );

				byte[] heightByte 	= new byte[4];
				Buffer.BlockCopy( bytes, 4, heightByte, 0, 4 );

				byte[] imageByte 	= new byte[fs.Length - 8];

				Buffer.BlockCopy( bytes, 8, imageByte, 0, imageByte.Length );

				int width		= BitConverter.ToInt32( widthByte, 0 );
				int height		= BitConverter.ToInt32( heightByte, 0 );

				tex2D 				= new Texture2D( width, height, TextureFormat.RGB24, false );
				tex2D.LoadImage (imageByte);
			}
		}

		return tex2D;
	}


	/// <summary>
	/// A case-sensitive substring test on the whole URL, so "png" anywhere selects PNG encoding;
	/// everything else is re-encoded as JPG.
	/// </summary>
	bool IsFormatPNG( string fileName )
	{
		return fileName.Contains("png");
	}

	string GetDataPath()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			return Application.temporaryCachePath + "/downTexture/";

		return Application.persistentDataPath + "/downTexture/";
	}
		
}
