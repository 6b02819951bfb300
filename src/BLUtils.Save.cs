using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Saved user data, paths and files. AllPlayer data is shared by every login on the device;
/// Independence data is kept per player (PublisherManager.GetUserSaveKey).
/// </summary>
public static partial class BLUtils
{
	#region UserData
	public static void SaveUserDataAllPlayer(string data, string key)
	{
		PlayerPrefs.SetString(key, data);
		PlayerPrefs.Save();
	}

	/// 저장된 값이 없으면 null
	public static string LoadUserDataAllPlayer(string key)
	{
		return PlayerPrefs.GetString(key, null);
	}

	private static string GetIndependenceKey(string key)
	{
		return key + Singleton<PublisherManager>._Instance.GetUserSaveKey();
	}

	public static void SaveUserDataIndependence(string data, string key)
	{
		SaveUserDataAllPlayer(data, GetIndependenceKey(key));
	}

	/// 저장된 값이 없으면 null
	public static string LoadUserDataIndependence(string key)
	{
		return LoadUserDataAllPlayer(GetIndependenceKey(key));
	}

	public static void SaveUnitList(List<eUnitName> unitList, string key)
	{
		SaveUserDataIndependence(JsonConvert.SerializeObject(unitList), key);
	}

	/// 저장된 목록이 없으면 빈 목록
	public static List<eUnitName> LoadUnitList(string key)
	{
		string json = LoadUserDataIndependence(key);
		if (string.IsNullOrEmpty(json))
			return new List<eUnitName>();

		return JsonConvert.DeserializeObject<List<eUnitName>>(json);
	}

	public static string GetTowerOfMarchSaveFileName(int dailyIdx)
	{
		return string.Format("{0}_{1}", ConstValues.FileSave._file_save_select_Hero_Key, dailyIdx);
	}

	/// LoginPanel.LoadLoginData 가 읽는 형식 {"data":{"email","password"}}
	public static void SaveLoginData(string key, string email, string password)
	{
		var data = new Dictionary<string, Dictionary<string, string>>();
		data["data"] = new Dictionary<string, string> { { "email", email }, { "password", password } };
		SaveUserDataAllPlayer(JsonConvert.SerializeObject(data), key);
	}

	/// 옵션 값. 저장된 값이 없으면 Balance 테이블의 Option_ 기본값.
	public static bool GetPlayerPrefsKeyByDefault(ePrefsKey key)
	{
		bool defaultValue = GameData.GetBalanceTableValueByInt("Option_" + key.ToString()) != 0;
		return PlayerPrefsKey.GetPrefsKey(key, defaultValue);
	}

	private const string SEASON_POP_KEY = "pvp_new_season_pop";

	/// 이번 시즌 안내를 아직 안 봤으면 true
	public static bool IsShowNowSeason(int season)
	{
		return LoadUserDataIndependence(SEASON_POP_KEY) != season.ToString();
	}

	public static void SetDontNextTimeShowBySeason(int season)
	{
		SaveUserDataIndependence(season.ToString(), SEASON_POP_KEY);
	}
	#endregion

	#region Path / File
	public static string GetPlatformSaveDataPath()
	{
		return Application.persistentDataPath;
	}

	/// 번들과 패치 정보는 퍼블리셔 구분 폴더에 둔다 (AssetBundlePathcherBase, AssetBundleInfoLoader 가 읽는 곳)
	public static string GetAssetBundlePath()
	{
		return Path.Combine(GetPlatformSaveDataPath(), Singleton<PublisherManager>._Instance.GetPublisherSort().ToString());
	}

	public static string GetGameDataSavePath()
	{
		return Path.Combine(GetPlatformSaveDataPath(), "GameData");
	}

	public static string GetAssetPatchFileName()
	{
		return "AssetPatch.txt";
	}

	public static string GetAssetInfoFileName()
	{
		return "AssetInfo.txt";
	}

	/// 없으면 null
	public static string LoadFile(string path)
	{
		return File.Exists(path) ? File.ReadAllText(path) : null;
	}

	public static void RemoveFile(string path)
	{
		if (File.Exists(path))
			File.Delete(path);
	}

	public static void RemoveDirectory(string path)
	{
		if (Directory.Exists(path))
			Directory.Delete(path, true);
	}

	/// needMB 만큼 쓸 공간이 있는지
	public static bool CanWriteStorage(int needMB)
	{
		string path = GetPlatformSaveDataPath();
		Directory.CreateDirectory(path);
		DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
		return drive.AvailableFreeSpace / (1024L * 1024L) >= needMB;
	}

	/// 키는 트리에 없다: Resources/AppConfig/BaseCryptKey 설정에서 읽는다 (없으면 빈 문자열).
	public static string GetBLBaseCryptKey()
	{
		TextAsset asset = Resources.Load<TextAsset>("AppConfig/BaseCryptKey");
		return null != asset ? asset.text.Trim() : string.Empty;
	}
	#endregion
}
