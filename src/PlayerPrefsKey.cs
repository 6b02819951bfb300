/*
 * Keeps player settings and progress markers, saved in two ways: PlayerPrefs keys suffixed with
 * the device identifier, and per-user save data through BLUtils. When the DevCheatStage cheat is
 * active, the last stage index goes through it instead. Setting values in _PrefsKeyList are cached
 * on first read, so later reads skip PlayerPrefs.
 */
using LitJson;
using Newtonsoft.Json;
using System;
using UnityEngine;
using DataTable;
using Model;

public class PlayerPrefsKey
{
    private static int _DBVersion = -100;

    private static int _lastStoryMapEnterAreaIdx = 0;
    public static int _LastStoryMapEnterAreaIdx
    {
        get 
        {
            // A value of 0 means unset and reads as 100, and 100 is then kept. Assigning 0
            // therefore resets the value to 100.
            if (_lastStoryMapEnterAreaIdx == 0)
                _lastStoryMapEnterAreaIdx = 100;

            return _lastStoryMapEnterAreaIdx;
        }
        set { _lastStoryMapEnterAreaIdx = value; }
    }

    private static int _lastPlayEliteStageIndex = 0;
    public static int _LastPlayEliteStageIndex
    {
        get
        {
            // Reads the saved file on every get. When no file exists, the last cached value is
            // returned.
            string eliteStage = BLUtils.LoadUserDataIndependence(ConstValues.FileSave._file_save_PveLastEliteStageIndex);

            if (eliteStage != null)
                _lastPlayEliteStageIndex = JsonConvert.DeserializeObject<int>(eliteStage);

            return _lastPlayEliteStageIndex;
        }
        set
        {
            _lastPlayEliteStageIndex = value;

            // Saved as plain decimal text, which the getter parses back as JSON.
            BLUtils.SaveUserDataIndependence(_lastPlayEliteStageIndex.ToString(), ConstValues.FileSave._file_save_PveLastEliteStageIndex);
        }
    }

    public static int _LastPlayStageIndex
    {
        get
        {
            return GetLastStageIndex();
        }
        set
        {
            SetLastStageIndex(value);
        }
    }

    /// <summary>
    /// Kept in memory only and never saved. It starts at Hard.
    /// </summary>
    private static ePveDifficult _lastPlayDifficult = ePveDifficult.Hard;
    public static ePveDifficult _LastPlayDifficult
    {
        get
        {
            return _lastPlayDifficult;
        }
        set
        {
            _lastPlayDifficult = value;
        }
    }

    public static int DBVersion
    {
        get
        {
            // Reads -100 when the key was never written.
            _DBVersion = GetCommonInt("v_", -100);

            return _DBVersion;
        }

        set
        {
            _DBVersion = value;
            SetCommonInt("v_", _DBVersion);
        }
    }

    private static string GetCommonKey(string head_key)
    {
        // Device-scoped, so the same key on another device is a different PlayerPrefs entry.
        return head_key + SystemInfo.deviceUniqueIdentifier;
    }

    private static int GetCommonInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(PlayerPrefsKey.GetCommonKey(key), defaultValue);
    }

    /// <summary>
    /// Despite its name, defaultValue is the value that gets written. The save flag flushes
    /// PlayerPrefs to disk at once.
    /// </summary>
    private static void SetCommonInt(string key, int defaultValue, bool save = true)
    {
        PlayerPrefs.SetInt(PlayerPrefsKey.GetCommonKey(key), defaultValue);

        if (save)
            PlayerPrefs.Save();
    }

    private static string GetIndependKey(string head_key)
    {
        // The per-user variant, suffixed with the publisher's user save key.
        return head_key + Singleton<PublisherManager>._Instance.GetUserSaveKey();
    }

    private static int GetIndependInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(GetIndependKey(key), defaultValue);
    }

    private static void SetIndependInt(string key, int defaultValue, bool save = true)
    {
        PlayerPrefs.SetInt(GetIndependKey(key), defaultValue);

        if (save)
            PlayerPrefs.Save();
    }

    public static void InitPlayerPrefsKey()
    {
        _LastStoryMapEnterAreaIdx = 0;                               // 마지막으로 스토리 맵에 들어간 지역 인덱스(Idx)
        // Setting this property writes to saved user data straight away.
        _LastPlayEliteStageIndex = 0;                                 // 마지막으로 진행했던 스테이지 인덱스 - 정예
        // Outside cheat mode this writes 0 to the saved data, so GetLastStageIndex then returns 0
        // rather than the first stage.
        _LastPlayStageIndex = 0;
        _LastPlayDifficult = ePveDifficult.None;
    }


    public static float GetSingleFirstStage()
    {
        return GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage);
    }

    public static void SetLastMap(int Stage_idx, bool isElite)
    {
        if (DevCheatStage.IsActiveCheat())
        {
            DevCheatStage.SetupLastPlayStage(Stage_idx);
        }
        else
        {
            _LastPlayStageIndex = Stage_idx;

            // A non-elite stage leaves the elite index as it was, which the getter first reads
            // back from the file.
            _LastPlayEliteStageIndex = isElite ? Stage_idx : _LastPlayEliteStageIndex;
        }
    }

    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }

    public static float slideOffset = 100;
    public static float GetVolume(ePrefsKey eKey)
    {
        // The first read loads the value from PlayerPrefs, defaulting to 100, and caches it.
        if (_PrefsKeyList[(int)eKey].bLoaded == false)
        {
            _PrefsKeyList[(int)eKey].Value = PlayerPrefs.GetInt(GetCommonKey(eKey.ToString()), (int)slideOffset);
            _PrefsKeyList[(int)eKey].bLoaded = true;
        }

        int value = _PrefsKeyList[(int)eKey].Value;
        // For example, a stored 75 gives 75 / 100 = 0.75, and the default 100 gives 1.
        return (value / slideOffset);
    }

    public static bool GetPrefsKey(ePrefsKey eKey, bool defaultValue)
    {
        // Stored as 0 or 1, and any nonzero value reads back as true.
        int iValue = GetPrefsKey(eKey, Convert.ToInt32(defaultValue));

        return Convert.ToBoolean(iValue);
    }

    public static int GetPrefsKey(ePrefsKey eKey, int defaultValue)
    {
        // Only the first call's defaultValue matters, because once the value is cached later
        // defaults are ignored.
        if (_PrefsKeyList[(int)eKey].bLoaded == false)
        {
            _PrefsKeyList[(int)eKey].Value = GetCommonInt(eKey.ToString(), defaultValue);
            _PrefsKeyList[(int)eKey].bLoaded = true;
        }

        return _PrefsKeyList[(int)eKey].Value;
    }

    public static void SetPrefsKey(ePrefsKey eKey, bool Value)
    {
        int iValue = Convert.ToInt32(Value);
        SetPrefsKey(eKey, iValue);
    }

    public static void SetPrefsKey(ePrefsKey eKey, int Value)
    {
        // Updates the cached value and PlayerPrefs together, so later reads agree.
        _PrefsKeyList[(int)eKey].Value = Value;
        SetCommonInt(eKey.ToString(), Value);
    }

    // 일단 userGuid나 ffuid 바뀌었을 때 last stage에 대해 처리하고자 작성, save...에서 호출해서 사용해도 됨
    // 캐쉬 날아가도 유지 하고 싶으면 필요한 곳에 호출해서 사용
    public static void SetLastStageIndex(int index)
    {
        if (DevCheatStage.IsActiveCheat())
        {
            DevCheatStage.RePlaceLastMaptage(index);
        }
        else
        {
            // json 파일로 저장 변경
            BLUtils.SaveUserDataIndependence(index.ToString(), ConstValues.FileSave._file_save_PveLastStageIndex);
        }
    }

    public static int GetLastStageIndex()
    {
        if (DevCheatStage.IsActiveCheat())
        {
            int firstStage = (int)PlayerPrefsKey.GetSingleFirstStage();
            // A cheat stage of 0 means none is set and falls back to the first stage.
            return DevCheatStage._CheatLastStage != 0 ? DevCheatStage._CheatLastStage : firstStage;
        }
        else
        {
            // The first stage from the Balance table is the fallback when no stage was saved.
            int firstStage = (int)PlayerPrefsKey.GetSingleFirstStage();

            string stageIndex = BLUtils.LoadUserDataIndependence(ConstValues.FileSave._file_save_PveLastStageIndex);

            if (stageIndex != null)
            {
                firstStage = JsonConvert.DeserializeObject<int>(stageIndex);
            }

            return firstStage;
        }
    }

    public static void InitDefaultPrefs()
    {
        NGUITools._isUseSound = GetPrefsKey(ePrefsKey.Game_EffSound, true);
        // Both sound and never-sleep default to on when they were never set.
        Screen.sleepTimeout = GetPrefsKey(ePrefsKey.Game_NeverSleep, true) ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
    }

    /// <summary>
    /// Fixed at 23 entries indexed by (int)ePrefsKey, so every key's value must be below 23.
    /// </summary>
    public static PrefsKeyInfo[] _PrefsKeyList = new PrefsKeyInfo[23];
}
