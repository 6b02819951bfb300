/*
 * Forwards each device query and action to one platform helper, so callers can read device, OS,
 * network, storage and memory details, and use the clipboard, watch notifications and shortcut
 * checks, through this singleton without knowing the platform class.
 */
using UnityEngine;

/// <summary>
/// 디바이스 정보 얻음.
/// </summary>
public class DeviceHelper : Singleton<DeviceHelper>
{
	/// <summary>
	/// Set to the Android implementation when the field is initialized. Every method below
	/// delegates to this instance, so only this line picks the platform.
	/// </summary>
	DeviceHelperBase _helper = new DeviceHelperAndroid();

	public string GetDeviceID()
	{
		return _helper.GetDeviceID();
	}
	public string GetDeviceModel()
	{
		return _helper.GetDeviceModel();
	}
	public int GetOSAPILevel()
	{
		return _helper.GetOSAPILevel();
	}
	public string GetOsType()
	{
		return _helper.GetOsType();
	}
	public string GetOsVersion()
	{
		return _helper.GetOsVersion();
	}
	public string GetClientIP()
	{
		return _helper.GetClientIP();
	}
	public bool IsWifiConnecting()
	{
		return _helper.IsWifiConnecting();
	}
	public void SetClipBoard(string str)
	{
		_helper.SetClipBoard(str);
	}
	public int GetAvailableStorageSizeMB()
	{
		return _helper.GetAvailableStorageSizeMB();
	}
	public long GetTotalMemorySizeMB()
	{
		return _helper.GetTotalMemorySizeMB();
	}
	public void SendNotificationforWatch(string message)
	{
		_helper.SendNotificationforWatch(message);
	}
	public void CheckShortCutInfo()
	{
		_helper.CheckShortCutInfo();
	}
}
