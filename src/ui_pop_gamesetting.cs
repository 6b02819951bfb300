/*
 * Settings panel that ties each UIToggle in _toggleInfos to a preference stored through
 * PlayerPrefsKey. SetData loads the values one frame later and only then sets isLoaded. Until that
 * point the gated toggle callbacks write nothing, so setting the toggles during load does not
 * write them back. The individual callbacks save right away and apply side effects such as music,
 * sound, frame rate and sleep timeout. SaveOption rewrites every toggle and runs from
 * UI_Pop_GameOption on close and from OnDisable once loaded. The push alarm is read from
 * GameServerChannelManager instead of prefs and is changed through the auth server.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ui_pop_gamesetting : MonoBehaviour
{

    /// <summary>
    /// Serializable so each option type and its toggle can be paired in the inspector.
    /// </summary>
    [Serializable]
    public class ToggleGameOptionInfo
    {
        public eToggleGameOption _type;
        public UIToggle _toggle;
    }

    public ToggleGameOptionInfo[] _toggleInfos;
    bool isLoaded = false;

    #region internal action
    /// <summary>
    /// Order matters because Convert2PrefsKey adds this enum's integer value to
    /// ePrefsKey.Game_BgmSound. ePrefsKey must therefore list the same options in the same order
    /// starting at Game_BgmSound; for example, Game_Vibrate (2) maps to Game_BgmSound + 2.
    /// </summary>
    public enum eToggleGameOption
    {
        Game_BgmSound = 0,
        Game_EffSound,
        Game_Vibrate,
        Game_NeverSleep,
        Game_SaveBattery,

        Game_Controller_Button,
        Game_Controller_JoyStick,
        Game_DamageInfo_MainPlayer,
		Game_DamageInfo_AllPlayer,

		Alarm_GameSystem,
		Alarm_Push,
		Alarm_Notice,
		Invite_Friend,
		Invite_FreeWar,
		Invite_Guild,
		
		GameQuality_High,
		GameQuality_Normal,
		GameQuality_Low,
        Max,
    };
    #endregion

	public void SetData()
	{
		StartCoroutine(IEnum_SetDefaultData());
	}

	IEnumerator IEnum_SetDefaultData()
	{
		// Values are read at the end of the frame, and isLoaded is set only after every toggle has
		// been assigned.
		yield return new WaitForEndOfFrame();

		bool isVisible = false;

		
		// toggle apply
		for (int i = 0; i < _toggleInfos.Length; i ++)
		{
			var type = _toggleInfos [i]._type;
			// The push state comes from GameServerChannelManager; every other option comes from
			// prefs with their defaults.
			if (type == eToggleGameOption.Alarm_Push)
			{
				isVisible = Singleton<GameServerChannelManager>._Instance.IsPushAlaramOn();
			}
			else
			{
				var prefsKey = Convert2PrefsKey (type);
				isVisible = GetValueByDefault (prefsKey);
			}

			_toggleInfos[i]._toggle.Set(isVisible,true);
		}

		isLoaded = true;
	}

	ePrefsKey Convert2PrefsKey(eToggleGameOption type)
	{
		// Maps an option to its prefs key by offset; Game_NeverSleep (3), for example, becomes
		// Game_BgmSound + 3.
		return Convert2PrefsKey (ePrefsKey.Game_BgmSound,(int)type);
	}
	ePrefsKey Convert2PrefsKey(ePrefsKey startKey, int index)
	{
		return (ePrefsKey)( (int)startKey + index) ;
	}
	bool GetValueByDefault(ePrefsKey key)
	{
		return BLUtils.GetPlayerPrefsKeyByDefault (key);
	}

	/// <summary>
	/// Writes every listed toggle as 0/1, including Alarm_Push and the controller toggles, under
	/// its mapped key.
	/// </summary>
	public void SaveOption()
	{
		for (int i = 0; i < _toggleInfos.Length; ++i)
        {
			var type = _toggleInfos [i]._type;
			var isVisible = _toggleInfos[i]._toggle.value;
			var prefsKey = Convert2PrefsKey (type);
			SaveValue (prefsKey ,isVisible);
		}
    }

    /// <summary>
    /// Stores the toggle's bool as 0 or 1 under the UI_Button_Option key on the same object.
    /// </summary>
    public void SaveToggle(GameObject obj)
    {
        UIToggle temp = obj.GetComponent<UIToggle>();
        int value = System.Convert.ToInt32(temp.value);
        SaveValue(obj, value);
    }

    public void SaveValue(GameObject obj, int value)
    {
        UI_Button_Option temp = obj.GetComponent<UI_Button_Option>();

        this.SaveValue(temp._eKey, value);
    }

    public void SaveValue(GameObject obj)
    {
        // Uses activeInHierarchy, so an object under an inactive parent saves 0.
        int value = System.Convert.ToInt32(obj.activeInHierarchy);
        this.SaveValue(obj, value);
    }

    public void SaveValue(ePrefsKey key, bool value)
    {
        PlayerPrefsKey.SetPrefsKey(key, System.Convert.ToInt32(value));
    }

    public void SaveValue(ePrefsKey key, int value)
    {
        PlayerPrefsKey.SetPrefsKey(key, value);
    }

    public void SaveSlide(GameObject obj)
    {
        UISlider slider = obj.GetComponent<UISlider>();
        UI_Button_Option temp = obj.GetComponent<UI_Button_Option>();
        // The slider value is scaled by slideOffset, and Convert.ToInt32 rounds it to the nearest
        // integer, with halves going to the even one.
        int value = System.Convert.ToInt32(slider.value * PlayerPrefsKey.slideOffset);
        PlayerPrefsKey.SetPrefsKey(temp._eKey, value);
    }

    //////////////////////////////////////////////////////////////////////////
    // for macro

    public void ShowCheck(GameObject go)
    {
        go.SetActive(true);
    }

    public void HideCheck(GameObject go)
    {
        go.SetActive(false);
    }

    public void SetUserMode(GameObject go)
    {
    }

    void OnDisable()
    {
        // Once loaded, disabling the panel persists all toggles.
        if (isLoaded)
        {
            SaveOption();
        }
    }

    public void OnToggleBGsound(bool isActive)
    {
        if (isLoaded == false)
            return;

        SetPrefsKey(ePrefsKey.Game_BgmSound, isActive);
        SingletonMono<BLAudioPlayer>.Instance.SetSwitchBgm(isActive);
    }

    public void OnToggleEffSound(bool isActive)
    {
        if (isLoaded == false)
            return;

        SetPrefsKey(ePrefsKey.Game_EffSound, isActive);
        NGUITools._isUseSound = isActive;
    }

    public void OnToggleControllerJoyStick(bool isActive)
    {
        if (isLoaded == false) return;

        // Both controller toggles write the single Game_Controller_JoyStick key. The button toggle
        // stores the inverse, so checking Button saves the joystick setting as false.
        SetPrefsKey(ePrefsKey.Game_Controller_JoyStick, isActive);
    }

    public void OnToggleControllerButton(bool isActive)
    {
        if (isLoaded == false) return;

        SetPrefsKey(ePrefsKey.Game_Controller_JoyStick, !isActive);
    }

    public void OnToggleVibrate(bool isActive)
    {
        OnTogglePrefs(ePrefsKey.Game_Vibrate, isActive);
    }

    /// <summary>
    /// SetupFrameRate runs even before loading, when OnTogglePrefs wrote nothing.
    /// </summary>
    public void OnToggleSaveBattery(bool isActive)
    {
        OnTogglePrefs(ePrefsKey.Game_SaveBattery, isActive);
        BLUtils.SetupFrameRate();
    }

    public void OnToggleAvoidSleepTimeout(bool isActive)
    {
        OnTogglePrefs(ePrefsKey.Game_NeverSleep, isActive);
        // Reads the value back from prefs, with a default of true, to choose between the system
        // timeout and NeverSleep.
        Screen.sleepTimeout = GetPrefsKey(ePrefsKey.Game_NeverSleep, true) == false ? SleepTimeout.SystemSetting : SleepTimeout.NeverSleep;
    }

    public void OnToggleGameSystemAlarm(bool isActive)
    {
        OnTogglePrefs(ePrefsKey.Alarm_GameSystem, isActive);
    }

    public void OnTogglePushAlarm(bool isActive)
    {
        // Not gated by isLoaded. The local push flag changes only in the server callback.
        Network.ServerControl._AuthServer.PushOnOff((reslt) =>
        {
            Singleton<GameServerChannelManager>._Instance.SetPushAlaramOn(isActive);
        }, isActive);
      
    }

    public void OnToggleNoticeAlarm(bool isActive)
    {
        OnTogglePrefs(ePrefsKey.Alarm_Notice, isActive);
    }

    public void OnToggleInvateFriend(bool isActive)
    {
        OnTogglePrefs(ePrefsKey.Invite_Friend, isActive);
    }

    public void OnToggleInvateGuild(bool isActive)
    {
        OnTogglePrefs(ePrefsKey.Invite_Guild, isActive);
    }

    public void OnToggleInvateFreeWar(bool isActive)
    {
        OnTogglePrefs(ePrefsKey.Invite_FreeWar, isActive);
    }

    public void OnToggleGameQualityHigh(bool isActive)
    {
        OnTogglePrefs_GameQuality(ePrefsKey.GameQuality_High, isActive);
    }

    public void OnToggleGameQualityNormal(bool isActive)
    {
        OnTogglePrefs_GameQuality(ePrefsKey.GameQuality_Normal, isActive);
    }

    public void OnToggleGameQualityLow(bool isActive)
    {
        OnTogglePrefs_GameQuality(ePrefsKey.GameQuality_Low, isActive);
    }

    /// <summary>
    /// Unchecks are ignored. A check writes true for the chosen key and false for the others across
    /// the ePrefsKey range High..Low. For example, checking Normal stores High=false, Normal=true
    /// and Low=false.
    /// </summary>
    void OnTogglePrefs_GameQuality(ePrefsKey key, bool isActive)
    {
        if (isActive == false)
            return;

        for (ePrefsKey keySet = ePrefsKey.GameQuality_High; keySet <= ePrefsKey.GameQuality_Low; ++keySet)
        {
            bool setON_OFF = key == keySet;
            OnTogglePrefs(keySet, setON_OFF);
        }
    }

    /// <summary>
    /// defult false;
    /// </summary>
    /// <param name="key"></param>
    /// <param name="isActive"></param>
    bool OnTogglePrefs(ePrefsKey key, bool isActive)
    {
        // Returns false without writing anything while loading is unfinished.
        if (isLoaded == false) return false;

        SetPrefsKey(key, isActive);
        return true;
    }

    // 2014/12/18 - 메뉴 - 로그아웃    
    public void OnClickLogOut()
    {
        BLUtils.CreateLogoutPop();
    }

    #region macro func

    /// <summary>
    /// Thin wrappers over PlayerPrefsKey for the bool and int overloads.
    /// </summary>
    void SetPrefsKey(ePrefsKey key, bool isActive)
    {
        PlayerPrefsKey.SetPrefsKey(key, isActive);
    }

    void SetPrefsKey(ePrefsKey key, int Value)
    {
        PlayerPrefsKey.SetPrefsKey(key, Value);
    }
    bool GetPrefsKey(ePrefsKey key, bool defaultValue)
    {
        return PlayerPrefsKey.GetPrefsKey(key, defaultValue);
    }
    int GetPrefsKey(ePrefsKey key, int defaultValue)
    {
        return PlayerPrefsKey.GetPrefsKey(key, defaultValue);
    }
    #endregion

}
