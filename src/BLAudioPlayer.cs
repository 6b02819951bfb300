/*
 * Caches AudioClips by name in four dictionaries and plays them through five AudioSources that it
 * adds to its own GameObject. Init runs once per process behind a static flag: it fills the shared
 * dictionary from the Resources "Sound" folder and creates the sources, and the bundle loaders add
 * more clips later. A play request starts from a Sound table index or a name, passes CanPlay and
 * the on/off prefs, looks the clip up in the dictionary for its sound type (falling back to
 * Resources), and plays it on the source for that type. Effects share a 0.2 second throttle keyed
 * by clip name, and the last BGM index is kept so the BGM switch can resume it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Model;
using DataTable;

using Network;

public class BLAudioPlayer : SingletonMono<BLAudioPlayer> {

	#region Constant Variables
	public const float _defaultVolume = 1f;
	public const float _defaultVolumeBGM = 0.75f;
	#endregion Constant Variables

	private const string _localSoundPath = "Sound";
	private const string _soundBundleName = "sound";

	/// <summary>
	/// Built once in Init as "sound_&lt;language&gt;" in lower case; for example, language "KOR"
	/// gives "sound_kor".
	/// </summary>
	private string _soundBundleNameLang = string.Empty;

	/// <summary>
	/// Write-only. Setting it to false lets LoadTutorialSounds load the tutorial bundle again,
	/// because clearing _tutorialDic alone leaves the flag set.
	/// </summary>
	public static bool _IsLoadedTutorial {
		set {
			_isLoadedTutorial = value;
		}
	}

	/// <summary>
	/// One instance is reused by every ResetSoundFX coroutine. Its 0.2 s is the window during which
	/// the same clip name cannot be played again.
	/// </summary>
	private WaitForSeconds _waitHandler = new WaitForSeconds(0.2f);

	/// <summary>
	/// Shared cache keyed by clip name for BGM, effects, hero-select voices and every type that
	/// GetDic does not route elsewhere.
	/// </summary>
	private Dictionary<string, AudioClip> _soundDic = new Dictionary<string, AudioClip>();

	private Dictionary<string, AudioClip> _heroVoiceInGameDic			= new Dictionary<string, AudioClip>();
	private Dictionary<string, AudioClip> _scenarioDic					= new Dictionary<string, AudioClip>();
	private Dictionary<string, AudioClip> _tutorialDic					= new Dictionary<string, AudioClip>();

	// 사운드가 재생되는 동안엔 true로 
	private Dictionary<string, bool> _soundFXHandlerDic = new Dictionary<string, bool>();

	/// <summary>
	/// Index of the last BGM started from the Sound table; 0 means none. StopBgm(false) keeps it so
	/// that SetSwitchBgm can resume that track.
	/// </summary>
	private int _backupBgmIdx;

	/// <summary>
	/// These are static, like _isLoaded, so every later call uses the sources created by the first
	/// instance's Init.
	/// </summary>
	private static AudioSource _audioSourceBgm;
	private static AudioSource _audioSourceFx;
	private static AudioSource _audioSourceTutorial;
	private static AudioSource _audioSourceScenario;
	private static AudioSource _audioSourceSelectVoice;

	
	// 초기화 완료 체크 플래그
	private static bool _isLoaded;

// 튜토리얼 사운드는 튜토리얼에서만 사용함. 다른 씬에선 미리받을 필요성이 안느껴져서 일단 써놓는다

	private static bool _isLoadedTutorial = false;

	public void Awake() {
		Init();
	}

	private void Init() {

		// Static guard: a second BLAudioPlayer reaching Awake skips all setup, including adding
		// its own AudioSources.
		if (false == _isLoaded) {
			_isLoaded = true;

			_soundBundleNameLang = string.Format("{0}_{1}", _soundBundleName, LangManager.GetLanguageTypeString()).ToLower();

			ClearAllSoundDic();

			// 목록으로 로딩하는 대신 이런식으로 한다..
			LoadAllSoundFromResource();     // 로컬 사운드를 로딩
			
			SetAudioPlayer();
		}

	}

// ----------------------------------------------------------------------------

	private void ClearAllSoundDic() {

		_soundFXHandlerDic.Clear();
		ClearSounds(_soundDic);         // 동적 로딩하는 사운드 파일들
		
		ClearHeroVoiceIngame();
		ClearScenarioSounds();
		ClearTutorialSounds();

	}

	public void ClearHeroVoiceIngame() {
		ClearSounds(_heroVoiceInGameDic);
	}

	public void ClearScenarioSounds() {
		ClearSounds(_scenarioDic);
	}

	public void ClearTutorialSounds() {
		ClearSounds(_tutorialDic);
	}

	private void ClearSounds(Dictionary<string, AudioClip> dic) {
		dic.Clear();
	}

	/// <summary>
	/// Both in-game hero voice types share one dictionary. Bgm, effect, voice_heroSelect and all
	/// other types go to _soundDic, so a name shared by two of those types resolves to whichever
	/// clip was added first.
	/// </summary>
	private Dictionary<string, AudioClip> GetDic(eSoundType soundType) {
		switch (soundType) {
			case eSoundType.voice_heroIngame_nor:
			case eSoundType.voice_heroIngame_skill: {
					return _heroVoiceInGameDic;
				}

			case eSoundType.voice_scenario: {
					return _scenarioDic;
				}

			case eSoundType.voice_tutorial: {
					return _tutorialDic;
				}

			default: {      // bgm, 그외 효과음 등...
					return _soundDic;
				}
		}
	}

	/// <summary>
	/// BGM uses its own looping source; unlisted types fall through to the effect source.
	/// </summary>
	public AudioSource GetAudioSource(eSoundType soundType) {
		AudioSource source = null;

		switch (soundType) {
		case eSoundType.bgm:
			source = _audioSourceBgm;
			break;

			case eSoundType.voice_scenario:
			source = _audioSourceScenario;
			break;

		case eSoundType.voice_tutorial:
			source = _audioSourceTutorial;
			break;

		case eSoundType.voice_heroSelect:
			source = _audioSourceSelectVoice;
			break;

		// In-game hero voices fall through to the effect source, so SetVolumeFx and StopSound()
		// also act on them.
		default:
			source = _audioSourceFx;
			break;
		}

		return source;
	}

// ----------------------------------------------------------------------------

	public void PreLoad() {

	}

	/// <summary>
	/// An unset key reads as true, so BGM and effects start enabled until a value is stored.
	/// </summary>
	private bool GetPrefsKey(ePrefsKey key, bool defaultValue = true) {
		return PlayerPrefsKey.GetPrefsKey(key, defaultValue);
	}

	private void SetPrefsKey(ePrefsKey key, bool value) {
		// The bool is stored as 1 or 0.
		PlayerPrefsKey.SetPrefsKey(key, (true == value) ? 1 : 0);
	}

	/// <summary>
	/// Turning BGM off stops the source but keeps _backupBgmIdx. Turning it on replays that index
	/// with forceBGM, so the track restarts even when the index is unchanged. If no index was
	/// recorded it plays index 1, for example after a BGM played by name, which leaves the index at
	/// 0.
	/// </summary>
	public void SetSwitchBgm(bool isOn) {
		SetPrefsKey(ePrefsKey.Game_BgmSound, isOn);

		if (false == IsOnSoundBgm()) {
			StopBgm(false);
		} else {
			int bgmIdx = _backupBgmIdx;

			if (bgmIdx <= 0) {
				bgmIdx = 1;
			}

			PlaySound(bgmIdx, _defaultVolume, true);
		}
	}
	public bool IsOnSoundBgm() {
		return GetPrefsKey(ePrefsKey.Game_BgmSound);
	}

	public void SetSwitchFx(bool isOn) {
		SetPrefsKey(ePrefsKey.Game_EffSound, isOn);
	}

	public bool IsOnSoundFx() {
		return GetPrefsKey(ePrefsKey.Game_EffSound);
	}


	// 전체 어셋번들 로딩
	public void LoadAllSoundFromAssetBundle() {

		// Only the voice caches are emptied and _soundDic keeps its clips. Because AddSound never
		// replaces an existing name, clips loaded from Resources in Init win over bundle clips
		// with the same name, and the shared bundle wins over the language bundle.
		ClearHeroVoiceIngame();
		ClearScenarioSounds();
		ClearTutorialSounds();
		
		LoadSounds(_soundBundleName, eSoundType.effect);
		LoadSounds(_soundBundleNameLang, eSoundType.effect);
	}
	
	// UnitName을 가지고 특정 개체별 사운드만 로딩
	public void LoadSounds(eUnitName unitName, eSoundType soundType) {
		// The bundle name is "sound_<language>_<unit name>" in lower case; see GetBundleName.
		LoadSounds(GetBundleName(unitName), soundType);
	}
	
	public void LoadIngameSounds(eUnitName unitName) {
		// GetDic maps both voice types to the same dictionary, so AddSound skips any names the
		// second call repeats.
		LoadSounds(unitName, eSoundType.voice_heroIngame_nor);
		LoadSounds(unitName, eSoundType.voice_heroIngame_skill);
	}

	public void LoadScenarioSounds() {
		string bundleName = string.Format("{0}_{1}_{2}", _soundBundleName, LangManager.GetLanguageTypeString(), "scenario").ToLower();
		LoadSounds(bundleName, eSoundType.voice_scenario);
	}

	public void LoadTutorialSounds() {

		// 동기화 실수가 있었다.. 덕분에 체크플래그 하나 더써주고 문제 해결..
		if (_isLoadedTutorial) {
			return;
		}

		// The flag is set before the load, so a load that yields no clips is not retried until
		// _IsLoadedTutorial is set to false.
		_isLoadedTutorial = true;

		string bundleName = string.Format("{0}_{1}_{2}", _soundBundleName, LangManager.GetLanguageTypeString(), "tutorial").ToLower();
		LoadSounds(bundleName, eSoundType.voice_tutorial);
	}

	public AudioClip GetClip(int soundIdx, eSoundType soundType) {
		Sound_Table soundData = GetSoundData(soundIdx);

		// A row can exist and still be refused by CanPlay because a voice option is off; in that
		// case no clip is returned.
		if (false == CanPlay(soundIdx)) {
			return null;
		}
	
		return (null != soundData) ? GetClip(soundData.Sound_Resource, soundType) : null;
	}

	// 사운드는 요런식으로 로딩해야 함..  상태를 보고 로딩해줌...
	private AudioClip GetClip(string soundName, eSoundType soundType) {
		AudioClip targetClip = null;
		Dictionary<string, AudioClip> dic = GetDic(soundType);

		// A cache hit returns at once. Otherwise the clip is loaded from Resources at
		// "Sound/<name>" and cached under the clip's own name. A failed load returns null and is
		// not cached, so it is tried again on every call.
		if (dic.ContainsKey(soundName)) {
			targetClip = dic[soundName];
		} else {
			string path = string.Format("{0}/{1}", _localSoundPath, soundName);
            targetClip = ResourceManager.LoadFromResourcesFolder(path) as AudioClip;
			
			AddSound(targetClip, soundType);
		}

		return targetClip;
	}

	private string GetBundleName(eUnitName unitName) {
		return string.Format("{0}_{1}_{2}", _soundBundleName, LangManager.GetLanguageTypeString(), unitName.ToString()).ToLower();
	}

	public void LoadSounds(string bundleName, eSoundType soundType) {
		// Every AudioClip in the bundle goes into the dictionary chosen by soundType; AddSounds
		// ignores a null array.
		AudioClip[] clips = ResourceManager.LoadAssetAll<AudioClip>(bundleName);
		AddSounds(clips, soundType);
	}

	private void LoadAllSoundFromResource() {
		AudioClip[] clips = ResourceManager.LoadAllFromResourcesFolder<AudioClip>(_localSoundPath);
		AddSounds(clips, eSoundType.effect);
	}

	private void AddSounds(AudioClip[] clips, eSoundType soundType) {
		if (null == clips) {
			return;
		}

		for (int i = 0; i < clips.Length; ++i) {
			AddSound(clips[i], soundType);
		}
	}

	/// <summary>
	/// Null clips are skipped and an existing name is never overwritten, so the first clip added
	/// under a name stays until its dictionary is cleared.
	/// </summary>
	private void AddSound(AudioClip clip, eSoundType soundType) {

		if (null == clip) {
			return;
		}

        Dictionary<string, AudioClip> dic = GetDic(soundType);

		if (false == dic.ContainsKey(clip.name)) {
			dic.Add(clip.name, clip);
		}
	}

	/// <summary>
	/// Only the BGM source is created looping, though Play sets loop on each call. The
	/// AudioListener goes on this same object.
	/// </summary>
	private void SetAudioPlayer() {
		SetupAudioSource(ref _audioSourceBgm,		false, true);
		SetupAudioSource(ref _audioSourceFx,		false, false);
		SetupAudioSource(ref _audioSourceTutorial,	false, false);
		SetupAudioSource(ref _audioSourceScenario,	false, false);
		SetupAudioSource(ref _audioSourceSelectVoice, false, false);

		gameObject.AddComponent<AudioListener>();
	}

	/// <summary>
	/// The source is assigned through ref so that the static field itself receives the new
	/// component. Every source gets the same settings apart from loop.
	/// </summary>
	private void SetupAudioSource(ref AudioSource source, bool playOnAwake, bool loop) {
		source = gameObject.AddComponent<AudioSource>();

		source.playOnAwake = playOnAwake;
		source.loop = loop;

		source.priority		= 128;
		source.pitch		= 1f;
		source.dopplerLevel = 0f;
		source.spread		= 0f;
		source.minDistance	= 1f;
		source.maxDistance	= 1f;
	}

// ----------------------------------------------------------------------------
// 실제 사운드 처리 관련 함수들
// ----------------------------------------------------------------------------

	public Sound_Table GetSoundData(int soundIdx) {
		var sound = GameData.GetTable<DataTable.Sound>().GetData(soundIdx);
		if ( sound == null )
			return null;
		return sound;
	}

	/// <summary>
	/// Rejects an index of 0 or below and rows missing from the Sound table. A row whose Balance is
	/// voiceConcentration or voiceSound also needs the matching GameData option on; every other
	/// Balance value passes.
	/// </summary>
	private bool CanPlay(int soundIdx) {
		if (soundIdx <= 0) {
			return false;
		}

		Sound_Table data = GetSoundData(soundIdx);
		if (null == data) {
			return false;
		}

		switch ((eSoundBalance)data.Balance) {
			case eSoundBalance.voiceConcentration: {

				if (false == GameData.IsVoiceConcentration()) {
					return false;
				}

				break;
			}

			case eSoundBalance.voiceSound: {

				if (false == GameData.IsVoiceSound()) {
					return false;
				}

				break;
			}
		}
		
		return true;
	}

	/* 로컬 사운드 재생처리 */
	public void PlaySound(eSoundLocal localSound, float volumeScale = 1f) {
		PlaySoundFx(localSound.ToString(), volumeScale, eSoundType.effect);		
	}

	public void PlaySound(eSoundID soundID, float volumeScale = 1f) {
		PlaySound((int)soundID, volumeScale, false);
	}

	/* csv의 sound_idx를 이용해서 사운드 파일 재생 */
	public void PlaySound(int soundIdx, float volumeScale = 1f, bool forceBGM = false) {
		if (false == CanPlay(soundIdx)) {
			return;
		}

		Sound_Table data = GetSoundData(soundIdx);
		if (data == null) {
			return;
		}

		// Sound_Type 1 takes the BGM path, where Sound_Loop == 1 means the track loops. If the
		// index matches the recorded one, it is left alone unless forceBGM is true, so repeated
		// calls do not restart the track.
		if (data.Sound_Type == 1) {

			if (_backupBgmIdx != soundIdx || (_backupBgmIdx == soundIdx && false != forceBGM)) {
				PlaySoundBgm(data.Sound_Idx, data.Sound_Resource, data.Sound_Loop == 1);
			}
		} else {
			PlaySoundFx(data, volumeScale);

			/*
				1 : 스킬 보이스 ON/OFF   0 : 항상 ON			
			 */

			if (SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.Sound_SkillVoice)) {
				// For effect rows, Sound_Loop is read as the index of a linked Sound row played
				// alongside; 0 and 1 are ignored. For example, Sound_Loop 57 also plays row 57 if
				// CanPlay allows it.
				int related_Sound_Idx = data.Sound_Loop;
				bool isValidRelatedSoundIdx = (related_Sound_Idx > 1);
				
				if (isValidRelatedSoundIdx) {
					if (CanPlay(related_Sound_Idx)) {
						Sound_Table loopSoundData = GetSoundData(related_Sound_Idx);

						if (null != loopSoundData) {
							PlaySoundFx(loopSoundData, volumeScale);
						}
					}
				}
			}
		}
	}

	private void PlaySoundFx(Sound_Table data, float volumeScale) {
		// The row's Sound_Type, cast to eSoundType, picks both the cache dictionary and the
		// AudioSource.
		PlaySoundFx(data.Sound_Resource, volumeScale, (eSoundType)data.Sound_Type);
	}

	// 로컬 사운드를 재생해주는 함수
	public void PlaySound(string localSound, bool isBgm = false) {
		if (true == isBgm) {
			// Passing index 0 keeps _backupBgmIdx at the 0 that StopBgm(true) has just set, so
			// SetSwitchBgm does not resume a track played by name.
			PlaySoundBgm(0, localSound, true);
		} else {
			PlaySoundFx(localSound);
		}
	}


	private void PlaySoundBgm(int soundIdx, string resName, bool loop) {
		StopBgm(true);

		// The index is recorded even while BGM is switched off, so enabling BGM later through
		// SetSwitchBgm starts this track. Each new track resets the volume to _defaultVolumeBGM,
		// which is 0.75.
		if (soundIdx > 0) {
			_backupBgmIdx = soundIdx;
		}

		if (false == IsOnSoundBgm()) {
			return;
		}

		Play(GetClip(resName, eSoundType.bgm), eSoundType.bgm, loop, _defaultVolumeBGM);
	}

	public void StopBgm(bool clearBackupIdx = true) {
		Stop(eSoundType.bgm);

		if (clearBackupIdx) {
			_backupBgmIdx = 0;
		}
	}

	private void Play(AudioClip clip, eSoundType soundType, bool loop, float vol) {
		AudioSource source = GetAudioSource(soundType);

		if (null == source) {
			return;
		}

		// This replaces whatever clip the source held, and the volume is applied right after Play.
		source.clip		= clip;
		source.loop		= loop;

		source.Play();
		source.volume = vol;
	}

	private void Stop(eSoundType soundType) {
		StopSound(soundType);
	}

	public void StopSound(eSoundType soundType = eSoundType.effect) {
		AudioSource source = GetAudioSource(soundType);

		if (null == source) {
			return;
		}

		source.Stop();
		source.clip = null;
	}

	private void PlaySoundFx(string resName, float volumeScale = 1f, eSoundType soundType = eSoundType.effect) {
		PlaySoundFx(GetClip(resName, soundType), volumeScale, soundType);
	}

	private void PlaySoundFx(AudioClip clip, float volumeScale = 1f, eSoundType soundType = eSoundType.effect) {
		AudioSource source = GetAudioSource(soundType);

		if (null == source) {
			return;
		}

		if ((null == source) || (null == _soundFXHandlerDic)) {
			return;
		}

		if (null == clip) {
			return;
		}

		// These checks come before the throttle, so a disabled effect switch or a scale of zero or
		// below plays nothing and leaves the throttle untouched.
		if (false == IsOnSoundFx()) return;
		if (volumeScale <= 0f) return;

		string clipName = clip.name;
		
		bool isPlay = false;
		bool noKeyCreate = false;


		// The clip plays only when its name is unseen or its flag is false, and the flag is then
		// marked true. For example, two requests 0.1 s apart give one sound, and a third at 0.25 s
		// plays again because ResetSoundFX cleared the flag at 0.2 s.
		if (_soundFXHandlerDic.TryGetValue(clipName, out noKeyCreate)) {
			if (false == noKeyCreate) {
				isPlay = true;
				_soundFXHandlerDic[clipName] = true;
			}
		} else {
			isPlay = true;
			_soundFXHandlerDic.Add(clipName, true);
		}

		if (isPlay) {

			// A hero-select voice replaces the current one on its own source, so only one plays at
			// a time; other types overlap through PlayOneShot.
			if (soundType == eSoundType.voice_heroSelect) {
				Stop(soundType);
				Play(clip, soundType, false, volumeScale);
			} else {
				source.PlayOneShot(clip, volumeScale);
			}

			StartCoroutine(ResetSoundFX(clipName));
		}
	}

	/// <summary>
	/// After the delay the flag goes back to false, but the name stays in the dictionary until
	/// ClearAllSoundDic.
	/// </summary>
	private IEnumerator ResetSoundFX(string name) {
		yield return _waitHandler;
		_soundFXHandlerDic[name] = false;
	}

	public bool IsSoundEffPlaying() {
		return _audioSourceFx.isPlaying;
	}

	/// <summary>
	/// PlayOneShot's volumeScale multiplies this source volume.
	/// </summary>
	public void SetVolumeFx(float value) {
		_audioSourceFx.volume = value;
	}

	/// <summary>
	/// _defaultVolume is 1, so the value passes through unchanged. PlaySoundBgm sets 0.75 on every
	/// new track, replacing the value set here.
	/// </summary>
	public void SetVolumeBgm(float value) {
		_audioSourceBgm.volume = value * _defaultVolume;
	}
}
