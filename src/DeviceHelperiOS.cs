/*
 * Implements the iOS device queries by calling native functions linked into the app, and applies a
 * one-shot launch option read from a file. CheckShortCutInfo reads cmdoption.txt in
 * persistentDataPath, switches the sound preferences, then deletes the file.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.IO;

public class DeviceHelperiOS : DeviceHelperBase
{
    public DeviceHelperiOS()
    {
    }

    private const string _commandOptionFileName = "cmdoption.txt";

    /// <summary>
    /// "__Internal" binds these externs to functions statically linked into the iOS app binary.
    /// </summary>
    [DllImport("__Internal")]
    private static extern long _iOSDeviceMemoryTotalSizeToByte();

    [DllImport("__Internal")]
    private static extern bool _isNetworkReachable();

    [DllImport("__Internal")]
    private static extern int _getSignalStrength();

	// --------------
	[DllImport("__Internal")]
	private static extern void _sendNotificationforWatch(string message);

    // -------------
    [DllImport("__Internal")]
    private static extern void _makeVibrate();

    public override void MakeVibrate()
    {
		_makeVibrate();
    }

	public override void SendNotificationforWatch(string message)
	{
		_sendNotificationforWatch(message);
	}

    public override void CheckShortCutInfo()
    {
        string dataFileName = string.Format("{0}/{1}", UnityEngine.Application.persistentDataPath, _commandOptionFileName);
        if (File.Exists(dataFileName) == false)
            return;

        using (StreamReader sr = File.OpenText(dataFileName))
        {
            string processMessage = string.Empty;
            // Only the first line is read; an empty file gives null, which falls through to the
            // default case.
            string text = sr.ReadLine();
            sr.Close();

            switch (text)
            {
                // Turns on the effect and background sound preferences and NGUI's sound flag;
                // action_RunMute below turns all three off, and any other text changes nothing.
                case "action_RunDefault":
                    PlayerPrefsKey.SetPrefsKey(ePrefsKey.Game_EffSound, true);
                    NGUITools._isUseSound = true;

                    PlayerPrefsKey.SetPrefsKey(ePrefsKey.Game_BgmSound, true);

                    processMessage = "Action_RunDefalut Process ...";
                    break;
                case "action_RunMute":
                    PlayerPrefsKey.SetPrefsKey(ePrefsKey.Game_EffSound, false);
                    NGUITools._isUseSound = false;

                    PlayerPrefsKey.SetPrefsKey(ePrefsKey.Game_BgmSound, false);
                    processMessage = "Action_RunDefalut Process ...";
                    break;
                default:
                    processMessage = "None Process ... ";
                    break;
            }
        }
        // Runs after the reader is disposed, so each written file is applied only once.
        File.Delete(dataFileName);
    }

    public override string GetCountryCode()
    {
        return base.GetCountryCode();
    }

    public override long GetAvailableMemorySizeMB()
    {
        // Returns 0 MB rather than the base default of 1024.
        long availMemory = 0;

        return availMemory;
    }

    public override void SetWifi()
    {

    }

    public override bool IsWifiConnecting()
    {
        // Returns the native network-reachability result.
        return _isNetworkReachable();
    }

    public override int GetWifiLevel()
    {
        return _getSignalStrength();
    }
}
