/*
 * Runs the in-battle pause popup: sound toggles, a game speed control from 0 to 10, continue, and
 * leaving the stage. Start reads the audio player's switches and registers Exit on the back key.
 * Exit stops the tutorial, runs the registered exit callback, unregisters itself and destroys the
 * popup. Leaving the stage calls Exit first, ends the stage, and routes to the content that
 * matches the stage type; otherwise it loads the main lobby with a button name chosen by
 * CallFucnName. The PVE variant freezes time while open, and both variants restore
 * GameData._CurrentTimeScale on exit.
 */
using System;
using UnityEngine;

public class UIPopPauseBase : UIButtonController
{
	public GameObject _onSoundBgm;
	public GameObject _offSoundBgm;
	public GameObject _onSoundFx;
	public GameObject _offSoundFx;

	public UILabel _labelTimeScale;
	public UISlider _sliderTimeScale;

	public GameObject _devUI;

	protected bool _isOnSoundBgm;
	protected bool _isOnSoundFx;

	private Action _onExit;

	protected virtual void Start()
	{
		_isOnSoundBgm = SingletonMono<BLAudioPlayer>.Instance.IsOnSoundBgm( );
		SetActiveSoundBgm( _isOnSoundBgm );

		_isOnSoundFx = SingletonMono<BLAudioPlayer>.Instance.IsOnSoundFx( );
		SetActiveSoundFx( _isOnSoundFx );

		SetTimeScaleControl( );

		_devUI.SetActive( false );

		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey( Exit );
	}

	public void BtnSoundControlBgm()
	{
		_isOnSoundBgm = !_isOnSoundBgm;
		SetActiveSoundBgm( _isOnSoundBgm );

		SingletonMono<BLAudioPlayer>.Instance.SetSwitchBgm(_isOnSoundBgm);
	}

	private void SetActiveSoundBgm( bool isOn )
	{
		_onSoundBgm.SetActive( isOn );
		_offSoundBgm.SetActive( !isOn );
	}

	public void BtnSoundControlFx()
	{
		_isOnSoundFx = !_isOnSoundFx;
		SetActiveSoundFx( _isOnSoundFx );

		SingletonMono<BLAudioPlayer>.Instance.SetSwitchFx( _isOnSoundFx );
		// Also switches NGUI's own UI sounds together with the effects.
		NGUITools._isUseSound = _isOnSoundFx;
	}

	private void SetActiveSoundFx( bool isOn )
	{
		_onSoundFx.SetActive( isOn );
		_offSoundFx.SetActive( !isOn );
	}

	public virtual void BtnExit()
	{
		Exit();

		GameData._IsMainLobbyBGMSkip = true;

		// Exit runs first, so the popup is closed and, in subclasses, time is restored before the
		// stage ends and the next screen is built.
		SingletonScene<BattleManager>.Instance.StageExit();
		StageTypeMove( SingletonScene<BattleManager>.Instance._StageType );

		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
	}

	private void StageTypeMove( eStage_Type type )
	{
		switch(type)
		{
			case eStage_Type.UnderDungeon:
				Network.ServerControl._RealServer.UnderDungeonInfo( (string result) =>
				{
					UIManager._Instance.CreateUI( eUIPopUpContent.UnderDungeon, null );
				} );
				break;

			case eStage_Type.SurVival:
				SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Survival_Main, null, 0);
				break;

			case eStage_Type.Guild_SurVival:
				UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildSurvival);
				break;

			case eStage_Type.GuildBoss:
				UIManager._Instance.CreateGuildContent(eUIPopUpContent.GuildBoss);
				break;
			default:
				// Other stage types return to the lobby; the button name from CallFucnName is
				// handed over through UIMainLobby.StartCallBtnFun, and subclasses change it by
				// overriding that method.
				UIMainLobby.StartCallBtnFun = CallFucnName();
				SceneLoader.LoadScene( eBLSceneName.main_lobby );
				break;
		}
	}

	protected virtual string CallFucnName()
	{
		eStage_Type type = SingletonScene<BattleManager>.Instance._StageType;

		switch( type )
		{
			//단일 탐 던전
			case eStage_Type.Single_Destruction:
			case eStage_Type.Single_Escort:
			case eStage_Type.Single_BossRoom:
				return "BtnExplore";

			//데일리 던전
			case eStage_Type.Daily_DeathRoom:
			case eStage_Type.Daily_Destroyer:
			case eStage_Type.Daily_Destruction:
				return "BtnDailyDungeon";

			case eStage_Type.UnderDungeon:
				return "BtnUnderDungeon";

			case eStage_Type.GuildBoss:
				return "BtnGuildBoss";

			case eStage_Type.Single_HeroDungeon:
				return "BtnHeroDungeon";

			case eStage_Type.SurVival:
				return "BtnSurvival";

			default:
				return "BtnExplore";
		}
	}

	public void BtnContinue()
	{
		Exit( );
	}

	private void SetTimeScaleControl()
	{
		_labelTimeScale.text = GameData._CurrentTimeScale.ToString();
		// The slider covers 0 to 1 while speed covers 0 to 10, so a speed of 2 sets the slider to
		// 0.2.
		_sliderTimeScale.value = GameData._CurrentTimeScale / 10f;
	}

	public void SetTimeSacleSlider()
	{
		// A slider value of 0.35 gives speed 3.5; Mathf.Min caps the result at 10.
		GameData._CurrentTimeScale = Mathf.Min( _sliderTimeScale.value * 10, 10 );
		_labelTimeScale.text = GameData._CurrentTimeScale.ToString( );
	}

	public void SetTimeSacleLabel()
	{
		float value = (float)Convert.ToDouble( _labelTimeScale.text );
		// Typed text is capped at 10 the same way and mirrored onto the slider.
		GameData._CurrentTimeScale = Mathf.Min( value, 10 );

		_sliderTimeScale.value = GameData._CurrentTimeScale / 10;
	}

	public void RegistExitCallback( Action onExit )
	{
		_onExit = onExit;
	}

	protected virtual void StopTutorial()
	{
		SingletonMono<TutorialManager>.Instance.StopTutorial( true );
	}

	protected virtual void Exit()
	{
		StopTutorial();

		if( _onExit != null )
		{
			_onExit();
		}

		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey( Exit );

		// Unity defers Destroy to the end of the frame, so overrides can still run code after
		// base.Exit.
		Destroy( this.gameObject );
	}
}


public class UIPopPausePVE : UIPopPauseBase
{
	protected override void Start()
	{
		base.Start();
		// Time stops while the PVE pause is open; a speed chosen on the slider only takes effect
		// on exit.
		StopTimeScale();
	}

	private void StopTimeScale()
	{
		Time.timeScale = 0;
	}

	private void RunTimeScale()
	{
		Time.timeScale = GameData._CurrentTimeScale;
	}

	protected override void Exit()
	{
		base.Exit();

		RunTimeScale();
	}
}

public class UIPopPausePVP : UIPopPauseBase
{
	public UILabel _lblTitle;

	/// <summary>
	/// PVP does not freeze time; it only sets a title and restores the chosen speed on exit.
	/// </summary>
	protected override void Start()
	{
		base.Start();

		SetTitle( );
	}

	/// <summary>
	/// Leaving PVP goes to the lobby entry for the matching PVP mode, and any other type falls back
	/// to deathmatch.
	/// </summary>
	protected override string CallFucnName()
	{
		var stageType = SingletonScene<BattleManager>.Instance._StageType;

		switch(stageType)
		{
			case eStage_Type.PVP_Death:
				return "PvpDeathmatchMainLobby";

			case eStage_Type.PVP_Team:
			case eStage_Type.PVP_Domination:
				return "PvpTeamMatchMainLobby";

			case eStage_Type.PVP_Tag:
				return "PvpTagmatchMainLobby";

			default :
				return "PvpDeathmatchMainLobby";
		}
	}

	private void SetTitle( )
	{
		// The best-hero stage shows its own notice instead of the usual pause text.
		if (SingletonScene<BattleManager>.Instance._StageType == eStage_Type.NSPVP_BestHero)
		{
			_lblTitle.text = DataString.GetUIString("BHM_UI_Notice_2");
		}
		else
		{
			_lblTitle.text = DataString.GetUIString("pvp_match_pause_popup_info");
		}
	}

	protected override void StopTutorial( )
	{
		//Tutorial Off할 이유는 없다.
	}

	private void RunTimeScale()
	{
		Time.timeScale = GameData._CurrentTimeScale;
	}

	protected override void Exit()
	{
		base.Exit();
		RunTimeScale();
	}
}
