/*
 * Turns a release of the Escape (back) key into one action that depends on the current scene,
 * checked once per frame. Update asks IsPressBackKey, which ignores the key while a scene is
 * loading, while a popup connection is pending, or while a tutorial plays outside battle, title
 * and lobby scenes. BackKeyEvent then picks one handler in this order: the newest registered
 * callback, a battle or exit popup, or a button press chosen by scene. AddBackKey, DeleteBackKey
 * and SetBackKey share one multicast delegate, and only its last entry runs. The exit question
 * pauses the game through Time.timeScale and resumes it when the player declines.
 */
using UnityEngine;
using System;
using DataForm;
using DataTable;

public class AndroidBackKeyManager : SingletonMono<AndroidBackKeyManager>
{
	/// <summary>
	/// While true, BackKeyEvent returns at once, so no handler runs; ResetBackKey clears it.
	/// </summary>
	public bool _HoldBackKey { get; set; }

	/// <summary>
	/// Set by SetTimeScale, so declining the exit popup resumes time only if ExitPop paused it.
	/// </summary>
	bool _exitPopTimeScaleAdjust = false;

	/// <summary>
	/// Used as a stack of handlers: entries are appended in order, and CurrentBackKey invokes only
	/// the last one.
	/// </summary>
	Action _backKeyCallback = null;

	public void AddBackKey(Action callback){
		// Registering the same callback twice appends it twice, and one DeleteBackKey call removes
		// only its last occurrence.
		_backKeyCallback += callback;
	}

	public void DeleteBackKey(Action callback){
		_backKeyCallback -= callback;
	}

	/// <summary>
	/// Replaces every registered callback with this one; passing null leaves none.
	/// </summary>
	public void SetBackKey(Action callback){
		_backKeyCallback = callback;
	}

	public void CurrentBackKey()
	{
		if(null != _backKeyCallback)
		{
			// Only the last entry runs. For example, after AddBackKey(A) and then AddBackKey(B),
			// only B runs; after DeleteBackKey(B), A runs again.
			Delegate[] delegateLst = _backKeyCallback.GetInvocationList();
			Action backkey = (Action) delegateLst[delegateLst.Length-1];
			backkey();
		}
		else if( null != UIManager._Instance._TopMenu._ReplaceBackButton )
		{
			// With no callbacks registered, the top menu's replacement back action runs if one is
			// set; otherwise nothing happens.
			UIManager._Instance._TopMenu._ReplaceBackButton();
		}
	}

	public void ResetBackKey()
	{
		this._backKeyCallback = null;
		this._HoldBackKey = false;
	}

	void Update()
	{
		if(IsPressBackKey())
		{
			BackKeyEvent();
		}
	}

	bool IsUsePopUp(){
		return ( IsPVEBattle()
			    || IsPVPBattle()
			    || IsMainLobbyTitle() );
	}

	void BackKeyEvent()
	{
		if(_HoldBackKey)
		{
			return;
		}
		// Registered callbacks come first, but while a tutorial plays they run only in battle
		// scenes. Otherwise battle, title and lobby scenes take the popup path, and other scenes
		// get a per-scene action unless a tutorial is playing.
		if(null != _backKeyCallback && ( !SingletonMono<TutorialManager>.Instance.IsPlaying() || IsPVEBattle() || IsPVPBattle()))
		{
			CurrentBackKey();
		}
		else if(IsUsePopUp()){
			BackKeyEvent_UsePopUp();
		}
		/// not use popup
		else if(!SingletonMono<TutorialManager>.Instance.IsPlaying())
		{
			BackKeyEvent_NoUsePopUp();
		}
	}

	void BackKeyEvent_UsePopUp()
	{
		if( IsPVEBattle() ){
			if(SingletonMono<TutorialManager>.Instance.IsPlaying())
			{
				// During a PvE tutorial the exit question replaces the pause button.
				CreateExitPop();
			}
			else
			{
				FindObjectOfType<UIBattleInfoPve>().BtnPause();
			}
		}
		else if( IsPVPBattle() ){
			switch( SingletonMono<SceneLoader>.Instance.GetTargetScene() )
			{
				case eBLSceneName.DeathMatchScene:
				case eBLSceneName.MobaScene:
				case eBLSceneName.TagMatchScene:
				case eBLSceneName.DominationScene:
				// Looks for the known PvP battle UIs in this order and presses exit on the first
				// one found; if none is present, the key does nothing.
				if( null != FindObjectOfType<UIBattleInfoPvpDeath>() ){
					FindObjectOfType<UIBattleInfoPvpDeath>().BtnExit();
				}
				else if( null != FindObjectOfType<UIBattleInfoPvpTag>() ){
					FindObjectOfType<UIBattleInfoPvpTag>().BtnExit();
				}
				else if( null != FindObjectOfType<UIBattleInfoPvpMoba>() ){
					FindObjectOfType<UIBattleInfoPvpMoba>().BtnExit();
				}
				else if( null != FindObjectOfType<UIBattleInfoPvp_Moba_Domin>() ){
					FindObjectOfType<UIBattleInfoPvp_Moba_Domin>().BtnExit();
				}
				break;
			}
		}
		else if( IsMainLobbyTitle() ){
			CreateExitPop();
		}
	}

	void BackKeyEvent_NoUsePopUp()
	{
		// Scenes not listed fall back to CurrentBackKey, and PVPInviteLobby ignores the key.
		switch( SingletonMono<SceneLoader>.Instance.GetTargetScene() )
		{
			case eBLSceneName.Scenario:
			// Skips the scenario only while its skip button is active in the hierarchy.
			if( null != FindObjectOfType<ScenarioDialogue>()
			   && FindObjectOfType<ScenarioDialogue>()._btnSkip.gameObject.activeInHierarchy )
			{
				FindObjectOfType<ScenarioDialogue>().BtnSkip();
			}
			break;
			case eBLSceneName.DailyDungeonResult:
			FindObjectOfType<UIPopDailyDungeonResult>().BtnGo_StageSelect();
			break;
			case eBLSceneName.PVPArenaView:
			FindObjectOfType<UIArenaBattle>().BtnSkip();
			break;
			case eBLSceneName.SurvivalResult:
			FindObjectOfType<UIPopSuvivalResult>().BtnGo_StageSelect();
			break;
			case eBLSceneName.PVPResult:
			FindObjectOfType<UIPopPvPResult>().BtnConfirm();
			break;
			case eBLSceneName.BattleResult:
			FindObjectOfType<UIPopBattleResult>().BtnGo_MapSelect();
			break;
			case eBLSceneName.PVPInviteLobby:
			break;
			default:
			CurrentBackKey();
			break;
		}
	}

	public void CreateExitPop()
	{
		// Without a successful SDK init, no exit flow starts.
		if( !Singleton<SDKManager>._Instance.IsInitSuccesss() )
		{
			return;
		}

		// ExitPop runs from the SDK's Exit callback, and the callback's result is ignored.
		Singleton<SDKManager>._Instance.Exit( delegate( object result ){
			ExitPop();
		} );
	}

	void ExitPop()
	{
		// Stops a second exit popup from opening on top of the first.
		if( UIManager._Instance.IsShowExitPopUp() )
		{
			return;
		}

		BLUtils.CreateDialoguePopQuestion( UIPopup.ePopLayer.Layer_Exit, DataString.GetUIString("Dialogue_Exit_Question"), DataString.GetUIString("Dialogue_Exit"), DataString.GetUIString("Dialogue_Back"), (btnAction)=>
		{
			// A true answer quits; false means the player stays, so time is resumed only if this
			// manager paused it.
			if( btnAction ){
				BLUtils.ExitProgrgram();
			}
			else{
				if( _exitPopTimeScaleAdjust ) SetTimeScale(1);
				_exitPopTimeScaleAdjust = false;
			}
		} );

		// Pausing comes after the popup is created, and SetTimeScale also sets the flag that the
		// decline branch checks.
		SetTimeScale(0);
	}

	void SetTimeScale( int timeScale )
	{
		// The flag is also set by SetTimeScale(1), which is why the decline branch clears it right
		// after the call.
		_exitPopTimeScaleAdjust = true;
		Time.timeScale = timeScale;
	}

	bool IsTimeScaleControllAble()
	{
		// False while paused, for example by the exit popup. Then IsMainLobbyTitle fails, so in
		// the title or lobby a second back press skips the popup path and, with no tutorial
		// playing, falls through to CurrentBackKey.
		return Time.timeScale > 0;
	}

	public bool IsPVEBattle(){
		switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
		{
			case eBLSceneName.PVEBattle:
			case eBLSceneName.HeroDungeon:
			return true;
			case eBLSceneName.Scenario:
			// The Scenario scene counts as a PvE battle only while a UIBattleInfoPve exists.
			return FindObjectOfType<UIBattleInfoPve>() != null ? true :false;
		}
		return false;
	}

	public bool IsPVPBattle(){
		switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
		{
			case eBLSceneName.DeathMatchScene:
			case eBLSceneName.MobaScene:
			case eBLSceneName.TagMatchScene:
			case eBLSceneName.DominationScene:
			return true;
		}
		return false;
	}

	public bool IsMainLobbyTitle()
	{
		if( !IsTimeScaleControllAble() ){
			return false;
		}

		switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
		{
			case eBLSceneName.Title:
			case eBLSceneName.main_lobby:
			return true;
		}

		return false;
	}

	public bool IsMainLobby()
	{
		if( !IsTimeScaleControllAble() ){
			return false;
		}
		
		switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
		{
			case eBLSceneName.main_lobby:
			return true;
		}
		
		return false;
	}

	public bool IsGuildLobbyTitle()
	{
		if( !IsTimeScaleControllAble() ){
			return false;
		}
		
		switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
		{
			case eBLSceneName.GuildBossScene:
			case eBLSceneName.guild_lobby:
			case eBLSceneName.GuildSurvivalLobby:
			return true;
		}
		return false;
	}

	public bool IsPressBackKey()
	{
		bool isPopUpManagerLoading = ( UIPopup.Instance.IsConnecting() );

		// Not using a popup and playing a tutorial together block the key, which matches the
		// tutorial check in BackKeyEvent's last branch.
		if( !SceneLoader.IsLoadingComplete() || isPopUpManagerLoading || ( !IsUsePopUp() && SingletonMono<TutorialManager>.Instance.IsPlaying() ) )
		{
			return false;
		}

		// GetKeyUp is true only on the frame the key is released, so holding the key fires once.
		return Input.GetKeyUp(KeyCode.Escape);
	}
}
