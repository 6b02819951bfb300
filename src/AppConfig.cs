/*
 * Keeps build version info for each market in a static dictionary keyed by eMarketType, saved to
 * and loaded from a JSON text file. SetupAppVersion first adds one default entry per market from
 * PlatformManager's lists. LoadAppVersion then replaces the whole dictionary if the file can be
 * read. Getters look up the current market's entry, and GetAppVersion reloads first when the
 * dictionary is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

public class AppConfig
{
	/// <summary>
	/// Writing uses this project path as given; reading strips the Resources prefix and the
	/// extension so Resources.Load can find it.
	/// </summary>
	static string _appConfigTextFileNaeAndPath = "Assets/Resources/AppConfig/AppVersion.txt";

	static Dictionary<eMarketType, buildVersionInfo> _buildInfos = new Dictionary<eMarketType, buildVersionInfo>();

	public static void SetupAppVersion()
	{
		_buildInfos.Clear();
		List<buildVersionInfo> buildVersionInfo = SetDefaultVersionInfo();
		foreach(var buildInfo in buildVersionInfo)
		{
			// Dictionary.Add throws if a market appears twice in the defaults.
			_buildInfos.Add(buildInfo._marketType, buildInfo);
		}
		LoadAppVersion();
	}

	public static List<buildVersionInfo> SetDefaultVersionInfo()
	{
		List<buildVersionInfo> buildVersionInfo = new List<buildVersionInfo>();
		// _PlatformList is read at the same index, so it must be at least as long as _MarketList.
		for( int i = 0; i < PlatformManager._MarketList.Length; i++){
			buildVersionInfo version = new buildVersionInfo();
			version._platform = PlatformManager._PlatformList[i];
			version._marketType = PlatformManager._MarketList[i];
			version._buildDate = string.Empty;
			version._versionCode = 0;
			version._versionName = "0.0.1";

			buildVersionInfo.Add( version );
		}
		return buildVersionInfo;
	}

	public static Dictionary<eMarketType, buildVersionInfo> GetBuildInfos(){
		return _buildInfos;
	}

	public static void UpdateVersion( buildVersionInfo buildInfo )
	{
		// Only markets already present are replaced; an unknown market is ignored.
		if( _buildInfos.ContainsKey( buildInfo._marketType ) ){
			_buildInfos.Remove( buildInfo._marketType );
			_buildInfos.Add( buildInfo._marketType, buildInfo );
		}
	}

	public static void SaveAppVersion( Dictionary<eMarketType, buildVersionInfo> buildInfo ){
		// Keeps the caller's dictionary itself, so later changes the caller makes to it show up
		// here.
		_buildInfos = buildInfo;
		SaveAppVersion();
	}

	public static void SaveAppVersion()
	{
		var json = JsonConvert.SerializeObject(_buildInfos, Formatting.Indented);
		ResourceTextFileReadWrite.WriteTextFile(_appConfigTextFileNaeAndPath, json );
	}

	public static void LoadAppVersion()
	{
		string json = ResourceTextFileReadWrite.ReadTextFile(_appConfigTextFileNaeAndPath);
		if( null != json ){
			// Replaces the dictionary wholesale, so defaults for markets missing from the file are
			// dropped.
			_buildInfos = JsonConvert.DeserializeObject<Dictionary<eMarketType, buildVersionInfo>>(json);
		}
	}

	public static string GetAppVersion()
	{
		CheckAppConfigAndTryLoad();
		return GetBuildVersionByPlatform()._versionName;
	}

	public static string GetDisplayBuildVersion()
	{
		return string.Format("{0}", GetBuildVersionByPlatform()._versionName);
	}

	public static void CheckAppConfigAndTryLoad()
	{
		if(_buildInfos == null || _buildInfos.Count == 0)
		{
			LoadAppVersion();
		}
	}

	public static buildVersionInfo GetBuildVersionByPlatform(){
		return GetBulidVersions(Singleton<PlatformManager>._Instance.GetMarketType());
	}

	public static buildVersionInfo GetBulidVersions(eMarketType marketType)
	{
		buildVersionInfo buildVersionInfo;
		// Leaves null when the market has no entry.
		_buildInfos.TryGetValue(marketType, out buildVersionInfo);
		return buildVersionInfo;
	}

	public class buildVersionInfo
	{
		public ePlatformType _platform;		// enum
		public eMarketType _marketType;		// enum
		public int _versionCode = 0;		// Client version
		public string _buildDate;			// Client depoly Date	define : 200805_0001 ex) YYYYMMDD_XXXX
		public string _versionName;			// Datatable + Client
	}
}
