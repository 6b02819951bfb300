/*
 * Central UI controller that sits on the same GameObject as the UIPopup singleton. It builds the
 * persistent top menu, roll-down menus, map UI and loading screens, and creates content popups.
 * The popups it registers are tracked in one list, which decides whether a long press is handled,
 * which popups refresh their gold display, and what a bulk release tears down. It owns the single
 * chat window and screen-notice instance and moves the mini chat between anchors as scenes change.
 * It also routes long-press and Android menu input by the current scene. SetupUIMode must run
 * before anything that uses _TopMenu or the loaders, and CreateChattingPop before the chat helpers
 * do anything, since those return early while the chat is null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PacketModel;
using DataForm;
using QueryForm;
using PVP;

/// <summary>
/// Most popups are created under _UIParent and added to _popups so that ReleasePops can close them
/// together. Overlay popups go on UIPopup layers and usually stay out of the list.
/// </summary>
public class UIManager : MonoBehaviour
{
	public GameObject _MainOffset; //고대괴물 이벤트 화면 회전 하기 위해서.
	/// <summary>
	/// Parent of most content popups. DestoryUIChild destroys every descendant of this object
	/// except the object itself, so anything created here is removed by ReleasePops.
	/// </summary>
	public GameObject _UIParent;

	//전체 맵의 UI 에서 카메라를 참조하지 않는 UI 가 필요하다.
	public Camera _UICamera;

	/// <summary>
	/// Has no backing field and always returns 0.1, so callers share one fixed value that cannot be
	/// changed at runtime.
	/// </summary>
	public static float _UpdateInterVal {
		get { return 0.1f; }
	}
	
	public GameObject _loadingFadeSprite;//페이드 화면.
	public GameObject _scenarioCover;
	public StaminaTooltip _staminaTooltip;
	
	private UIMainLobby _mainLobby = null;   //Main로비에 구성타입은 항상 Map타입으로 되어 있어아한다. 고정이다.
	private GuildLobbyManager _guildLobby = null;

	public GameObject _tutorialParent; //튜토리얼 신 UI들은 friend가 다 사라졌을 때에도 보여야 한다
	public GameObject _tutorialUpParent; //튜토리얼 신 UI들은 friend가 다 사라졌을 때에도 보여야 한다

	/// <summary>
	/// Assigned by SetupBaseModeUI. SetupTopMenu, CreateHeroInfo, SetActiveChatingByBattleMode and
	/// the EndLoading_* methods use it without a null check, so SetupUIMode must have run before
	/// they are called.
	/// </summary>
	public UITopMenuController _TopMenu { get; set;}
	/// <summary>
	/// Assigned by SetupBaseModeUI. Calls that switch the roll-down between lobby and battle/popup
	/// styles check it for null first.
	/// </summary>
	public UIRollDownMenu _MainLobbyRollDownMenu{get;set;}
	/// <summary>
	/// Set only by SetupGuildLobbyModeUI. IEnum_HideGuildLobby polls until it becomes non-null
	/// before switching it to popup style.
	/// </summary>
	public GuildFloatingMenu _GuildRollDownMenu{get;set;}

	public bool _IsAutoPlay { get; set; }

	/// <summary>
	/// Content popups registered by the Create* methods. IsShowPopUp, IsShowPopUpTouchPressEvent,
	/// UpdateTopMenu's gold refresh and CanFindPopup all read this list, and ReleasePops calls Exit
	/// on every entry and then clears it. An entry whose GameObject was destroyed compares equal to
	/// null through Unity's overloaded operator, which is why readers skip null entries and
	/// DeleteNullPopUp prunes them.
	/// </summary>
	private List<UIBaseModel> _popups = new List<UIBaseModel>();

	#region Pooling
	/// <summary>
	/// Cached UIPopup component from this same GameObject. IsShowTopPopUp and IsShowExitPopUp fill
	/// it lazily on first use.
	/// </summary>
	private UIPopup _topPopup = null;
	
	/// <summary>
	/// True only while PresureEvent is bound to the UI camera's touchPressure callback.
	/// ActivePressureEvent sets it and ReleasePressureEvent clears it, and PresureEvent returns at
	/// once when it is false.
	/// </summary>
	private bool _ActivePressureEvent = false;
	private static UIManager _instance = null;
	/// <summary>
	/// Resolved lazily from the UIPopup singleton's GameObject, so UIManager must be attached to
	/// that same object. After the first successful lookup the static field holds the reference.
	/// </summary>
	public static UIManager _Instance
	{
		get
		{
			if (null == _instance)
			{
				_instance = UIPopup.Instance.GetComponent<UIManager>();
			}
            return _instance;
        }
    }
	
	/// <summary>
	/// Order matters here. The roll-down switches to battle style and the registered popups and UI
	/// children are torn down. The popup stack and back-key stack are then reset, and
	/// StartInviteLobby stores the room-master flag, inviter ID and mode before LoadScene is
	/// requested, so its setup already exists when loading begins.
	/// </summary>
	public void MovePVPTeamMatchingScene(eBattleModeType battleModeType, bool isRoomMaster, int callUserPublisherID = 0) {
		_Instance._MainLobbyRollDownMenu.SetPopBattleStyle ();

		//pvp 로비 씬으로 가는 작업.
		_Instance.ReleasePops ();
		UIPopUpStack.AllClearPopUps ();
		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey ();
		PVPInviteLobbyManager.StartInviteLobby (isRoomMaster, callUserPublisherID, battleModeType);
		SceneLoader.LoadScene(eBLSceneName.PVPInviteLobby);
	}
	
	/// <summary>
	/// Unlike the parameterless overload, this does not check _TopMenu for null and does not
	/// refresh the open popups.
	/// </summary>
	public void UpdateTopMenu(MemberInfo memberInfo)
	{
		_TopMenu.UIUpdate(memberInfo);
	}

	/// <summary>
	/// Refreshes the top bar from the cached hero info's member data. Every live, active registered
	/// popup is then asked to refresh its gold display, while destroyed entries and inactive popups
	/// are skipped.
	/// </summary>
	public void UpdateTopMenu()
	{
		if (null != _TopMenu) {
			_TopMenu.UIUpdate(QueryData._HeroInfo._MemberInfo);
		}

		_popups.ForEach (obj => {
			if(null != obj && obj.IsActive()) {
				obj.UpdateGoldToRefreshUI();
			}
		});
	}

	/// <summary>
	/// Compares exact runtime types with GetType, so a subclass of the requested type does not
	/// match. The result is true whenever such a popup is registered, whether or not it is
	/// currently active.
	/// </summary>
	public bool IsShowPopUp(System.Type type) {
		var find = _popups.Find(o => o.GetType() == type);
		return null != find;
	}

	/// <summary>
	/// The result is false when no UIPopup component is attached to this object; otherwise UIPopup
	/// decides whether a top popup is active.
	/// </summary>
	public bool IsShowTopPopUp() {
		if(null == _topPopup) {
			_topPopup = GetComponent<UIPopup>();
		}

		if(null == _topPopup) {
			return false;
		}

		return _topPopup.IsActiveTopPopUp();
	}

	/// <summary>
	/// Shares the lazy _topPopup lookup with IsShowTopPopUp but asks whether the exit popup is
	/// active.
	/// </summary>
	public bool IsShowExitPopUp() {
		if(null == _topPopup) {
			_topPopup = GetComponent<UIPopup>();
		}

		if(null == _topPopup) {
			return false;
		}

		return _topPopup.IsActiveExitPopUp();
	}

	/// <summary>
	/// Drops entries whose GameObjects have been destroyed. Unity objects compare equal to null
	/// after destruction even though the list still holds the references.
	/// </summary>
	void DeleteNullPopUp() {
		_popups.RemoveAll (obj => null == obj);
	}

	/// <summary>
	/// Decides whether a long press may act. It returns false as soon as any registered popup's
	/// exact type is in the list below, and true otherwise. Destroyed entries are pruned first.
	/// Example: with only a UIPopVip registered the loop finds no listed type and returns true;
	/// with a UIPopMail also registered it returns false.
	/// </summary>
	public bool IsShowPopUpTouchPressEvent()
	{
		bool canTuch = true;

		//팝업 정리.
		DeleteNullPopUp();

		for(int i = 0; i < _popups.Count; i++)
		{
			if(null != _popups[i])
			{
				System.Type type = _popups[i].GetType();
				
				// Exact-type comparisons only. A new full-screen popup type must be added to this
				// list before it can block the long-press action.
				if(type == typeof(UI_Pop_GameOption) ||
				   type == typeof(UIPopGacha) ||
				   type == typeof(UIPopGachaEvent) ||
				   type == typeof(UI_Pop_HeroBook_Lobby) ||
				   type == typeof(UI_Pop_HeroBookHeroInfo) ||
				   type == typeof(UI_Pop_QuestEtc) ||
				   type == typeof(UI_Pop_QuestDaily) ||
				   type == typeof(UIPopFriend) ||
				   type == typeof(UI_Pop_Event) ||
				   type == typeof(UI_Pop_Event_Shop) ||
				   type == typeof(UIPopStore) ||
				   type == typeof(UIPopPvpArenaLobby) ||
				   type == typeof(UIPopPvpMain) ||
				   type == typeof(UIPopPvpAreanMainLobby) ||
				   type == typeof(UIPopDailyDungeonLobby) ||
				   type == typeof(UIPopDailyDungeonResult) ||
				   type == typeof(UIPopDestroyerHeroSelect) ||
				   type == typeof(UI_Pop_Library) ||
				   type == typeof(UIPopHeroList) ||
				   type == typeof(UIPopInven) ||
				   type == typeof(UIPopSlate) ||
				   type == typeof(UIPopMail) ||
				   type == typeof(UI_Pop_HeroDungeon_Lobby)||
				   type == typeof(UI_Pop_GuildBoss_Lobby)||
				   type == typeof(GuildDevelopment)||
				   type == typeof(GuildTemple)||
				   type == typeof(GuildMgt)||
				   type == typeof(GuildBonus)||
				   type == typeof(UIPopPvpMatchWaiting)) 
				{
					return false;
				}
			}
		}
		
		return canTuch;
	}
#endregion

	//로비 컴포넌트 찾기.
	private void SetMainLobbyComponent()
	{
		// FindObjectOfType runs only while the cache is null. ReleasePops resets _mainLobby, so
		// the first call after a scene change finds the lobby instance in the new scene.
		if(null == _mainLobby)
		{
			_mainLobby = GameObject.FindObjectOfType<UIMainLobby>();
		}
	}

	/// <summary>
	/// The long-press handler is bound even when no lobby object exists, so PresureEvent becomes
	/// active in either case.
	/// </summary>
	public void ShowMainLobby()
	{
		SetMainLobbyComponent();

		if(null != _mainLobby)
		{
			_mainLobby.Show(true);
		}

		ActivePressureEvent();
	}
	
	/// <summary>
	/// Unbinds the long-press handler after hiding the lobby, so PresureEvent stops acting even if
	/// no lobby was found.
	/// </summary>
	public void HideMainLobby()
	{
		SetMainLobbyComponent();
		if(null != _mainLobby)
		{
			_mainLobby.Hide();
		}

		ReleasePressureEvent();
	}

	/// <summary>
	/// Same lazy lookup as SetMainLobbyComponent. ReleasePops does not clear _guildLobby, so this
	/// cache lasts until the referenced object is destroyed and compares equal to null.
	/// </summary>
	private void SetGuildLobbyComponent()
	{
		if(null == _guildLobby)
		{
			_guildLobby = GameObject.FindObjectOfType<GuildLobbyManager>();
		}
	}

	/// <summary>
	/// Shows the guild lobby if one exists and always binds the long-press handler, mirroring
	/// ShowMainLobby.
	/// </summary>
	public void ShowGuildLobby()
	{
		SetGuildLobbyComponent();
		
		if(null != _guildLobby)
		{
			_guildLobby.Show();
		}
		
		ActivePressureEvent();
	}
	
	public void HideGuildLobby()
	{
		SetGuildLobbyComponent();
		if(null != _guildLobby)
		{
			_guildLobby.Hide();
		}
		
		ReleasePressureEvent();
	}

	/// <summary>
	/// Long-press callback bound to UICamera. It does nothing unless the handler is active, scene
	/// loading has completed and UIPopup is not connecting. In a PVE battle it pauses, or opens the
	/// exit popup while a tutorial plays. In a PVP battle it presses exit on whichever battle HUD
	/// exists. In the main lobby or guild lobby it opens my-info through the top menu.
	/// </summary>
	public void PresureEvent()
	{
		if(false == _ActivePressureEvent) { return; }
		if(false == SceneLoader.IsLoadingComplete()) { return; }
        if(UIPopup.Instance.IsConnecting()) { return; } //로그인창이 뜨지 않으면 아래 내용이 뜨지 않게 한다.
		
		if(SingletonMono<AndroidBackKeyManager>.Instance.IsPVEBattle())
		{
			if(SingletonMono<TutorialManager>.Instance.IsPlaying() == true)
            {
				SingletonMono<AndroidBackKeyManager>.Instance.CreateExitPop();
            }
			else
				GameObject.FindObjectOfType<UIBattleInfoPve>().BtnPause();
		}
		else if(SingletonMono<AndroidBackKeyManager>.Instance.IsPVPBattle() == true)
		{
			// Only the four PVP battle scenes act; any other target scene leaves the switch with
			// no effect. HUD types are probed in a fixed order (death match, tag, moba,
			// domination), and only the first one found gets BtnExit.
			switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
			{
			case eBLSceneName.DeathMatchScene:
			case eBLSceneName.MobaScene:
			case eBLSceneName.TagMatchScene:
			case eBLSceneName.DominationScene:
				if(GameObject.FindObjectOfType<UIBattleInfoPvpDeath>() != null) {
					GameObject.FindObjectOfType<UIBattleInfoPvpDeath>().BtnExit();
				}
				else if(GameObject.FindObjectOfType<UIBattleInfoPvpTag>() != null){
					GameObject.FindObjectOfType<UIBattleInfoPvpTag>().BtnExit();
				}
				else if(GameObject.FindObjectOfType<UIBattleInfoPvpMoba>() != null) {
					GameObject.FindObjectOfType<UIBattleInfoPvpMoba>().BtnExit();
				}
				else if(GameObject.FindObjectOfType<UIBattleInfoPvp_Moba_Domin>() != null) {
					GameObject.FindObjectOfType<UIBattleInfoPvp_Moba_Domin>().BtnExit();
				}
				break;
			}

		}
		else if(SingletonMono<AndroidBackKeyManager>.Instance.IsMainLobby())
		{
			//메인로비.
			if(_TopMenu != null)
			{
				_TopMenu.BtnMyInfo();
			}
		}
		else if(SingletonMono<AndroidBackKeyManager>.Instance.IsGuildLobbyTitle())
		{
			// These guild sub-scenes return early, so a long press does not open my-info over a
			// guild boss or survival screen.
			switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
			{
			case eBLSceneName.GuildBossResult:
			case eBLSceneName.GuildSurvivalResult:
			case eBLSceneName.GuildBossScene:
			case eBLSceneName.GuildSurvivalLobby:
				return;
			}
			if(_TopMenu != null)
			{
				_TopMenu.BtnMyInfo();
			}
		}
	}

    /// <summary>
    /// Android menu-key routing. Battle handling is the same as in PresureEvent but without the
    /// active, loading and connecting guards. In the main lobby title state it does nothing while a
    /// game option popup is registered, so my-info is not opened on top of the options.
    /// </summary>
    public void PressMenuBtn()
    {
        if (SingletonMono<AndroidBackKeyManager>.Instance.IsPVEBattle()) {
			if(SingletonMono<TutorialManager>.Instance.IsPlaying() == true)
            {
				SingletonMono<AndroidBackKeyManager>.Instance.CreateExitPop();
            }
			else
				GameObject.FindObjectOfType<UIBattleInfoPve>().BtnPause();
        } else if (SingletonMono<AndroidBackKeyManager>.Instance.IsPVPBattle() == true) {
            switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
			{
			case eBLSceneName.DeathMatchScene:
			case eBLSceneName.MobaScene:
			case eBLSceneName.TagMatchScene:
			case eBLSceneName.DominationScene:
				if(GameObject.FindObjectOfType<UIBattleInfoPvpDeath>() != null) {
					GameObject.FindObjectOfType<UIBattleInfoPvpDeath>().BtnExit();
				}
				else if(GameObject.FindObjectOfType<UIBattleInfoPvpTag>() != null){
					GameObject.FindObjectOfType<UIBattleInfoPvpTag>().BtnExit();
				}
				else if(GameObject.FindObjectOfType<UIBattleInfoPvpMoba>() != null) {
					GameObject.FindObjectOfType<UIBattleInfoPvpMoba>().BtnExit();
				}
				else if(GameObject.FindObjectOfType<UIBattleInfoPvp_Moba_Domin>() != null) {
					GameObject.FindObjectOfType<UIBattleInfoPvp_Moba_Domin>().BtnExit();
				}
				break;
			}
        } else if (SingletonMono<AndroidBackKeyManager>.Instance.IsMainLobbyTitle()) {
			// Exact-type lookup in _popups, the same comparison IsShowPopUp performs.
			UIBaseModel model = _popups.Find(o => o.GetType() == typeof(UI_Pop_GameOption));
			if (model != null)
				return;

            if (_TopMenu != null)
                _TopMenu.BtnMyInfo();
        }
    }

    /// <summary>
    /// Binds PresureEvent to the UICamera on UIPopup's camera. It sets fPresureEvent to 4.0 and
    /// records the delegate's ToString as the event name. If that camera has no UICamera, nothing
    /// changes and the active flag stays false.
    /// </summary>
    void ActivePressureEvent()
	{
		UICamera camera = UIPopup.Instance._Cam.GetComponent<UICamera>();
		
		if(null != camera)
		{
			camera.fPresureEvent = 4.0f;
			camera.touchPressure = PresureEvent;
			camera.PressureEventName = camera.touchPressure.ToString();
			_ActivePressureEvent = true;
		}
    }

    /// <summary>
    /// Reverses ActivePressureEvent. The callback is cleared and the name is reset to the literal
    /// "NULL", but only when the UICamera component exists.
    /// </summary>
    public void ReleasePressureEvent()
	{
    	UICamera camera = UIPopup.Instance._Cam.GetComponent<UICamera>();
		
		if(null != camera)
		{
			camera.touchPressure = null;
			camera.PressureEventName = "NULL";
			_ActivePressureEvent = false;
		}
    }
	
	/// <summary>
	/// Uses only the cached lobby without searching the scene. It returns null if no lookup has
	/// happened since the last ReleasePops cleared the cache.
	/// </summary>
	public GameObject GetButton(eBattleModeType type)
	{
		if (null == _mainLobby) { return null; }
		return _mainLobby.GetButton(type);
	}

	/// <summary>
	/// Like GetButton, this acts only on the cached lobby and is a no-op when the cache is empty.
	/// </summary>
	public void ResetMainLobbyBtn()
	{
		if (null != _mainLobby) {
			_mainLobby.MainLobbyBtnReset();
        }
	}

	//길드 로비 이동 락(팝업호출).
	public void SetGuildLobbyMove(bool active)
	{
		SetGuildLobbyComponent();
		
		if(null == _guildLobby) return;
		_guildLobby._touchScreenScroller.SetActiveTouchScroll(active);
	}
	
	/// <summary>
	/// Dereferences _TopMenu directly, so SetupBaseModeUI must have created it first.
	/// </summary>
	public void SetupTopMenu()
	{
		_TopMenu.SetupMainLobbyTopMenu();
	}
	
	public void SetRollDownMenuMainLobbyStyle()
	{
		if(null != _MainLobbyRollDownMenu)
		{
			_MainLobbyRollDownMenu.Setup();
		}
	}
	
	public void SetRollDownMenuGuildLobbyStyle()
	{
		if(null != _GuildRollDownMenu)
		{
			_GuildRollDownMenu.Setup();
		}
	}
	
	/// <summary>
	/// Clears the login flag, popup stack, back keys, BGM, registered popups and the chat window
	/// before requesting the Ci scene, so all teardown happens before the load starts.
	/// </summary>
	public void GameRestart()
	{	
		GameData._IsLogined = false;

		UIPopUpStack.AllClearPopUps();
		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
		SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
		_Instance.ReleasePops();
		_Instance.ReleaseChatting();
		SceneLoader.LoadScene(eBLSceneName.Ci);
    }
	
	public void GameLogout()
	{
		//로그아웃 하면 공용 로그인에 저장되어 있던 publisherID 를 초기화 해야 한다.
		Singleton<PublisherManager>._Instance.ResetPublisherID (string.Empty);

		// 현재로그아웃하면 내정보가 변경되어도 재접속 하지 않는다.
		// 재접속하면 로그아웃 하기 전에 대표영웅ID 와 닉네임이 UI 에 남아있기 때문에 버그로 판단됨(2015.12.16)
		Singleton<GameServerChannelManager>._Instance.Clear ();
		// Overwrites the stored login data under the login info key with an empty string before
		// the restart.
		BLUtils.SaveUserDataAllPlayer(string.Empty, LoginPanel._loginInfoKey);

		GameRestart();
    }
	
	/// <summary>
	/// Only restarts. Unlike GameLogout, it leaves the publisher ID, the channel manager and the
	/// saved login data as they are.
	/// </summary>
	public void LogoutWithSDK()
	{
		GameRestart();
	}

	/// <summary>
	/// ReleasePops plus back-key and popup-stack resets. EnterGuild calls it before loading the
	/// guild lobby scene.
	/// </summary>
	public void ReleaseAll()
	{	
		ReleasePops();
		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey ();
		UIPopUpStack.AllClearPopUps();
	}

	/// <summary>
	/// Calls Exit on each live registered popup, destroys every child of _UIParent and UIPopup's
	/// popup children, and switches the top menu and roll-down to battle style. It then clears the
	/// list and forgets the cached main lobby, so the next lobby show or hide searches the scene
	/// again.
	/// </summary>
	public void ReleasePops()
	{
		_popups.ForEach (obj => {
			if (null != obj)
				obj.Exit ();
		});
		DestoryUIChild ();
		UIPopup.Instance.DestoryPopChilds();

		if(_TopMenu != null) 
		{
			_TopMenu.ChangeTopMenuStyle(eTopMenuStyle.Battle, true);
		}
		
		if(_MainLobbyRollDownMenu != null)
		{
			_MainLobbyRollDownMenu.SetPopBattleStyle();
		}

		_TopMenu._ReplaceBackButton = null;
		_popups.Clear();
		_mainLobby = null;
	}

	/// <summary>
	/// 프리팹을 이용하여 구성한 UI를 전부 삭제 합니다.
	/// </summary>
	void DestoryUIChild ()
	{	
		// Passing true includes inactive children. The result also contains _UIParent's own
		// transform, which the name check skips; a child with the same name as the parent is
		// skipped too. Destroy is deferred until the end of the frame, so the transforms stay
		// valid during the backward loop.
		Transform[] prefas = _UIParent.GetComponentsInChildren<Transform>(true);
		for(int i = prefas.Length -1; i >= 0; i--) {
			if(null != prefas[i] && false == prefas[i].name.Equals(_UIParent.name)) {
				Destroy(prefas[i].gameObject);
			}
        }
	}
	
	/// <summary>
	/// Shortcut that always uses the UI layer.
	/// </summary>
	public static void MakeLayerMaskUI(GameObject target)
	{
		MakeLayerMask(target, eLayerType.UI);
	}
	
	/// <summary>
	/// The layer is looked up by the enum value's name. NGUITools.SetLayer applies it to target and
	/// its children. An enum name with no matching Unity layer makes NameToLayer return -1.
	/// </summary>
	public static void MakeLayerMask(GameObject target, eLayerType layerType)
	{
		NGUITools.SetLayer(target, LayerMask.NameToLayer(layerType.ToString()));
	}

	/// <summary>
	/// Only the two hero-dungeon modes load HeroDungeon. Every other mode, PVP modes included, maps
	/// to PVEBattle.
	/// </summary>
	public eBLSceneName GetBattleScene(eBattleModeType mode)
	{
		return (mode == eBattleModeType.Hero_Dungeon_Book || mode == eBattleModeType.Hero_Dungeon) ? eBLSceneName.HeroDungeon : eBLSceneName.PVEBattle;
	}

	/// <summary>
	/// Creates the effect only while the ref is null, so repeated calls reuse one instance. The new
	/// object gets ParticleSelfDisable and starts inactive until PlayUIHeroEffect activates it.
	/// </summary>
	public void CreateUIHeroEffect(ref GameObject go, GameObject parent, string resName)
	{
		if (null == go) {
			go = BLUtils.CreateGameObjectWithParent(parent, resName);
			go.AddComponent<ParticleSelfDisable>();
			go.SetActive(false);
		}
	}

	/// <summary>
	/// Requires a ParticleSystem on go itself. The object is activated before Play so the particle
	/// system can run.
	/// </summary>
	public void PlayUIHeroEffect(GameObject go)
	{
		go.SetActive(true);
		go.GetComponent<ParticleSystem>().Play();
	}

	public void StopUIHeroEffect(GameObject go)
	{
		go.SetActive(false);
	}

	/// <summary>
	/// Refreshes the main hero display through the cached lobby, if there is one.
	/// </summary>
	public void ChangeLobbyUnit()
	{
		if(_mainLobby != null)
			_mainLobby.SetMainHero();
	}

	/// <summary>
	/// Refreshes the double-event mark on the lobby action button, then updates the PVP main popup
	/// if one exists anywhere in the scene.
	/// </summary>
	public void UpdateBonusEventNotice()
	{
		if(_mainLobby != null && _mainLobby._btnAction != null)
			_mainLobby._btnAction.SetEventDoubleMark();

		UIPopPvpMain mainPopup = FindObjectOfType<UIPopPvpMain>();

		if (mainPopup != null) {
			mainPopup.UpdateBonusEvent();
		}
	}

#region chat
	public GameObject _chatPrefabs;
	public GameObject _chatParent;
	
	/// <summary>
	/// The single chat window. CreateChattingPop creates it and ReleaseChatting destroys it. Almost
	/// every chat method returns early while it is null.
	/// </summary>
	private ChatNormal _chatting = null;
	private UIPopScreenNotice _screenNotice = null;

	private Coroutine curCoroutine = null;

	/// <summary>
	/// Last anchor applied by SetChatTargetAnchor.
	/// </summary>
	private eBLChatTargetAnchor _curTargetAnchor = eBLChatTargetAnchor.MainLobby;

	//메인로비창 활성화시 호출 함수.
	public void ActiveNormalChatting()
	{
		if(null == _chatting) { return; }
		if(_chatting.CheckActiveChattingMode(eChatActiveMode.Only_Normal)) { return; }
		_chatting.ActiveChatting(eChatActiveMode.Only_Normal);
		_chatting.MoveNormalChannel();
	}

	//로비 PVP창 활성화 시 호출 함수.
	public void ActivePVPChatting()
	{
		if(null == _chatting) { return; }
		if(_chatting.CheckActiveChattingMode(eChatActiveMode.Only_PVP)) { return; }
		_chatting.ActiveChatting(eChatActiveMode.Only_PVP);
		_chatting.MovePvpChannel();
	}

	// 대결 신청 버튼 활성화 여부
	public void RequestCheckUserOnLine(List<string> userlist, System.Action<object> action)
	{
		if (_chatting == null)
		{
			if (action != null)
			{
				action(null);
			}

			return;
		}

		_chatting.CheckOnLine(userlist, action);
	}

	/// <summary>
	/// Requires the chat window to exist; there is no null guard here.
	/// </summary>
	public void SetChatBtnAllOpenStyleActive(bool isEnable)
	{
        _chatting._BtnOpenAllStyle.isEnabled = isEnable;
	}
    /// <summary>
    /// Collapses the chat to the mini style when a chat exists.
    /// </summary>
    public void ChatCloseAllStyle()
    {
        if(_chatting == null) { return; }
        _chatting.SetWindowStyle(eChatWindowStyle.Mini);
    }

    /// <summary>
    /// False when no chat exists; otherwise true only for the full window style.
    /// </summary>
    public bool IsChatWindowStyleFull()
    {
        if (_chatting == null) { return false; }
        return _chatting.GetChatWindowStyle() == eChatWindowStyle.Full;
    }

	//PVP를 시작할 때 채팅 타입을 변경해준다. 특정 모드에서만 채팅 보이게
	public void SetPVPMessageType(eBattleModeType battlemode)
	{
		if(_chatting == null) { return; }
		_chatting.SetBattleModeMessageType(battlemode);
	}

	/// <summary>
	/// DestroyImmediate removes the object at once. The field then compares equal to null through
	/// Unity's overload, so later checks treat chat as absent until CreateChattingPop runs.
	/// </summary>
	public void ReleaseChatting()
	{
		if(null == _chatting) { return; }
		GameObject.DestroyImmediate(_chatting.gameObject);
	}

	public void ReleaseGuildChattig()
	{
		if(null == _chatting) { return; }
		_chatting.ReleaseGuildChatting();
	}

	public void SendGuildBanishSystemCmd(string szMemberAuthID)
	{
		if(_chatting == null) { return; }
		_chatting.WebChatSend_GuildBanishSystemCmd (szMemberAuthID);
	}

	/// <summary>
	/// Only the main and guild lobby scenes count as normal-chat scenes.
	/// </summary>
	bool IsNormalChatActiveScene(eBLSceneName scene)
	{
		return (scene == eBLSceneName.main_lobby || scene == eBLSceneName.guild_lobby);
	}
	
	/// <summary>
	/// The four PVP battle scenes plus the invite lobby count as PVP-chat scenes. CreateLoadScene
	/// and ShowScreenNotices use this set.
	/// </summary>
	bool IsPvpChatActiveScene(eBLSceneName scene)
	{
		return (scene == eBLSceneName.DeathMatchScene || scene == eBLSceneName.DominationScene ||
		        scene == eBLSceneName.MobaScene || scene == eBLSceneName.TagMatchScene || scene == eBLSceneName.PVPInviteLobby);
	}

	//미니채팅창 로케이션 변경 _ 유저정보화면.
	public void ChangeChattingMiniLocation(Vector3 location)
	{
		if(null == _chatting) { return; }
		_chatting._model._offsetMini.transform.localPosition += location;
	}
	
	/// <summary>
	/// Lobby styles always allow chat. The four battle-like styles allow it only when the target
	/// scene is DeathMatch, Moba, TagMatch or the PVP invite lobby; DominationScene is not included
	/// here. Any other style gives false. Example: Battle style in PVEBattle gives false, and
	/// Battle style in MobaScene gives true.
	/// </summary>
	public bool IsChatSystemUse(eTopMenuStyle style)
	{
		if (style == eTopMenuStyle.MainLobby || style == eTopMenuStyle.GuildLobby) {
			return true;
		}

		bool result = false;
		switch(style)
		{
			case eTopMenuStyle.NonResources:
			case eTopMenuStyle.Battle:
			case eTopMenuStyle.ContentsPoint: 
            case eTopMenuStyle.ContentsPointWtihDisableMoveContet:
				switch(SingletonMono<SceneLoader>.Instance.GetTargetScene())
				{
					case eBLSceneName.DeathMatchScene:
					case eBLSceneName.MobaScene:
					case eBLSceneName.TagMatchScene:
					case eBLSceneName.PVPInviteLobby:
					result = true;
					break;
				}
				break;
		}
		return result;
	}
	
	/// <summary>
	/// Battle, result, scenario and arena-view scenes map to InGame and the invite lobby maps to
	/// FreeBattle. Every other scene, both lobbies included, keeps the MainLobby default.
	/// </summary>
	public eBLChatTargetAnchor GetChatPrefabAnchor(eBLSceneName scene)
	{
		var anchor = eBLChatTargetAnchor.MainLobby;
		switch(scene)
		{
		case eBLSceneName.BattleResult:
		case eBLSceneName.PVPResult:
		case eBLSceneName.PVEBattle:
		case eBLSceneName.DeathMatchScene:
		case eBLSceneName.MobaScene:
		case eBLSceneName.TagMatchScene:
		case eBLSceneName.Scenario:
		case eBLSceneName.DailyDungeonResult:
		case eBLSceneName.HeroDungeon:
		case eBLSceneName.DominationScene:
		case eBLSceneName.SurvivalResult:
		case eBLSceneName.PVPArenaView:
			anchor = eBLChatTargetAnchor.InGame;
			break;
		case eBLSceneName.PVPInviteLobby:
			anchor = eBLChatTargetAnchor.FreeBattle;
			break;
		}
		
		return anchor;
	}
	
	/// <summary>
	/// Reparents the mini chat directly by scene. Unlike SetChatTargetAnchor, it does not touch
	/// isOnlyUsePVPChat or _curTargetAnchor, and scenes outside the listed cases leave the window
	/// where it is.
	/// </summary>
	void SetChatPrefabAnchor(eBLSceneName scene)
	{
		if(null == _chatting) { return; }
		
		switch(scene)
		{
		case eBLSceneName.BattleResult:
		case eBLSceneName.PVPResult:
		case eBLSceneName.PVEBattle:
		case eBLSceneName.DeathMatchScene:
		case eBLSceneName.MobaScene:
		case eBLSceneName.TagMatchScene:
		case eBLSceneName.Scenario:
		case eBLSceneName.DailyDungeonResult:
		case eBLSceneName.HeroDungeon:
		case eBLSceneName.DominationScene:
		case eBLSceneName.SurvivalResult:
		case eBLSceneName.PVPArenaView:
			BLUtils.UIAddChild(_chatting._model._chatInGameAnchor, _chatting._model._offsetMini);
			break;
		case eBLSceneName.PVPInviteLobby:
			BLUtils.UIAddChild(_chatting._model._chatFreeBattleAnchor, _chatting._model._offsetMini);
			break;
		case eBLSceneName.main_lobby:
		case eBLSceneName.guild_lobby:
			BLUtils.UIAddChild(_chatting._model._chatMainLobbyAnchor, _chatting._model._offsetMini);
			break;
		}
	}
	
	private void SetChatTargetAnchor(eBLChatTargetAnchor targetAnchor)																								 
	{														 
		if(_chatting == null) { return; }
        // True for the InGame and FreeBattle_HeroSelect anchors, false for all others. It is set
        // before the reparent, so None or an unlisted anchor changes only this flag and the stored
        // anchor.
        _chatting.isOnlyUsePVPChat = (targetAnchor == eBLChatTargetAnchor.InGame || eBLChatTargetAnchor.FreeBattle_HeroSelect == targetAnchor);

		_curTargetAnchor = targetAnchor;
		switch(targetAnchor)
		{
		case eBLChatTargetAnchor.MainLobby:
			BLUtils.UIAddChild(_chatting._model._chatMainLobbyAnchor, _chatting._model._offsetMini);
			break;
		case eBLChatTargetAnchor.InGame:
			BLUtils.UIAddChild(_chatting._model._chatInGameAnchor, _chatting._model._offsetMini);
			break;
		case eBLChatTargetAnchor.PvpLobby:
			BLUtils.UIAddChild(_chatting._model._chatPvpLobbyAnchor, _chatting._model._offsetMini);
			break;
		case eBLChatTargetAnchor.FreeBattle:
			BLUtils.UIAddChild(_chatting._model._chatFreeBattleAnchor, _chatting._model._offsetMini);
			break;
		case eBLChatTargetAnchor.FreeBattle_HeroSelect:
			BLUtils.UIAddChild(_chatting._model._chatFreeBattle_HeroSelect_Anchor, _chatting._model._offsetMini);
			break;
		}
	}

	/// <summary>
	/// The hero-select matching status uses its own anchor; every other status uses the free-battle
	/// anchor.
	/// </summary>
	public void SetPVPChatingInviteLobbyAnchor(PVPInviteLobbyStatus pvpStatus)
	{
		if(_chatting == null) { return; }

		if(pvpStatus == PVPInviteLobbyStatus.MatchingHeroSelect)
		{
			BLUtils.UIAddChild(_chatting._model._chatFreeBattle_HeroSelect_Anchor, _chatting._model._offsetMini);
		}
		else
		{
			BLUtils.UIAddChild(_chatting._model._chatFreeBattleAnchor, _chatting._model._offsetMini);
		}
	}

	/// <summary>
	/// Destroys any previous chat first, so only one instance exists. It then clones the prefab
	/// under _chatParent, builds its UI and starts in normal-only mode.
	/// </summary>
	public void CreateChattingPop()
	{
		if(null != _chatting){
			GameObject.DestroyImmediate(_chatting.gameObject);
		}
		
		GameObject popChat = BLUtils.CopyGameObjectWithParent(_chatPrefabs, _chatParent);
		_chatting = popChat.GetComponent<ChatNormal>();
		_chatting.SetUpChattingUI();
		_chatting.ActiveChatting(eChatActiveMode.Only_Normal);
	}

	/// <summary>
	/// Same replace-then-create pattern as CreateChattingPop, for the screen notice. It is built
	/// from a resource name rather than a prefab reference.
	/// </summary>
	public void CreateScreenNoticePop()
	{
		if(null != _screenNotice){
			GameObject.DestroyImmediate(_screenNotice.gameObject);
		}
		
		GameObject screenNoticePop = BLUtils.CreateGameObjectWithParent(_chatParent, ConstValues.PopsNames._screenNoticePop);
		_screenNotice = screenNoticePop.GetComponent<UIPopScreenNotice>();
		_screenNotice.SetUp();
	}

	public void InvitePVPMatch(eBattleModeType battleModeType, string friendNickName, System.Action<bool> result)
	{
		if(null == _chatting) { return; }

		_chatting.SendPVPTeamInvite (battleModeType, friendNickName, result);
	}

	//메인. SetUpChattingUI 호출 후 해당 함수 호출
	public void SetScreenNotices(bool bActive)
	{
		if(null == _screenNotice) { return; }
		
		if(bActive){
			_screenNotice.PlayNoti();
		}else{
			_screenNotice.ForceStopNotice(false);
		}
    }

	//운영자 공지에서 호출되는 함수.
    public void AddScreenNotices(ChatData notice)
    {
        if(null == _screenNotice) { return; }

        // GM tool notices bypass the scene filter. Other notices are dropped whenever
        // ShowScreenNotices is false, for example during a tutorial or in PVP and battle scenes.
        if (notice._msgType != eChatMessageType.GMTool_Notice)
        {
            if(!ShowScreenNotices()) { return; }
        }
		
		_screenNotice.AddNotice(notice);
    }

	//메인 창 오프셋 키 선택.
	public void SetMiniChatWindow(bool bActive)
	{
		if (null == _chatting) { return; }
		_chatting.SetOffsetMini(bActive);
	}
	
	//채팅 창 생성 전 구현뷰 셋팅 시도 할 때.
	public void StartLoading_InitChatting(eBLSceneName sceneName)
	{
		if(null == _chatting) { return; }
		ChattingActvice (false, sceneName);
		_isLoading = true;
    }

	//강제 로딩, 강제 로그아웃시에 로딩창이 뜬다. 로딩창이 사라질 때 무조건 노멀 채팅창 보이게.
	public void EndLoading_ActiveNormalChatting() {

		_isLoading = false;
		eBLSceneName scene = SingletonMono<SceneLoader>.Instance.GetTargetScene();
		bool showChat = IsChatSystemUse(_TopMenu.GetCurrentTopMenuStyle) && (IsPvpChatActiveScene(scene) || IsNormalChatActiveScene(scene));
		showChat = SetActiveChatingByBattleMode(showChat);
		ChattingActvice (showChat, SingletonMono<SceneLoader>.Instance.GetTargetScene());
		ActiveNormalChatting ();

	}

	//강제 로딩, 강제 로그아웃시에 로딩창이 뜬다. 로딩창이 사라질 때 pvp 채팅창 보이게.
	public void EndLoading_ActivePVPChatting() {

		_isLoading = false;
		eBLSceneName scene = SingletonMono<SceneLoader>.Instance.GetTargetScene();
		bool showChat = IsChatSystemUse(_TopMenu.GetCurrentTopMenuStyle) && (IsPvpChatActiveScene(scene) || IsNormalChatActiveScene(scene));
		ChattingActvice (showChat, SingletonMono<SceneLoader>.Instance.GetTargetScene());
		ActivePVPChatting ();
	}

    /// <summary>
    /// Recomputes visibility and the anchor only; no chat mode switch follows.
    /// </summary>
    public void EndLoading_ActiveChatting()
    {
        _isLoading = false;
        eBLSceneName scene = SingletonMono<SceneLoader>.Instance.GetTargetScene();
        bool showChat = IsChatSystemUse(_TopMenu.GetCurrentTopMenuStyle) && (IsPvpChatActiveScene(scene) || IsNormalChatActiveScene(scene));
        ChattingActvice(showChat, SingletonMono<SceneLoader>.Instance.GetTargetScene());
    }

    //강제 로딩, 강제 로그아웃시에 로딩창이 뜬다. 로딩창이 사라질 때 pvp 채팅창 보이게.
    public void EndLoading_InitChatting()
    {
        _isLoading = false;
        eBLSceneName scene = SingletonMono<SceneLoader>.Instance.GetTargetScene();
        bool showChat = IsChatSystemUse(_TopMenu.GetCurrentTopMenuStyle) && (IsPvpChatActiveScene(scene) || IsNormalChatActiveScene(scene));
        ChattingActvice(showChat, scene, eBLChatTargetAnchor.InGame);
    }
	//해당 여부에서는 채팅창 보이게 하는 모드.
	private bool SetActiveChatingByBattleMode(bool showChat)
	{
		if(showChat == true)
			return showChat;

		eBattleModeType modeType = _TopMenu.GetBattleModeType();

		if(modeType == eBattleModeType.Arena_DeathMatch || modeType == eBattleModeType.Arena_Expert)
			return true;

		return showChat;
	}

	//채팅 활성화 시키기.
	public void ChattingActvice(bool bActive, eBLSceneName sceneName, eBLChatTargetAnchor targetAnchor = eBLChatTargetAnchor.None) {
		if(null == _chatting) { return; }
		
		if(!_isLoading) {
			_chatting.SetWindowStyle(eChatWindowStyle.Mini);
			SetMiniChatWindow(bActive);
		}
		
		if(eBLChatTargetAnchor.None == targetAnchor) {
			targetAnchor = GetChatPrefabAnchor(sceneName);
		}
		
		SetChatTargetAnchor(targetAnchor);

		//pvp활성화에 따라서.
		if( ( (SingletonMono < SceneLoader >.Instance.IsPVPScene () || SingletonMono<SceneLoader>.Instance.IsPVPMatchingRoom())
		      && targetAnchor == eBLChatTargetAnchor.InGame ) || (targetAnchor == eBLChatTargetAnchor.FreeBattle_HeroSelect || targetAnchor == eBLChatTargetAnchor.FreeBattle) ) {
			ActivePVPChatting();
			_chatting.ActivePVPChatting();
			_chatting.SetPVPChattingStype();
		} else {
			_chatting.LockWebChatting(false);
		}
	}
	
	/// <summary>
	/// False during any tutorial, in PVP chat scenes and in the listed battle and result scenes;
	/// PVPInviteLobby is caught by both checks. True elsewhere, for example in main_lobby.
	/// </summary>
	public bool ShowScreenNotices()
	{
        if (SingletonMono<TutorialManager>.Instance.IsPlaying()) { return false; }

		eBLSceneName scene = SingletonMono<SceneLoader>.Instance.GetTargetScene ();
        if (IsPvpChatActiveScene(scene)) { return false; }
		switch(scene) {
		case eBLSceneName.DailyDungeonResult:
		case eBLSceneName.SurvivalResult:
		case eBLSceneName.PVPArenaView:
		case eBLSceneName.PVPArenaPlay:
		case eBLSceneName.PVPInviteLobby:
		case eBLSceneName.PVPResult:
		case eBLSceneName.PVEBattle:
			return false;
		}
		return true;
	}
	///유저 정보창의 신청 정보가 있어야 하기에 array 를 파라미터로 만들었다.
	public void ShowFriendUserInfoPop(GameObject parent, MemberInfo memberInfo, RankingInfos rankInfo, AnotherMemberHeroInfo heroInfo, bool isOtherServer, System.Action onWisper = null)
	{

		// Friend request is hidden while in a PVP matching room; whisper is always allowed and
		// onWisper is forwarded.
		_Instance.CreateOtherUserInfo (parent, memberInfo, rankInfo, heroInfo, isOtherServer, IsPVPMatching (), false, onWisper);
	}
	
	//길드 컨텐츠 유저 정보창.
	public void ShowGuildContentUserInfoPop(GameObject parent, PacketModel.MemberInfo memberInfo, PacketModel.RankingInfos rankInfo, AnotherMemberHeroInfo heroInfo, bool isOtherServer = false)
	{
		// Both friend request and whisper are always hidden for guild content.
		_Instance.CreateOtherUserInfo (parent, memberInfo, rankInfo, heroInfo, isOtherServer, true, true);
	}

	public void ShowChatUserInfoPop(GameObject parent, PacketModel.MemberInfo memberInfo, RankingInfos rankInfo, AnotherMemberHeroInfo heroInfo) {
		// Whisper stays available, and the server is always treated as the same one.
		_Instance.CreateOtherUserInfo (parent, memberInfo, rankInfo, heroInfo, false, IsPVPMatching());
	}

	//친선대결 방에서도 외부채널 친구 화살표를 숨김
	bool IsPVPMatching()
	{
		return (SingletonMono<SceneLoader>.Instance.IsPVPMatchingRoom());
	}

	//귓속말 시작
	public void RunWhisper(string authIdx, string nickName) 
	{
		if(null == _chatting) { return; }
		_chatting.ShowDirectWhisperWindow (authIdx, nickName);
		// Registers the chat close action on the Android back key, so back closes the whisper
		// window.
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(_chatting.BtnCloseAllStyle);
	}
	
	//유저 정보창이 종료될 때
	public void UserInfoClosed()
	{
		if(null == _chatting) { return; }
		_chatting.UserInfoClosed();
	}

	//용사 설정.
	public void SendHeroNotice(eChatStartType Chat_Start_Type_Idx, int Notice_Start_Type_Value, int idx, int viplevel)
	{ 
		// Looks up the notice row by start type and value; with no row nothing is sent. The row's
		// Notice_Order is forwarded to the chat. The chat must exist whenever a row is found,
		// since it is not null-checked.
		DataTable.Chat_Notice_Table table = GameData.GetTable<DataTable.Chat_Notice_Table>();
		Model.Chat_Notice_Table chat_Notice_Data = table.GetTable(Chat_Start_Type_Idx, Notice_Start_Type_Value);
		if(chat_Notice_Data != null)
		{
			int order = chat_Notice_Data.Notice_Order;
			_chatting.HeroNoticeSend(Chat_Start_Type_Idx, idx, Notice_Start_Type_Value, order, viplevel);
		}
    }

	//길드 메시지 패킷 수신.
	public void EventGuildMessage(string szNickName, string szText)
	{
		// Requires the chat window to exist; there is no null guard.
		_chatting.EventGuildMessage (szNickName, szText);
	}

	//길드 채팅 탭 정보 갱신.
	public void UpdateGuildChattingTab()
	{
		if(null == _chatting) { return; }
		_chatting.CheckGuildInfo();
	}
	
	public void CurrentChatActive(bool isActive)
	{
		if(null == _chatting) { return; }
	}
	bool IsALLChatActiveScene(eBLSceneName scene)
	{
		return (scene == eBLSceneName.DeathMatchScene || scene == eBLSceneName.DominationScene ||
		        scene == eBLSceneName.MobaScene || scene == eBLSceneName.TagMatchScene	||
		        scene == eBLSceneName.PVPInviteLobby);
	}
	//채팅을 보여줘도 되는 씬
	bool IsSceneShowChatting(eBLSceneName sceneName)
	{
		switch(sceneName)
		{
		case eBLSceneName.DeathMatchScene:
		case eBLSceneName.MobaScene:
		case eBLSceneName.TagMatchScene:
		case eBLSceneName.DominationScene:
		case eBLSceneName.main_lobby:
		case eBLSceneName.guild_lobby:
		case eBLSceneName.PVPInviteLobby:

			return true;
		}
		return false;
	}

	bool ShowChatting()
	{
		// A tutorial hides chat. Otherwise, when a main lobby is cached and the previous scene was
		// one of the listed battle or result scenes, visibility follows the lobby's active state.
		// Every other case shows chat.
		bool show = true;

		if(SingletonMono<TutorialManager>.Instance.IsPlaying() == true)
		{
			show = false;
		}
		else if(_mainLobby != null)
		{
			switch(SingletonMono<SceneLoader>.Instance.GetBeforeScene())
			{
			case eBLSceneName.PVPResult:
            case eBLSceneName.PVEBattle:
            case eBLSceneName.DailyDungeonResult:
            case eBLSceneName.SurvivalResult:
            case eBLSceneName.PVPInviteLobby:
				show = _mainLobby.IsActive();
				break;
			}
		}

		return show;
	}
	
	public void ShowMainNotiActive()
	{	
	}
	
	public void HidemainLobbyActive()
	{
	}
	
	public void SC_WaitSceneLoadChatActive(bool bActive, eBLSceneName sceneName)
	{
		if (null != curCoroutine) {
			StopCoroutine(curCoroutine);
            curCoroutine = null;
        }
	}
	
	public void SC_WaitSceneLoadChatActive(eBLSceneName sceneName)
	{
		if (null != curCoroutine) {
			StopCoroutine(curCoroutine);
            curCoroutine = null;
        }
    }
	
	/// <summary>
	/// Set by StartLoading_InitChatting and cleared by each EndLoading_* method. While it is true,
	/// ChattingActvice skips window style and visibility.
	/// </summary>
	bool _isLoading = false;

	IEnumerator WaitSceneLoadChatActive(bool isActive, eBLSceneName scene)
	{
		yield return new WaitUntil(SceneLoader.IsLoadingComplete);
	}
	
	IEnumerator WaitSceneLoadChatActive(bool bActive)
	{
		yield return new WaitUntil(SceneLoader.IsLoadingComplete);
	}
#endregion

    /// <summary>
    /// 길드 가입/생성 창뜸.
    /// </summary>
    public void EnterGuild() {
		// Guild info is fetched first, and membership means a non-empty guild_no. Members get a
		// full release and a guild lobby scene load. Non-members may see the banishment notice
		// first and then always get the create/join popup.
		Network.ServerControl._RealServer.GuildInfo(delegate(string result) {
			bool isInGuild = QueryData._Guild._guildInfo != null && (!string.IsNullOrEmpty(QueryData._Guild._guildInfo.guild_no));
			if (isInGuild) {
				ReleaseAll();
				SceneLoader.LoadScene(eBLSceneName.guild_lobby);
			} else {
				if(GuildHelper.IsShowGuildWithDrawNotice()) {
					CreateGuildWithDrawPop();
				}
				CreateGuildContent (eUIPopUpContent.GuildCreate);
			}
		});
	}

    public void CheckGuildJoinOrWithDraw()
    {
        // The join notice needs the lobby guild list, no running tutorial, and GuildHelper
        // approving that guild_no. When any of these fails, the banishment notice may show
        // instead, so one call shows at most one of the two.
        bool isCondition =  QueryData._Guild._guildInfoListForMainLobby == null || SingletonMono<TutorialManager>.Instance.IsPlaying() || !GuildHelper.IsShowGuildJoinNotice(QueryData._Guild._guildInfoListForMainLobby.guild_no);                      
        
        if(!isCondition) {
            CreateGuildJoinPop();
        }	
		else if(GuildHelper.IsShowGuildWithDrawNoticeForMainLobby())
		{
            CreateGuildWithDrawPop();
        }
	}
	//강퇴당했다 냄. Knockout
	void CreateGuildWithDrawPop()
	{
		// The banished-from guild name replaces the <>value<> token in the message.
		// IgnoreGuildWithDrawNotice runs right after the dialog is created, not when it closes.
		string message = DataString.GetUIString("guild_member_Ban_message", "<>value<>", GuildHelper.GetGuildWithDrawName () );
		BLUtils.CreateDialoguePopConfirm (message, (bool result) => {});
		GuildHelper.IgnoreGuildWithDrawNotice();
    }

	/// <summary>
	/// 길드 가입 팝업
	/// </summary>
	void CreateGuildJoinPop()
	{
        // Placed on UIPopup layer 1 rather than _UIParent and not registered in _popups, so it
        // never blocks the long-press action.
        GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
		GameObject prefab = BLUtils.CreateGameObjectWithParent(go, ConstValues.Guild._ui_pop_LobbyNotice_GuildJoin);
		GuildJoinNoticePopup pop = prefab.GetComponent<GuildJoinNoticePopup>();
		pop.Create (QueryData._Guild._guildInfoListForMainLobby, delegate() { });
	}

	/// <summary>
	/// 길드 가입, 길드 생성.
	/// </summary>
	public void CreateGuildJoinCreatePop(System.Action onExit)
	{
		// Registered in _popups, so it counts for type lookups and is closed by ReleasePops.
		GameObject prefab = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildJoin);
		GuildCreateJoinManager pop = prefab.GetComponent<GuildCreateJoinManager>();
		pop.Create ();
		
		_popups.Add(pop);
	}
	
	/// <summary>
	/// 길드 개발.
	/// </summary>
	public void CreateGuildDevelopment(System.Action onExit)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildCenter);
		GuildDevelopment pop = go.GetComponent<GuildDevelopment> ();
		pop.Create();
		pop.Setup();
		
		_popups.Add(pop);
	}

	//한 번에 길드 관리 정보를 받아오도록 
	/// <summary>
	/// 길드 관리.
	/// </summary>
	public void CreateGuildManagement(System.Action onExit)
	{
		// The popup is built inside the server callback, so it appears only after management info
		// has been received for the current guild_no.
		Network.ServerControl._RealServer.GuildManagementInfo(new System.Action<string>((o) =>
		{
			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildAdmin);
			GuildMgt pop = go.GetComponent<GuildMgt>();
			pop.Create();

			_popups.Add(pop);
		}), QueryData._Guild._guildInfo.guild_no);
	}
	
	/// <summary>
	/// 길드 보너스 팝업.
	/// </summary>
	public void CreateGuildBnous(System.Action onExit)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildBouns);
		GuildBonus pop = go.GetComponent<GuildBonus>();
		pop.Create();

		_popups.Add(pop);
	}
	
	/// <summary>
	/// 길드 사원 팝업.
	/// </summary>
	public void CreateGuildTemple(System.Action onExit)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildTemple);
		GuildTemple pop = go.GetComponent<GuildTemple> ();
		pop.Create();
		pop.Setup();

		_popups.Add(pop);
	}

	/// <summary>
	/// 길드 보스.
	/// </summary>
	public void CreateGuildBoss(System.Action onExit)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildBoss_Lobby);
		UI_Pop_GuildBoss_Lobby lobby = go.GetComponent<UI_Pop_GuildBoss_Lobby> ();
		lobby.Create();
		lobby.Setup();
		
		_popups.Add(lobby);

		// Switches to the guild boss lobby BGM once the popup is registered.
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_GuildBossLobby, 1f);
	}

    /// <summary>
    /// 길드 컨텐츠의 팝업들을 띄울 레이어.
    /// </summary>
    GameObject GetGuildPopupLayer()
    {
        // Guild event popups below go on UIPopup layer 2 instead of _UIParent and are not
        // registered in _popups.
        return UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2);
    }

	/// <summary>
	/// 길드 주연.
	/// </summary>
	public void CreateEventBanquetPopup(System.Action onExit)
	{
        GameObject go = BLUtils.CreateGameObjectWithParent(GetGuildPopupLayer(), ConstValues.Guild._uI_Pop_Guild_Banquet);
		GuildEventBanquet pop = go.GetComponent<GuildEventBanquet> ();
		// The onExit passed in is wrapped, so a null callback is tolerated when the popup closes.
		pop.Create(delegate() {
			if(null != onExit) { onExit(); }
		});
		pop.Setup();
	}

	/// <summary>
	/// 길드 직위.
	/// </summary>
	public void CreateGuildEventPositionPopup(System.Action onExit)
	{
        GameObject go = BLUtils.CreateGameObjectWithParent(GetGuildPopupLayer(), ConstValues.Guild._uI_Pop_Guild_Event_RankBonus);
		GuildEventPosition pop = go.GetComponent<GuildEventPosition> ();
		pop.Create(delegate() {
			if(null != onExit) { onExit(); }
		});
		pop.Setup();
	}

	/// <summary>
	/// 길드 레벨업.
	/// </summary>
	public void CreateGuildLevelUpPopup()
	{
        GameObject go = BLUtils.CreateGameObjectWithParent(GetGuildPopupLayer(), ConstValues.Guild._uI_Pop_Guild_LevelUp);
		GuildLevelUp pop = go.GetComponent<GuildLevelUp> ();
		pop.Create(delegate() { });
		pop.Setup();
	}

	/// <summary>
	/// 길드 혜택.
	/// </summary>
	public void CreateGuildMgtBenefitPopup()
	{
        GameObject go = BLUtils.CreateGameObjectWithParent(GetGuildPopupLayer(), ConstValues.Guild._uI_Pop_GuildBenefit);
		GuildMgtBenefitPopup pop = go.GetComponent<GuildMgtBenefitPopup> ();
		pop.Create(delegate() { });
		pop.Setup();
	}
	
	/// <summary>
	/// 길드 컨텐츠 로딩.
	/// </summary>
	public void CreateGuildContent(eUIPopUpContent type)
	{
		// Dispatches guild content. Development, temple and boss fetch server data first, and
		// survival fetches and then loads a scene. Every case except GuildCreate reads the current
		// guild_no, so guild info must already be loaded.
		switch(type)
		{
		case eUIPopUpContent.GuildCreate:
			CreateGuildJoinCreatePop(delegate() {	});
			break;
		case eUIPopUpContent.GuildDevelopment:
			Network.ServerControl._RealServer.GuildDevelopmentInfo(new System.Action<string>((result) =>
	            {
					CreateGuildDevelopment(delegate() {	});
	            }), QueryData._Guild._guildInfo.guild_no);
			break;
		case eUIPopUpContent.GuildManagement:
			CreateGuildManagement(delegate(){ });
			break;
		case eUIPopUpContent.GuildTemple:
			Network.ServerControl._RealServer.GuildTempleInfo(delegate(string result) {
				CreateGuildTemple(delegate() {	});
			}, QueryData._Guild._guildInfo.guild_no);
			break;
		case eUIPopUpContent.GuildBoss:
			Network.ServerControl._RealServer.GuildBossLobbyInfo(new System.Action<string>((result) =>
			{
				// Outside the guild lobby, the scene is loaded first and the boss popup is built
				// from the normal loader's finish callback. The roll-down is switched to popup
				// style once it exists.
				if(SingletonMono<SceneLoader>.Instance.GetTargetScene() != eBLSceneName.guild_lobby)
				{
					SceneLoader.LoadScene (eBLSceneName.guild_lobby);
					// The handler is appended to the multicast delegate rather than assigned, so
					// other load-finish handlers still run.
					NormalLoading._OnLoadFinsh = NormalLoading._OnLoadFinsh + delegate() {
						// Starting a coroutine by string name depends on the method name
						// IEnum_HideGuildLobby; renaming that method without updating this string
						// stops the call from finding it.
						StartCoroutine("IEnum_HideGuildLobby");
						CreateGuildBoss(delegate() { });
					};
				}
				else
				{
					CreateGuildBoss(delegate() { });
				}
			}), QueryData._Guild._guildInfo.guild_no);
			break;
		case eUIPopUpContent.GuildSurvival :
			CreateGuildSurvival();
		break;
		}
	}

	void CreateGuildSurvival () {
		Network.ServerControl._RealServer.GuildArena_SurvivalInfo (result => {
			SceneLoader.LoadScene (eBLSceneName.GuildSurvivalLobby);
		}, QueryData._Guild._guildInfo.guild_no);

    }
	
	/// <summary>
	/// 길드 로비 메뉴를 팝업 스타일로 변경.
	/// </summary>
	System.Collections.IEnumerator IEnum_HideGuildLobby()
	{
		// WaitWhile is checked each frame, so this resumes on the first frame after
		// SetupGuildLobbyModeUI has assigned the roll-down.
		yield return new WaitWhile(()=>_Instance._GuildRollDownMenu == null);
		
		if (_Instance._GuildRollDownMenu != null)
		{
			_Instance._GuildRollDownMenu.SetPopupStyle();
		}
	}
	
	/// <summary>
	/// PVP로딩에서 호출 pop 종료 되어도 호출.
	/// </summary>
	public void SetLoadingFinshCallback(System.Action onFinsh)
	{
		// Requires a PVP loader already created by SetPVPLoader.
		_pvpLoading._OnFinshLoading = onFinsh;
	}
	
	/// <summary>
	/// PVP 로딩 완료 여부.
	/// </summary>
	public bool IsPVPMyLoadingDone()
	{
		// False when no PVP loader exists.
		return _pvpLoading != null ? _pvpLoading._IsComplete : false;
	}

	public void SetForceLoadingDone() {
		_pvpLoading._IsComplete = true;
	}

	/// <summary>
	/// 씬 로딩창 생성.
	/// </summary>
	public void CreateLoadScene(eBLSceneName sceneName)
	{
		// The scenario cover is shown only for PVEBattle and PVPArenaPlay and hidden for every
		// other scene.
		BLUtils.SetGameObjectActive(_Instance._scenarioCover, sceneName == eBLSceneName.PVEBattle || sceneName == eBLSceneName.PVPArenaPlay);

		// Scenes in _PVPLoadingScene use a newly created PVP loader. Other scenes use
		// NormalLoading, after the EndLoading_* handler matching the scene's chat type is
		// appended. Example: guild_lobby appends the normal handler, PVPInviteLobby (not in the
		// PVP loading list) appends the PVP handler, and PVEBattle appends the plain one.
		if(IsShowPVPLoadingScene(sceneName))
		{
			SetPVPLoader(sceneName);
		}
		else
		{
			if(IsNormalChatActiveScene(sceneName))
			{
				NormalLoading._OnLoadFinsh = NormalLoading._OnLoadFinsh + EndLoading_ActiveNormalChatting;
			}
			else if(IsPvpChatActiveScene(sceneName))
			{
				NormalLoading._OnLoadFinsh = NormalLoading._OnLoadFinsh + EndLoading_ActivePVPChatting;
			}
			else
			{
				NormalLoading._OnLoadFinsh = NormalLoading._OnLoadFinsh + EndLoading_ActiveChatting;
			}

			_normalLoading.StartLoading(sceneName);
		}
	}

	void SetPVPLoader(eBLSceneName sceneName)
	{
		// Arena view and play use the arena loader and other PVP scenes the normal PVP loader.
		// Both drive the _PVPLoadingModel view built by SetupLoadingModeUI, so that view must
		// exist and must not have been cleared by ClearUILoading.
		if(sceneName == eBLSceneName.PVPArenaView || sceneName == eBLSceneName.PVPArenaPlay)
		{
			_pvpLoading = new UIPVPLoadingArena();
		}
		else
		{
			_pvpLoading = new UIPVPLoadingNormal();
		}

		_pvpLoading._PVPBaseModel = _PVPLoadingModel;
		_pvpLoading.StartLoading();
	}

	public bool IsShowPVPLoadingScene(eBLSceneName sceneName)
	{
		return _PVPLoadingScene.Contains(sceneName);
	}

	/// <summary>
	/// Scenes that load through the PVP loader rather than NormalLoading; IsShowPVPLoadingScene
	/// checks membership.
	/// </summary>
	List<eBLSceneName> _PVPLoadingScene = new List<eBLSceneName>()
	{ 
		eBLSceneName.DeathMatchScene,
		eBLSceneName.MobaScene,
		eBLSceneName.TagMatchScene,
		eBLSceneName.DominationScene,
		eBLSceneName.PVPArenaView,				 
		eBLSceneName.PVPArenaPlay
	};

	/// <summary>
	/// Prefab paths for the persistent UI built by SetupBaseModeUI, SetupLoadingModeUI and
	/// SetupGuildLobbyModeUI.
	/// </summary>
	private string UIManager_Res_MapUI = "UI/UIManager/MapUI";
	private string UIManager_Res_TopMenu = "UI/UIManager/TopMenu";
	private string UIManager_Res_RollDownForMainLopbby = "UI/UIManager/RollDownMenu";
	private string UIManager_Res_NormalLoading = "UI/UIManager/Normal_Loading";
	private string UIManager_Res_PvpLoading = "UI/UIManager/UIPvp_Loading";
	private string UIManager_Res_LoadingScreen = "UI/UIManager/LoadingScreen";
	private string UIManager_Res_RollDownForGuild = "UI/Guild/Guild_RollDownMenu";

	List<GameObject> _UIObjectes = new List<GameObject>();//메인이 시작될 때 만들어지고 다른 씬으로 넘어갈 때 파괴되는 UI들.
	[HideInInspector]
	public UIPVPLoadingBaseModel _PVPLoadingModel = null;
	[HideInInspector]
	public NormalLoading _normalLoading = null;
	[HideInInspector]
	public LoadingScreen _LoadingScreen = null;

	List<GameObject> _UILoadingObjectes = new List<GameObject>();//로딩하면서 사용되는 UI들.
	UIPVPLoadingBase _pvpLoading = null;

	public UIPopStore _Store = null;
	public GameObject _parentPopUI;
	public GameObject _parentSingleMapPopUI;
	public GameObject _parentLoading;

	[HideInInspector]
	public GameObject _stageMapParent;
	[HideInInspector]
	public UIBLDraggableCamera _stageMapDragCamera;
	
	//게임 시작시 무조건 실행해야 하는 UI . 토탈라이징 .현재 빌드 버전이 변경될때마다 호출된다.
	public void SetupUIMode()
	{
		SetupBaseModeUI ();
		SetupLoadingModeUI ();
	}
	/// <summary>
	/// Any existing entry skips the whole build, including a guild roll-down added by
	/// SetupGuildLobbyModeUI.
	/// </summary>
	void SetupBaseModeUI()
	{
		//완료된 상태라면 실행되지 않습니다.
		if(_UIObjectes.Count > 0) { return; }

		// TopMenu
		GameObject TopMenu = BLUtils.CreateGameObjectWithParent (_parentPopUI, UIManager_Res_TopMenu);
		_TopMenu = TopMenu.GetComponent<UITopMenuController> ();
		// Created inactive; other calls show it when its style is applied.
		TopMenu.SetActive (false);
		_UIObjectes.Add (TopMenu);
		
		// RollDown
		GameObject NormalRollDown = BLUtils.CreateGameObjectWithParent (_parentPopUI, UIManager_Res_RollDownForMainLopbby);
		_MainLobbyRollDownMenu = NormalRollDown.GetComponent<UIRollDownMenu>();
		NormalRollDown.SetActive (false);
		_UIObjectes.Add (NormalRollDown);

		//map UI.
		GameObject mapGo = BLUtils.CreateGameObjectWithParent (_parentSingleMapPopUI, UIManager_Res_MapUI);
		
		_stageMapDragCamera = mapGo.GetComponent<UIMapUI> ()._camera;
		
		_stageMapParent = mapGo.GetComponent<UIMapUI> ()._stageMapAnchor;
		// The map UI is moved to local position (3000, 3000) instead of being deactivated, so it
		// stays active while away from the rest of the UI.
		mapGo.transform.localPosition = new Vector3 (3000, 3000);
		_UIObjectes.Add (mapGo);
	}

	void SetupLoadingModeUI()
	{
		//완료된 상태라면 실행되지 않습니다.
		if(_UILoadingObjectes.Count > 0) { return; }

		//PVP
		GameObject pvpPopGo = BLUtils.CreateGameObjectWithParent(_parentLoading, UIManager_Res_PvpLoading);
		_PVPLoadingModel = pvpPopGo.GetComponent<UIPVPLoadingBaseModel>();
		_UILoadingObjectes.Add(pvpPopGo);

		//LoadingScreen
		GameObject loadingScreenGo = BLUtils.CreateGameObjectWithParent (_parentLoading, UIManager_Res_LoadingScreen);
		_LoadingScreen = loadingScreenGo.GetComponent<LoadingScreen> ();
		_UILoadingObjectes.Add (loadingScreenGo);

		//Normal Load
		GameObject normalLoadPopGo = BLUtils.CreateGameObjectWithParent(_parentLoading, UIManager_Res_NormalLoading);
		_normalLoading = normalLoadPopGo.GetComponent<NormalLoading>();
		_UILoadingObjectes.Add(normalLoadPopGo);
	}

	/// <summary>
	/// No guard here: each call instantiates another roll-down and replaces _GuildRollDownMenu. The
	/// new one is added to _UIObjectes, so ClearBaseUIMode destroys it.
	/// </summary>
	public void SetupGuildLobbyModeUI()
	{
		//Guild_RollDown
		GameObject GuildRollDown = BLUtils.CreateGameObjectWithParent (_parentPopUI, UIManager_Res_RollDownForGuild);
		_GuildRollDownMenu = GuildRollDown.GetComponent<GuildFloatingMenu>();
		GuildRollDown.SetActive (false);
		_UIObjectes.Add (GuildRollDown);
		_GuildRollDownMenu.Setup ();
	}

	//배틀 씬에 진입 할 때. 게임 플레이 중 사용되는 UI
	public void SetupBattleMode()
	{
		// Destroys base and loading UI, then unloads unused assets and forces a full GC that waits
		// for finalizers. Because both lists end up empty, a later SetupUIMode builds everything
		// again.
		ClearBaseUIMode ();
		ClearUILoading ();
		UnityEngine.Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		System.GC.WaitForPendingFinalizers ();
	}

	/// <summary>
	/// 로딩창 제거.
	/// </summary>
	public void ClearUILoading()
	{
		// DestroyImmediate removes the objects at once. Fields such as _normalLoading and
		// _PVPLoadingModel then compare equal to null until they are rebuilt.
		_UILoadingObjectes.ForEach (o => {
			GameObject.DestroyImmediate(o);
		});
		
		_UILoadingObjectes.Clear ();
	}

	/// <summary>
	/// 현창 제거.
	/// </summary>
	public void ClearBaseUIMode()
	{
		// Destroys top menu, roll-downs and map UI at once and empties the list, so
		// SetupBaseModeUI's guard lets them be built again.
		_UIObjectes.ForEach (obj => {
			GameObject.DestroyImmediate(obj);
		});

		_UIObjectes.Clear ();
	}
#region Pop

	/// <summary>
	/// 컨텐츠 팝업 생성.
	/// </summary>
	public void CreateUI(eUIPopUpContent content, System.Action<object> onLoaded = null)
	{
		// Maps a content value to its creator; unlisted values do nothing. Several creators wait
		// for a server reply, so onLoaded may fire later, and creators that do not take it never
		// call it.
		switch(content)
		{
		case eUIPopUpContent.Inven:
			CreateInven();
			break;
		case eUIPopUpContent.PieceInven:
			CreatePieceInven();
			break;
		case eUIPopUpContent.PVPHeroHall:
			CreatePVPHeroHall(onLoaded);
			break;
		case eUIPopUpContent.PVPArena:
			CreatePVPArenaMainLobby(delegate(GameObject result) { }, onLoaded);
			break;
		case eUIPopUpContent.PVPPause:
			CreatePVPPause();
			break;
		case eUIPopUpContent.DailyDungeon:
			CreateDailyDungeonLobby(onLoaded);
			break;
		case eUIPopUpContent.DailyDungeonTowerOfMarchStageSelect:
			CreateTowerOfMarchStage(onLoaded);
			break;
		case eUIPopUpContent.DailyDungeonDestroyerHeroSelect:
			CreateDestroyerHeroSelect(GameData.GetTable<DataTable.Daily_Base>().FindToBattleModeTypeIdx(230));
			break;
		case eUIPopUpContent.DailyDungeonRoomOfDeathHeroSelect:
			CreateRoomOfDeathHeroSelect(GameData.GetTable<DataTable.Daily_Base>().FindToBattleModeTypeIdx(220));
			break;
		case eUIPopUpContent.HeroDungeonBookLobby:
			CreateHeroBookLobby(onLoaded);
			break;
		case eUIPopUpContent.HeroDungeonLobby:
			CreateHeroDungeonLobby(onLoaded);
			break;
		case eUIPopUpContent.PVPTeamMatchModeSelect:
			CreatePvpTeamMatchModeSelect();
			break;
		case eUIPopUpContent.SlateCrest:
			CreateSlateCrest(onLoaded);
			break;
		case eUIPopUpContent.Survival:
			CreateSurvival(onLoaded);
			break;
		case eUIPopUpContent.Library:
			CreateLibrary(eScenarioType.main);
			break;
		case eUIPopUpContent.QuestEtc:
			CreateQuestEtc(eQuestTabType.Adventure, onLoaded);
			break;
		case eUIPopUpContent.QuestDaily:
			CreateQuestDaily();
			break;
		case eUIPopUpContent.GameOption:
			// The game option popup is skipped when the tutorial marks this content as unusable.
			if(!SingletonMono<TutorialManager>.Instance.IsNoUseContent(content))
			{
				CreateGameOption();
			}
			break;
		case eUIPopUpContent.VIP:
			CreateVIP(false);
			break;
		case eUIPopUpContent.Gacha:
			CreateGacha();
			break;
		case eUIPopUpContent.NoticePopTypeLobby:
			// After the lobby notice, control passes to the guild join or banishment check through
			// onExit.
			CreateNoticePopTypeLobby(CheckGuildJoinOrWithDraw);
			break;
		case eUIPopUpContent.NoticePopTypeTitle:
			CreateNoticePopTypeTitle();
			break;
		case eUIPopUpContent.UnderDungeon:
			CreateUnderDungeon();
			break;
		case eUIPopUpContent.Explore:
			CreateExplore(GameData.GetTable<DataTable.StageInfo>().GetData(PlayerPrefsKey._LastPlayStageIndex), onLoaded);
			break;
		case eUIPopUpContent.HeroList:
			CreateHeroInfo(onLoaded);
			break;
		case eUIPopUpContent.ChallengeMain:
			CreateChallengeLobby(onLoaded);
			break;
		case eUIPopUpContent.PVEPause:
			CreatePVEPause();
			break;
		}
	}

	/// <summary>
	/// 타이틀 공지 팝업.
	/// </summary>
	public void CreateNoticePopTypeTitle()
	{
		// Re-arms the lobby notice flag even when there is nothing to show, so
		// CreateNoticePopTypeLobby may show notices once later.
		QueryData._NoticeInfo._IsLobbyShow = true;

		if(!QueryData._NoticeInfo.HaveNotice()) { return; }

		GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
		GameObject prefab = BLUtils.CreateGameObjectWithParent(go, ConstValues.PopsNames._noticeTitleTypePop);
		UIPopNoticeTitle pop = prefab.GetComponent<UIPopNoticeTitle>();
		pop.Setup(QueryData._NoticeInfo._NoticeList);
	}

	/// <summary>
	/// 로비 공지 팝업.
	/// </summary>
	public void CreateNoticePopTypeLobby(System.Action onExit)
	{
		// Every early exit still calls onExit, so chained checks run. The flag is cleared before
		// the server request, so the lobby notice is fetched at most once per re-arm.
		if(!QueryData._NoticeInfo._IsLobbyShow || UIPopUpStack._popupList.Count > 0 ||
		   SingletonMono<TutorialManager>.Instance.IsPlaying() || SingletonMono<TutorialManager>.Instance.IsAbleNextTutorial() != null)
		{
			if(null != onExit) { onExit(); }
			return;
		}

		QueryData._NoticeInfo._IsLobbyShow = false;

		Network.ServerControl._AuthServer.NoticeInfo(Singleton<GameServerChannelManager>._Instance._SelectChannel.server_idx, LangManager.GetLanguageTypeIdx(), 2, delegate(string result) {
			if(!QueryData._NoticeInfo.HaveNotice())
			{
				if(null != onExit) { onExit(); }
				return;
			}

			List<PacketModel.NoticeList> noticeList = QueryData._NoticeInfo.GetStartNoticeList(QueryData._NoticeInfo._NoticeList);
			if(noticeList == null || noticeList.Count == 0)
			{
				if(null != onExit) { onExit(); }
				return;
			}

			GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
			GameObject prefab = BLUtils.CreateGameObjectWithParent(go, ConstValues.PopsNames._noticeLobbyTypePop);
			UIPopNoticeEvent pop = prefab.GetComponent<UIPopNoticeEvent>();
			pop.Setup(noticeList, onExit);
		});
	}

	/// <summary>
	/// PVP 랭킹 로비.
	/// </summary>
	public void CreatePVPRankingLobby(GameObject beforPop, eBattleModeType mode, int maxCallenge, int currentChallenge, int Pvp_Type_Idx, System.Action<object> onLoaded = null)
	{
		// The previous popup is hidden only after ranking info arrives. Chat is then activated for
		// the target scene after the new popup registers.
		Network.ServerControl._AuthServer.PVPRankingInfo(delegate(string result) {
			BLUtils.SetGameObjectActive(beforPop, false);
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_PVP_Lobby, 1f);

			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopPVPRankingLobby);
			MatchLobbyMain pop = go.GetComponent<MatchLobbyMain>();
			pop.Create();
			pop.Setup(mode, maxCallenge, currentChallenge, Pvp_Type_Idx);

			_popups.Add(pop);

			if (onLoaded != null)
				onLoaded.Invoke (pop);

			ChattingActvice(true, SingletonMono<SceneLoader>.Instance.GetTargetScene());
		}, RankingBase.GetPvpType(mode));
	}

	/// <summary>
	/// 인벤토리 over 정도가 일정 수준에 달하면 에러가 뜬다.(일반 인벤토리)
	/// 인벤토리 팝업, 용사, 유물보기.
	/// </summary>
	void CreateInven()
	{
		// The inventory popup is built only after inventory info is returned.
		Network.ServerControl._RealServer.InventoryInfo (
			new System.Action<string>((result) =>
            {
				GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopInven);
				UIPopInven pop = go.GetComponent<UIPopInven>();
				pop.Create();
				
				_popups.Add(pop);
        }));
	}

	/// <summary>
	/// Unlike CreateInven, this opens at once without a server call and passes the popup to
	/// OnLoaded.
	/// </summary>
	void CreateHeroInfo(System.Action<object> OnLoaded)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopHeroList);
		UIPopHeroList pop = go.GetComponent<UIPopHeroList>();
		pop.Create();		
		pop.Setup(eUIPartType.ExpInfo);

		_popups.Add(pop);

		if (OnLoaded != null)
			OnLoaded.Invoke (pop);
	}

	/// <summary>
	/// 조각 인벤토리.
	/// </summary>
	void CreatePieceInven()
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopPieceInven);
		UIPopPieceInven pop = go.GetComponent<UIPopPieceInven>();
		pop.Create();
		
		_popups.Add(pop);
	}

	/// <summary>
	/// 용사의 방 메인 로비.
	/// </summary>
	public void CreatePVPArenaMainLobby(System.Action<GameObject> onNextPop = null, System.Action<object> OnLoaded = null)
	{
		// onNextPop receives the lobby's GameObject so the caller can chain another popup, and
		// OnLoaded receives the component itself.
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopPvpArenaMainLobby);
		UIPopPvpAreanMainLobby pop = go.GetComponent<UIPopPvpAreanMainLobby>();
		
		pop.Create();
		_popups.Add(pop);

		if(null == go) { return; }  // 튜토리얼 진행시 팝업창 자체가 뜨지 못하는 경우가 생긴다. (튜토리얼진행 : 전투버튼 클릭, 용사의 방 클릭, PC버전 : esc버튼 클릭후 프로젝트 재생 버튼을 누르면 흰 화면 뜬다.)

		pop.Setup ();
		if(onNextPop != null){
			onNextPop (pop.gameObject);
		}

		if (OnLoaded != null)
			OnLoaded.Invoke (pop);
	}

	/// <summary>
    /// 용사의 방 로비.
    /// </summary>
    public void ArenaResultBackButton() {
		// Two chained server calls: PVP info for the arena main mode, then the best challenge
		// list. GameData._PVPInfo is set from the cached PVP list between them.
		Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Arena_Main, delegate(string result) {
			GameData._PVPInfo= QueryData._Pvp.FindPvpInfo(510);
			Network.ServerControl._RealServer.BestPVPChallengeList (delegate(string result2) {
				GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopPvpArenaLobby);
				UIPopPvpArenaLobby pop = go.GetComponent<UIPopPvpArenaLobby>();
				pop.Create();
				_popups.Add(pop);
			});
		});


	}
	
	/// <summary>
	/// 용사의 방 로비.
	/// </summary>
	public void CreatePVPArenaLobby(PvpInfoList pvpInfo, GameObject beforPop)
	{	
		// The given PVP info is stored before the request, and the previous popup is hidden only
		// when the challenge list arrives.
		GameData._PVPInfo = pvpInfo;
		Network.ServerControl._RealServer.BestPVPChallengeList (delegate(string result) {
			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopPvpArenaLobby);
			UIPopPvpArenaLobby pop = go.GetComponent<UIPopPvpArenaLobby>();
			BLUtils.SetGameObjectActive(beforPop, false);

			pop.Create();
			
			_popups.Add(pop);
			ChattingActvice(true, SingletonMono<SceneLoader>.Instance.GetTargetScene());
		});
	}
	
	/// <summary>
	/// 용사의 전당.
	/// </summary>
	void CreatePVPHeroHall(System.Action<object> onLoaded)
	{
		// The PVP main popup is built after info for the hall mode is returned and is passed to
		// onLoaded.
		Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Warrior_Hall_Main, delegate(string result) {

			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopPvpMainLobby);
			UIPopPvpMain pop = go.GetComponent<PVP.UIPopPvpMain>();
			pop.Create();
			pop.Setup();
			_popups.Add(pop);

			if (onLoaded != null)
				onLoaded.Invoke (pop);
		});
	}

	
	/// <summary>
	/// 용사의 진화.
	/// </summary>
	public void CreateHeroPromotionUpgradePop(HeroInfoData hero)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopHeroEvloutionUp);
		UIPopHeroEvloution pop = go.GetComponent<UIPopHeroEvloution>();
		
		// The top menu is refreshed before setup. Setup runs before Create, the reverse of most
		// popups here, and the popup is not registered in _popups.
		_Instance.UpdateTopMenu ();
		// 팝업 타입을 설정한다.
		pop.Setup (hero, UIPopHeroEvloution.ePopType.promotionUp);
		pop.Create();
	}

	/// <summary>
	/// 메인로비 진입전 이벤트 강제 팝업 표시
	/// </summary>
	public void CrateEvent_Force(System.Action<object> onLoaded, System.Action onFail, EventSystem.eventPopType eventIdx)
	{
		// Button events go through the small-popup path keyed by the exposure formation index.
		// Plain events open the main event popup at that event. Other type values do nothing, and
		// onFail is not called for them.
		PacketModel.EventBaseInfo model = SingletonMono<EventController>.Instance.GetData ((int)eventIdx);
		
		if(model.event_type_idx == (int)EventSystem.eventTypeIdx.Button_Event)	
		{
			CreateEventSmall(onLoaded, onFail, model.event_exposure_formation_idx);
		}
		else if(model.event_type_idx == (int)EventSystem.eventTypeIdx.Event)	
		{
			EventInfoData eventInfo = new EventInfoData();
			eventInfo._eventIdx = (int)eventIdx;
			eventInfo._formation_idx = model.event_exposure_order;
			CreateEvent(onLoaded, eventInfo);
		}
	}

	/// <summary>
	/// 이벤트 팝업.
	/// </summary>
	public void CreateEvent(System.Action<object> onLoaded = null, EventInfoData eventInfo = null)
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(GetLobbyBgm(), 1f);

		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopEvent);
		UI_Pop_Event pop = go.GetComponent<UI_Pop_Event>();
		pop.Create();
		EventInfoData setEventInfo = null;
		// With no eventInfo, the popup opens at the event controller's first tab.
		if (eventInfo == null)
		{
			//eventInfo 가 null 일 경우, 버튼 매뉴에 들어가 제일 첫번째 인덱스로 가야 한다.
			PacketModel.EventBaseInfo model = SingletonMono<EventController>.Instance.GetFirstTabData();
			setEventInfo = new EventInfoData();
			setEventInfo._eventIdx = model.event_idx;
			setEventInfo._formation_idx = model.event_exposure_order;
		}
		else
		{
			setEventInfo = eventInfo;
		}
		pop.Setup (setEventInfo);
		_popups.Add(pop);
		if (onLoaded != null) {		
			onLoaded.Invoke(pop);
		}
	}

	public GameObject CreateEventTabDetail(int eventIdx, EventSystem.eventTypeIdx eventTpye, GameObject parent)
	{
		
		// Content prefab chosen by event index and created under the given parent. Setup receives
		// no frame.
		string popName = SingletonMono<EventController>.Instance.GetPopName((EventSystem.eventPopType)eventIdx);
       
		GameObject go = BLUtils.CreateGameObjectWithParent(parent, popName);
		UI_Pop_Event_Base pop = go.GetComponent<UI_Pop_Event_Base>();
		pop.Setup (eventIdx, null);
        
		return go;
	}

	/// <summary>
	/// 이벤트 미니 팝업.
	/// </summary>
	public void CreateEventSmall(System.Action<object> onLoaded, System.Action onFail, int eventBtnIdx)
	{	
		int eventIdx = SingletonMono<EventController>.Instance.GetPopIdx(EventSystem.eventTypeIdx.Button_Event, eventBtnIdx);
		
		// An event that is not in use reports through onFail. One in use opens a single or double
		// window. The lobby BGM is replayed in every case.
		if(SingletonMono<EventController>.Instance.IsUseEvent(eventIdx))
		{
			if(SingletonMono<EventController>.Instance.IsSingleWindow(EventSystem.eventTypeIdx.Button_Event, eventBtnIdx))
			{
				CreateEventSmall_Single(onLoaded, onFail, eventBtnIdx);
			}
			else
			{
				CreateEventSmall_Double(onLoaded, onFail, eventBtnIdx);
			}
		}

		else
		{
			if(null != onFail)
			{
				onFail();
			}
		}
		
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(GetLobbyBgm(), 1f);
	}

	eSoundID GetLobbyBgm()
	{
		// Guild lobby BGM when the target scene is the guild lobby, main lobby BGM otherwise.
		bool isGuildLobby = SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.guild_lobby;
		return isGuildLobby? eSoundID.Bgm_GuildLobby : eSoundID.Bgm_MainLobby;
	}
	
	private void CreateEventSmall_Single(System.Action<object> onLoaded, System.Action onFail, int eventBtnIdx)
	{	
		System.Action success;
		int eventIdx = SingletonMono<EventController>.Instance.GetPopIdx(EventSystem.eventTypeIdx.Button_Event, eventBtnIdx);

		switch(eventIdx)
		{
		case 6: // 7일 체험 시연회
			Network.ServerControl._RealServer.EventFestivalInfo(delegate(string result) {
                // success is assigned inside the server callback, so the content is created only
                // after the festival info has loaded.
                success = delegate() { CreateEventContent(eventIdx, eventBtnIdx, onLoaded); };
				// The third argument reports whether the festival info is missing;
				// CheckClosePopEvent receives both onFail and success with it.
				SingletonMono<EventController>.Instance.CheckClosePopEvent (onFail, success, (QueryData._EventInfo._EventFestivalInfo == null));
			});
			break;
		default:
			CreateEventContent(eventIdx, eventBtnIdx, onLoaded);
			break;
		}
	}
	
	private void CreateEventSmall_Double(System.Action<object> onLoaded, System.Action onFail, int eventBtnIdx)
	{
		// The small frame is created, registered and passed to onLoaded first. Its content is
		// filled in after the event-specific server call.
		GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopEventSmall);
		UI_Pop_EventSmall comp = go.GetComponent<UI_Pop_EventSmall>();
		comp.Create();
		_popups.Add(comp);
		
		if (null != onLoaded) {		
			onLoaded(comp);
		}
		
		int eventIdx = SingletonMono<EventController>.Instance.GetPopIdx(EventSystem.eventTypeIdx.Button_Event, eventBtnIdx);
		
		// On failure the frame closes before onFail runs, so a caller's fallback does not appear
		// over an empty frame.
		System.Action fail = () => 
		{ 
			comp.OnClickClose(); 

			if(null != onFail)
				onFail(); 
		};
		
		System.Action success = () => { CreateEventContent(eventIdx, eventBtnIdx, comp); };
		
		// Each event family fetches its own data and passes an emptiness check to
		// CheckClosePopEvent. Unlisted events skip the server call and pass a null fail with
		// false.
		switch(eventIdx)
		{
		case 5: // 전투력 기관
			Network.ServerControl._RealServer.EventPowerRankInfo(delegate(string result) {
				SingletonMono<EventController>.Instance.CheckClosePopEvent (fail, success, (QueryData._EventInfo._EventPowerRankList.Count == 0));
			});
			break;
		case 9: // 누적 접속
			Network.ServerControl._RealServer.EventAccLoginInfo(delegate(string result) {
                SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, (QueryData._EventInfo._EventAccLoginInfo.Count == 0));
			});
			break;
		case 3: // 접속시간 안내
			Network.ServerControl._RealServer.EventConnectTimeUpdate(delegate(string result) {
				SingletonMono<EventController>.Instance.CheckClosePopEvent (fail, success, (QueryData._EventInfo._EventConnectTimeInfo.Count == 0));
			});
			break;
		case 4: // 무료 스태미나 지급
			Network.ServerControl._RealServer.EventFreeEnergyInfo(delegate(string result) {

					SingletonMono<EventController>.Instance.CheckClosePopEvent(null, success, false);
			});
			break;
		case 10: // 보석구입 이벤트
		case 14: // 보석 광고
		case 29: // 7일 결제 상품
            Network.ServerControl._RealServer.EventChargeBMInfo(delegate(string result) {
                SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, QueryData._StoreInfo.GetEventChargeBMList((EventSystem.eventPopType)eventIdx).Count == 0);
            });
			break;
		case 24: // 데일리 트리플 미션
		case 25: // 데일리 포인트 미션
			Network.ServerControl._RealServer.EventSimpleDailyMissionInfo(eventIdx, delegate(string result) {
                SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, (QueryForm.Parser.GetEventSimpleMissionInfo().Count == 0));
			});
			break;
		case 2: // 신규 유저 전용 이벤트
		case 8: // 운영자 이벤트
		case 11: // 명예의 전당 이벤트
		case 21: // 신규 유저 이벤트
		case 22: // 결제 유저 이벤트
		case 23: // 일반 이벤트
		case 27: // 기간 내 1회 이벤트
		case 28: // 긴급 초대 이벤트
                
			Network.ServerControl._RealServer.EventSimpleMissionInfo(eventIdx, delegate(string result) {
				SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, (QueryForm.Parser.GetEventSimpleMissionInfo().Count == 0));
			});
			break;
		case 17: // 복권 이벤트
			Network.ServerControl._RealServer.EventLuckyInfo(eventIdx, delegate(string result) {
				SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, (QueryData._EventInfo.GetEventLuckyInfo().Count == 0));
			});
			break;
		case 20: // 소비 최고 기관 이벤트
			Network.ServerControl._RealServer.EventSpendRankInfo(eventIdx, delegate(string result) {
				SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, (QueryForm.Parser.GetEventSimpleMissionInfo().Count == 0));
			});
			break;
		case 12: // 테일 상점 이벤트
		case 13: // 슬레이트 상점 이벤트
		case 18: // 뽑기 할인 이벤트
			Network.ServerControl._RealServer.EventShopInfo(eventIdx, delegate(string result) {
				SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, (QueryForm.Parser.GetEventShopInfo().Count == 0));
			});
			break;
		case 1: // 재접속 이벤트
		case 6: // 7일 시연회
		case 26: // 누적 접속 상점
			Network.ServerControl._RealServer.EventBaseInfo(delegate(string obj) {
				SingletonMono<EventController>.Instance.CheckClosePopEvent(fail, success, !SingletonMono<EventController>.Instance.IsUseEvent(eventIdx));
			});
			break;
		default:
			SingletonMono<EventController>.Instance.CheckClosePopEvent (null, success, false);
			break;
		}
	}

	private void CreateEventContent(int eventIdx, int eventBtnIdx, UI_Pop_EventSmall comp)
	{
		GameObject go = null;
		string popName = SingletonMono<EventController>.Instance.GetPopName((EventSystem.eventPopType)eventIdx);
		
		// Content is nested under the small frame's anchor, and the frame is handed to Setup.
		go = BLUtils.CreateGameObjectWithParent(comp._anchor.gameObject, popName);
		
		UI_Pop_Event_Base pop = go.GetComponent<UI_Pop_Event_Base>();
		pop = go.GetComponent<UI_Pop_Event_Base>();
		pop.Setup (eventIdx, comp);
	}

	private void CreateEventContent(int eventIdx, int eventBtnIdx, System.Action<object> onLoaded)
	{
		string popName = SingletonMono<EventController>.Instance.GetPopName(EventSystem.eventTypeIdx.Button_Event, eventBtnIdx);
       
		// Single-window content goes on layer 1 and, unlike the nested variant, is registered in
		// _popups.
		GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), popName);
		UI_Pop_Event_Base_Single pop = go.GetComponent<UI_Pop_Event_Base_Single>();
		pop.Create();
		pop.Setup ();

		_popups.Add(pop);
        
		if (null != onLoaded) {		
			onLoaded(pop);
		}
	}

	/// <summary>
	/// 용사의 길.
	/// </summary>
    public void CreateSurvival(System.Action<object> onLoaded)
    {
        // Survival opens by loading the SurvivalLobby scene rather than a popup.
        SceneLoader.LoadScene(eBLSceneName.SurvivalLobby);
    }
	
	/// <summary>
	/// 용사의 기록.
	/// </summary>
	public void CreateLibrary(eScenarioType eType = eScenarioType.main)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopLibrary);
		UI_Pop_Library pop = go.GetComponent<UI_Pop_Library>();
		pop.Create();
		pop.Setup();
		
		_popups.Add(pop);
	}

	public void CreateVIP(bool isExistOnlyActive = false)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopVIP);
		UIPopVip pop = go.GetComponent<UIPopVip>();
		pop.Create();
		pop.Setup();
		
		_popups.Add(pop);
	}

	public void CreateMonthSubscription(){
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopMonthSubscription);
		UIDataModel.UI_Pop_MonthSubscription pop = go.GetComponent<UIDataModel.UI_Pop_MonthSubscription>();
		pop.Create();
		pop.SetUp ();
		
		_popups.Add(pop);
	}

	// 게임옵션.
	public void CreateGameOption()
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopGameOption);
		UI_Pop_GameOption pop = go.GetComponent<UI_Pop_GameOption>();
		pop.Create();
		pop.Setup();
		
		_popups.Add(pop);
	}
	
	///유저 정보창의 신청 정보가 있어야 하기에 array 를 파라미터로 만들었다.
	public void CreateOtherUserInfo(GameObject parent, MemberInfo memberInfo, RankingInfos rankInfo, AnotherMemberHeroInfo heroInfo, bool isOtherServer, bool hideFriendRequest = false,
                                    bool hideWisper = false, System.Action onWisper = null)
	{
		// Created under the given parent, not registered in _popups; the whisper callback is
		// attached after SetData.
		GameObject go = BLUtils.CreateGameObjectWithParent(parent, ConstValues.ResName._resPopSimpleUserInfo);
		UIPopSimpleFriendInfo pop = go.GetComponent<UIPopSimpleFriendInfo>();
		pop.SetData(memberInfo, rankInfo, heroInfo, isOtherServer, hideFriendRequest, hideWisper);
		pop._OnWisper = onWisper;
	}

	// 다른 서버 유저 정보 확인용.
	public void CreateOtherServerUserInfo(GameObject parent, TopRanking topranking, RankingInfos rankInfo, bool isOtherServer = true, bool hideFriendRequest = false, bool hideWisper = false, bool registPop = true)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(parent, ConstValues.ResName._resPopSimpleUserInfo);
		UIPopSimpleFriendInfo pop = go.GetComponent<UIPopSimpleFriendInfo>();

		// registPop controls both Create and registration. When it is false, the last SetData
		// argument becomes true.
		if (registPop)
			pop.Create ();

		pop.SetData(topranking, rankInfo, isOtherServer, hideFriendRequest, hideWisper, (registPop == false) ? true:false);

		if (registPop)
			_popups.Add(pop);
	}

	/// <summary>
	/// 퀘스트 팝업이 열려있을때 다른 컨텐츠의 퀘스트는 팝업 열리지 않게함
	/// </summary>
	bool CanFindPopup(eBattleModeType battleModeType)
	{
		// True if a live registered popup reports the given battle mode.
		var find = _popups.Find(obj => {
			return obj != null && obj.IsBattleModeType(battleModeType);

		});
		
		return null != find;
	}
	/// <summary>
	/// 퀘스트.
	/// </summary>
	public void CreateQuestEtc(eQuestTabType eStartTab, System.Action<object> onLoaded = null)
	{
		// While a popup reporting Mission_Daily is registered, this returns without creating
		// anything.
		if(CanFindPopup(eBattleModeType.Mission_Daily)) return;	// 데일리 미션을 체크하는 이유가 데일리 미션위에 다른 컨텐츠의 미션 옵션이 올라가는 것을 막기 위해서
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopQuestEtc);
		UI_Pop_QuestEtc pop = go.GetComponent<UI_Pop_QuestEtc>();
		pop.Create();
		pop.Setup(eStartTab);
		
		_popups.Add(pop);

		if(onLoaded != null) {
			onLoaded.Invoke(pop);
		}
    }
	
	/// <summary>
	/// 데일리 퀘스트 팝업 하나만 생성되게함
	/// </summary>
	public void CreateQuestDaily()
	{
		// Same Mission_Daily guard as CreateQuestEtc, so at most one such quest popup is opened
		// through these methods.
		if(CanFindPopup(eBattleModeType.Mission_Daily)) return;
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopQuestDaily);
		UI_Pop_QuestDaily pop = go.GetComponent<UI_Pop_QuestDaily>();
		pop.Create();
		pop.Setup(eQuestTabType.non);
		
		_popups.Add(pop);
	}

	/// <summary>
	/// 영웅 도감 상세 및 불굴화.
	/// </summary>
    public void CreateHeroBookDetail()
    {
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopHeroBookDetail);
		UI_Pop_HeroBookDetail pop = go.GetComponent<UI_Pop_HeroBookDetail>();
		pop.Create();
		pop.Setup();
    }


	/*
		ChangeSlotParam param
		슬롯번호, 원본 팀 리스트, 타입, 영웅 결정시 호출할 콜백
	*/
	public void CreateSimpleHeroSelect(eTeamSlotName changeSlot, List<eUnitName> originTeamList, eHeroSelectType type, System.Action<List<eUnitName>> selectCallBack)
	{
        // Placed on layer 1 and not registered in _popups; the selection callback receives the
        // resulting team list.
        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopSimpleHeroSelect);
        UIPopSimpleHeroSelectManager controller = go.GetComponent<UIPopSimpleHeroSelectManager>();
        controller.Create();
        controller.Setup(changeSlot, originTeamList, type, selectCallBack);
	}

	public void CreateHostHeroSelect(eTeamSlotName changeSlot, List<eUnitName> originTeamList, eHeroSelectType type, System.Action<List<eUnitName>> selectCallBack)
	{
		// Same body as CreateSimpleHeroSelect.
		GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopSimpleHeroSelect);
		UIPopSimpleHeroSelectManager controller = go.GetComponent<UIPopSimpleHeroSelectManager>();
		controller.Create();
		controller.Setup(changeSlot, originTeamList, type, selectCallBack);
	}

	/*
		ChangeSlotParam param
		슬롯번호, 원본 팀 리스트, 타입
	*/
	public void CreateSurvivalSelectHero(eTeamSlotName changeSlot, List<eUnitName> originTeamList, eHeroSelectType type)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		// The shared select-hero prefab gets a mode-specific component added at runtime, followed
		// by Create and Setup(null).
		UIPopSurvivalSelectHero pop = go.AddComponent<UIPopSurvivalSelectHero>();
		pop.Create();
		pop.Setup(null);
		_popups.Add(pop);
	}

	public void CreateGuildSurvivalSelectHero(eTeamSlotName changeSlot, List<eUnitName> originTeamList)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		UIPopGuildSurvivalHeroSelect pop = go.AddComponent<UIPopGuildSurvivalHeroSelect>();
		pop.Create();
		pop.Setup(null);
		_popups.Add(pop);
	}

	public void CreateUnderDungeonSelectHero(ref List<eUnitName> selectedHero, System.Action onExit)
    {
        GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
        UIPopUnderDungeonSelectHero pop = go.AddComponent<UIPopUnderDungeonSelectHero>();
        pop.Create();
        // The selection list passed by ref is handed to the component before Setup.
        pop.SetHeroSelected(ref selectedHero);
        pop.Setup(null);
        _popups.Add(pop);
    }

	public void CreateGuildBossSelectHero(ref List<eUnitName> selectedHero, System.Action onExit)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		UIPopGuildBossSelectHero pop = go.AddComponent<UIPopGuildBossSelectHero>();
		pop.Create();
		pop.SetHeroSelected(ref selectedHero);
		pop.Setup(null);
		_popups.Add(pop);
	}


	/// <summary>
	/// 룬.
	/// </summary>
	public void CreateSlateCrest(System.Action<object> onLoaded = null)
	{
		// The rune popup is built only after rune info is returned.
		Network.ServerControl._RealServer.RuneInfo(new System.Action<string>((result) =>
				{
				GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.PopsNames._slateCrestPop);
				UIPopSlate pop = go.GetComponent<UIPopSlate>();
				pop.Create();
				
				_popups.Add(pop);
				
				if (onLoaded != null)
					onLoaded.Invoke (pop);
                
            }));
	}

	/// <summary>
	/// 가챠.
	/// </summary>
	public void CreateGacha()
	{
		// The gacha popup is built only after the gacha list is returned.
		Network.ServerControl._RealServer.GachaList(new System.Action<string>((result) =>
		                                                                      {    
			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.PopsNames._gachePop);
			UIPopGacha pop = go.GetComponent<UIPopGacha>();
			pop.Create();	
			
			_popups.Add(pop);
        }));
	}


    public void CreateSummon(System.Action onExit = null, System.Action onLoaded = null)
	{
		// LoadTimeChecker times prefab instantiation and Create separately, each under its own
		// label.
		LoadTimeChecker.Start();

		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.PopsNames._summmonPop);

		LoadTimeChecker.End("CreateSummon 프리팹 로딩");

		UIPopSummon pop = go.GetComponent<UIPopSummon>();

		LoadTimeChecker.Start();
		pop.Create();
		LoadTimeChecker.End("CreateSummon omp.Create()");
        pop.onExit = onExit;

        _popups.Add(pop);

        if (onLoaded != null)
            onLoaded();
    }

	/// <summary>
	/// 가챠 이벤트.
	/// </summary>
	public void CreateGachaEvent()
	{
        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.PopsNames._gachaEventPop);
		UIPopGachaEvent pop = go.GetComponent<UIPopGachaEvent>();
		pop.Create();
		
		_popups.Add(pop);
	}

	void CreatePVPPause()
	{
        GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopPVPPause);
		UIPopPauseBase pop = go.GetComponent<UIPopPauseBase>();
		// Pause popup on layer 1 with no exit callback, not registered in _popups.
		pop.RegistExitCallback(null);
	}

	void CreatePVEPause()
	{
		GameObject parent = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);

		// Skips when a pause popup already exists under layer 1, so repeated pause requests create
		// only one. The prefab path is prefix plus name.
		if(BLUtils.FindChildRecursively(parent.transform, ConstValues.ResName._resUI_UIPopPause) != null){
			return;
		}

		GameObject go = BLUtils.CreateGameObjectWithParent(parent, string.Format("{0}{1}", ConstValues.ResName._resUI_PopUp, ConstValues.ResName._resUI_UIPopPause));
	}

	void CreatePvpTeamMatchModeSelect()
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopPvpTeamMatchModeSelect);
	}

	void CreateHeroDungeonLobby(System.Action<object> onLoaded = null)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopHeroDungeonLobby);
		UI_Pop_HeroDungeon_Lobby pop = go.GetComponent<UI_Pop_HeroDungeon_Lobby>();
		pop.Create();
		pop.Setup();
		
		_popups.Add(pop);
		
		if (onLoaded != null)
			onLoaded.Invoke (pop);
	}

	void CreateHeroBookLobby(System.Action<object> onLoaded = null)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopHeroBookLobby);
		UI_Pop_HeroBook_Lobby pop = go.GetComponent<UI_Pop_HeroBook_Lobby>();
		pop.Create();
		pop.Setup();
		
		_popups.Add(pop);
		
		if (onLoaded != null) {
			onLoaded.Invoke (pop);
		}
	}

	/// <summary>
	/// 게임옵션 바로가기.
	/// </summary>
	public void CreateShotCutGameOption(eUserInfoTabType infoType, bool getNextPopup = false)
	{
		// Same as CreateGameOption, then selects the requested tab and passes the next-popup flag.
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopGameOption);
		UI_Pop_GameOption pop = go.GetComponent<UI_Pop_GameOption>();
		pop.Create();
		pop.Setup();
		pop.SetTapSelect(infoType, getNextPopup);	
		
		_popups.Add(pop);
	}

	public void CreateHeroSummon(HeroInfoData data, bool setTopMenu = true, System.Action onComfirm = null, string title = "") {
		// Switches the top menu to battle style only when asked; the summon popup is shown at once
		// and not registered.
		if (setTopMenu)
			_TopMenu.ChangeTopMenuStyle(eTopMenuStyle.Battle, true);

		GameObject heroInfoGO = BLUtils.CreateGameObjectWithParent (_UIParent, ConstValues.ResName._resPopHeroSummon);
		UIPopHeroSummon pop = heroInfoGO.GetComponent<UIPopHeroSummon> ();
		pop.Setup (data, onComfirm, title);
		pop.Show ();
	}

	/// 용사의 길 로비바로가기 - 스테이지 정보.
	public void CreateHeroStageShotCutStageInfo(DataForm.StageInfo stageInfo)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Stage_Info);
		UIPopStageInfo pop = go.GetComponent<UIPopStageInfo>();
		pop.Create();
		pop.Setup(_UIParent, stageInfo);			
		
		_popups.Add(pop);

        // A hero-dungeon component added to the stage info popup configures it through SetUp(pop).
        UI_Pop_StageInfoHeroDungeon pop2 = go.AddComponent<UI_Pop_StageInfoHeroDungeon>();
        pop2.SetUp(pop);
    }
		
	public void CreateHeroArenaSelector(ref List<eUnitName> selectedHero)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		UIPopSelectHeroArena pop = go.AddComponent<UIPopSelectHeroArena>();
		pop.Create();
		pop.SetHeroSelected(ref selectedHero);
		pop.Setup(null);
		_popups.Add(pop);
	}

	/// 용사의 길 로비바로가기 - 스테이지 영웅선택.
	public void CreateHeroStageShotCutHeroSelect(DataForm.StageInfo stageInfo)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		UIPopHeroStageHeroSelect pop = go.AddComponent<UIPopHeroStageHeroSelect>();
		pop.Create();
		pop.Setup(stageInfo);
		
		_popups.Add(pop);
	}


	/// <summary>
	/// 영웅 도감 바로가기 - 영웅정보.
	/// </summary>
	public void CreatePop_HeroBookHeroInfo (HeroInfoData heroInfo, bool poweredAllColor = false)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopHeroDungeonDetail);
		UI_Pop_HeroBookHeroInfo pop = go.GetComponent<UI_Pop_HeroBookHeroInfo>();
		pop.Create();
		pop.Setup(heroInfo, poweredAllColor);
		
		_popups.Add(pop);
	}

    public void CreatePopLeaderSkillInfo(eUnitName unitName)
    {
        GameObject LeaderSkillInfo = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopLeaderSkillInfo);
        UIPopLeaderSkillInfo pop = LeaderSkillInfo.GetComponent<UIPopLeaderSkillInfo>();
        pop.Create();
        _popups.Add(pop);
    }

    public void CreatePopRoleWithElementInfo()
    {
        GameObject LeaderSkillInfo = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopRoleElementInfo);
        UIPopRoleElementInfo pop = LeaderSkillInfo.GetComponent<UIPopRoleElementInfo>();
        pop.Create();
        _popups.Add(pop);
    }

	//영웅 도감 - 도감들어 갔을 때 만족하는 콜렉션 팝업.
	public void CreatePop_HeroCollection(HeroInfoData heroInfo)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopHeroCollection);
		UIPopHeroCollection pop = go.GetComponent<UIPopHeroCollection>();
		pop.Create();
		pop.Setup(heroInfo);
		_popups.Add(pop);
	}

    public void CreateHeroStage(int heroIdx, GameObject parent = null)
    {
        GameObject heroStageDetail = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopHeroStage);
        UIPopHeroStageShortCut_HeroStage pop = heroStageDetail.GetComponent<UIPopHeroStageShortCut_HeroStage>();
        pop.Create();
        pop.Setup(heroIdx);
        _popups.Add(pop);
    }

	void CreateUnderDungeon()
	{
		SceneLoader.LoadScene(eBLSceneName.UnderDungeonLobby);
	}

	void CreateDailyDungeonLobby(System.Action<object> OnLoaded)
	{
        Network.ServerControl._RealServer.DailyDungeonInfo(delegate (string result) {

            // When the dungeon is closed, a dev popup is shown with the lobby action button's
            // content type, which requires a cached main lobby.
            if (QueryData._DailyDungeon.isDailyDungeonOpen())
            {
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);
                GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopDailyDungeonLobby);
                UIPopDailyDungeonLobby pop = go.GetComponent<UIPopDailyDungeonLobby>();
                pop.Create();
                pop.Setup();
                _popups.Add(pop);

                if (OnLoaded != null)
                    OnLoaded.Invoke(pop);
            }
			else
			{
				BLUtils.DevPop(_mainLobby._btnAction.InitContentType);
			}
        });
	}

	void CreateChallengeLobby(System.Action<object> OnLoaded)
	{
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);
        GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopChallengeLobby);
		UIPopChallengeLobby pop = go.GetComponent<UIPopChallengeLobby>();
		pop.Create();
		_popups.Add(pop);

		if (OnLoaded != null)
			OnLoaded.Invoke (pop);
	}

	void CreateTowerOfMarchStage(System.Action<object> OnLoaded)
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopTowerOfMarchStage);
		UIPopTowerOfMarchStage pop = go.GetComponent<UIPopTowerOfMarchStage>();
		pop.Create();
        pop.Setup();
        _popups.Add(pop);

        if (OnLoaded != null)
            OnLoaded.Invoke(pop);
	}

	public void CreateDailyDungeonProperty(int dailyIdx, System.Action<int> OnClick)
	{
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1f);
        GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resDailyDungeonProperty);
		UI_Pop_DailyDungeonProperty pop = go.GetComponent<UI_Pop_DailyDungeonProperty>();
		pop.SetUp(dailyIdx, OnClick);
	}

	public void CreateTowerOfMarchHeroSelect(Model.Daily_Base selectedInfo)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		UIPopTowerOfMarchHeroSelect pop2 = go.AddComponent<UIPopTowerOfMarchHeroSelect>();
		// Daily info is set before Create, and the stage is looked up by the row's Daily_Idx.
		pop2.SetupDailyDungeonInfo(selectedInfo);
        pop2.Create();
        pop2.Setup(GameData.GetTable<DataTable.StageInfo>().GetData(selectedInfo.Daily_Idx));
		_popups.Add(pop2);
	}

	public UIPopTowerOfMarchRewardInfo CreateTowerOfMarchRewardPopup(System.Action callBack)
	{
		// Placed on layer 1, not registered, and returned so the caller can keep it.
		GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopTowerOfMarchReward);
		UIPopTowerOfMarchRewardInfo pop = go.GetComponent<UIPopTowerOfMarchRewardInfo>();
		pop.Setup(callBack);

		return pop;
	}

	public void CreateRoomOfDeathStageInfo(Model.Daily_Base selectedInfo)
	{
		DataTable.StageInfo stageInfoTable = GameData.GetTable<DataTable.StageInfo>();
		// The stage is looked up by Daily_Idx. The base stage info popup is then extended by a
		// death-room component configured through SetUp(pop).
		DataForm.StageInfo stageInfo = stageInfoTable.GetData(selectedInfo.Daily_Idx);
		
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Stage_Info);
		UIPopStageInfo pop = go.GetComponent<UIPopStageInfo>();
		pop.Create();
		pop.Setup(_UIParent, stageInfo);	
		_popups.Add(pop);

		UI_Pop_StageInfoDeathRoom child = go.AddComponent<UI_Pop_StageInfoDeathRoom>();
        child.SetUpDailyInfo(selectedInfo);
		child.SetUp(pop);

	}

	public void CreateDestroyerStageInfo(Model.Daily_Base selectedInfo)
	{
		DataTable.StageInfo stageInfoTable = GameData.GetTable<DataTable.StageInfo>();
		DataForm.StageInfo stageInfo = stageInfoTable.GetData(selectedInfo.Daily_Idx);

		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Stage_Info);
		UIPopStageInfo pop = go.GetComponent<UIPopStageInfo>();
		pop.Create();
		pop.Setup(_UIParent, stageInfo);	
		_popups.Add(pop);

		UI_Pop_StageInfoDestroyer child = go.AddComponent<UI_Pop_StageInfoDestroyer>();
		child.SetUpDailyInfo(selectedInfo);
		child.SetUp(pop);
	}

	void CreateRoomOfDeathHeroSelect(Model.Daily_Base selectedInfo)
	{		
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		UIPopRoomOfDeathHeroSelect pop2 = go.AddComponent<UIPopRoomOfDeathHeroSelect>();
        pop2.SetupDailyDungeonInfo(selectedInfo);
        pop2.Create();
        pop2.Setup(GameData.GetTable<DataTable.StageInfo>().GetData(selectedInfo.Daily_Idx));
		_popups.Add(pop2);
	}

	void CreateDestroyerHeroSelect(Model.Daily_Base selectedInfo)
	{		
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		UIPopDestroyerHeroSelect pop2 = go.AddComponent<UIPopDestroyerHeroSelect>();
		pop2.SetupDailyDungeonInfo(selectedInfo);
        pop2.Create();
        pop2.Setup(GameData.GetTable<DataTable.StageInfo>().GetData(selectedInfo.Daily_Idx));
		_popups.Add(pop2);
	}
    /// <summary>
    /// 맵 스테이지 정보 팝업.
    /// </summary>
    public void CreateExplore(DataForm.StageInfo lastMap, System.Action<object> onLoaded = null)
    {
        Network.ServerControl._RealServer.StageList(new System.Action<string>((result) =>
					{
			// 중간에 팝업인데 탐험 팝업이 생기려고 할때 클릭 방어
			if(IsAdventureMode()) return;
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_Map, 1f);
			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopmapSelect);
								
			UIPopMapStageSelect schedule = go.GetComponent<UIPopMapStageSelect>();
			schedule.Create();
			schedule.InitLastPlayMap(_UIParent, _stageMapParent, lastMap);									
								
			_popups.Add(schedule);
				 
			if (onLoaded != null)
				onLoaded.Invoke(schedule);
        }));
    }
	/// <summary>
	/// 탐험을 열면 다음 맵을 파악 해 팝업이 뜨도록 함
	/// </summary>
	public void CreateNextMapExploreWithMapStageInfo()
	{
		// A first play starts at the balance table's first stage; otherwise the next stage after
		// the last played index is used.
		int firstStageID = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.First_Start_Stage);
		DataForm.StageInfo stageInfo = null;
		
		//3말 이전 스테이지 이후는 클라의  공유 메모리에 저장된 값을 반영한다.
		if(QueryData._StageInfo.AmIFirstPlay()) {
			stageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(firstStageID);	// 다음 맵 정보 받아오기
		} else {
			stageInfo = GameData.GetTable<DataTable.StageInfo>().GetNextStage(PlayerPrefsKey._LastPlayStageIndex);
		}

        bool heroDeungeonCheck = QueryData._StageInfo.IsOpenNewHeroDungeon(stageInfo);
        
        // 새로운 맵을 열면 바로 다음 맵을 보여주고 아니면 그냥 팝업을 띄움
		CreateExplore(stageInfo, (object parentComp) => {	// 다음 맵 정보를 유지시키고 중간에 팝업이 뜨는경우를 대비하여 파라미터 데이터로 받은 다음 맵 정보를 사용해야함
			// When neither a new area nor a new hero dungeon opens, the map popup jumps straight
			// to that stage.
			if(!QueryData._StageInfo.IsOpenNewArea(stageInfo) && !heroDeungeonCheck) {
                UIPopMapStageSelect mapStageSelect = parentComp as UIPopMapStageSelect;
                mapStageSelect.onClickMapStage(stageInfo);
			}
		});
	}

	public void CreatePveHeroSelect(DataForm.StageInfo selectedStageData)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Select_Hero);
		UIPopSingleModeSelectHero pop2 = go.AddComponent<UIPopSingleModeSelectHero>();
		pop2.Create();
		pop2.Setup(selectedStageData);
		_popups.Add(pop2);
	}

	public void CreatePveStageInfo(DataForm.StageInfo stageInfo)
    {
        GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_Stage_Info);
        UIPopStageInfo pop = go.GetComponent<UIPopStageInfo>();
        pop.Create();
        pop.Setup(_UIParent, stageInfo);
        _popups.Add(pop);
        UI_Pop_StageInfoNormalDungeon pop2 = go.AddComponent<UI_Pop_StageInfoNormalDungeon>();
        pop2.SetUp(pop);


    }

    public void CreateHeroInfo(HeroInfoData data)
    {
        // The top menu switches to popup style first. Setup runs before Create, with the cached
        // hero info.
        _TopMenu.ChangeTopMenuStyle(eTopMenuStyle.PopupMenu, false);

        GameObject heroInfoGO = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopHeroInfo);
        UI.UIHeroInfoController heroOInfoCtr = heroInfoGO.GetComponent<UI.UIHeroInfoController>();
        heroOInfoCtr.Setup(data, QueryData._HeroInfo);
        heroOInfoCtr.Create();

        _popups.Add(heroOInfoCtr);
    }

	public UIPopMail CreateMailPopup()
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopMailList);
		UIPopMail mailPop = go.GetComponent<UIPopMail>();

		// Setup runs before Create, and the popup is returned to the caller.
		mailPop.Setup();
		mailPop.Create();
		
		_popups.Add(mailPop);

		return mailPop;
	}

	/// <summary>
	/// 공용 보상획득 팝업.
	/// </summary>
	public UIPopRewardGet CreateRewardPop(eRewardType kind = eRewardType.Item, eRewardTitle title = eRewardTitle.congratulations, System.Action callback = null, UIPopup.ePopLayer layer = UIPopup.ePopLayer.Layer_1)
	{
		// Defaults to layer 1, is not registered in _popups, and is returned so callers can keep a
		// reference.
		GameObject go = UIPopup.Instance.GetPopLayerObject(layer);
		GameObject prefabs = BLUtils.CreateGameObjectWithParent(go, ConstValues.ResName._resPopCommonRewardGet);
		UIPopRewardGet pop = prefabs.GetComponent<UIPopRewardGet>();
		
		pop.CreateReward(kind, title, callback);
		
		return pop;
	}

	public void CreateFriendPopup()
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopFriend);
		UIPopFriend pop = go.GetComponent<UIPopFriend>();
		pop.Create();
		pop.Setup();
		
		_popups.Add(pop);
	}

	public void CreateStorePopup(eStoreType type, eStoreCategory category, System.Action onLoaded = null, System.Action onExitStore = null)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resPopStore);
		// _Store keeps the most recent store popup so SetRunStore can reach it; onExitStore is
		// attached as the exit callback.
		_Store = go.GetComponent<UIPopStore>();
		_Store.Create();
		_Store.Setup(type, category);
		_Store._OnExit = onExitStore;

		_popups.Add(_Store);

		if(onLoaded != null) {
			onLoaded();
		}
	}

	public void SetRunStore() {
		if (_Store == null)
			return;

		_Store.SetRunStore();
	}

	/// <summary>
	/// 골드 구매 팝업.
	/// </summary>
	public void CreateChargeGold()
	{
		// The gold purchase popup opens only when VIP rules allow spending on gold; otherwise the
		// VIP move dialogue is shown.
		if(SingletonMono<UIVipManager>.Instance.CanSpendContent(eVIPContent.gold) == true)
		{
            GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
            GameObject prefabs = BLUtils.CreateGameObjectWithParent(go, ConstValues.ResName._resPopGoldCharge);
			UIPopGoldCharge pop = prefabs.GetComponent<UIPopGoldCharge>();
			pop.Create();
			pop.Setup();
		}
		else
		{
			SingletonMono<UIVipManager>.Instance.ShowVIPMoveDialogue(eVIPContent.gold);
		}
	}
	
	/// <summary>
	/// 스테미나 구매 팝업.
	/// </summary>
	public void CreateChargeStmina()
	{
		// Same VIP gate as CreateChargeGold, applied to stamina.
		if(SingletonMono<UIVipManager>.Instance.CanSpendContent(eVIPContent.stamina) == true)
		{
            GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
            GameObject prefabs = BLUtils.CreateGameObjectWithParent(go, ConstValues.ResName._resPopStminaCharge);
			UIPopStminaCharge pop = prefabs.GetComponent<UIPopStminaCharge>();
			pop.Create();
			pop.Setup();
		}
		else
		{
			SingletonMono<UIVipManager>.Instance.ShowVIPMoveDialogue(eVIPContent.stamina);
		}
	}

	/// <summary>
	/// 원하는 보석/골드를 요청 한다. 
	/// 보석이 필요할시 구매 / 골드 구매로 안내
	/// 골드가 필요할시 골드만 구매 유도
	/// </summary>
	public void CreateGachaNeedPrice(System.Action onExit = null)
	{
		// Any summon type other than Normal checks gems; Normal checks gold. onExit is passed only
		// on the gem path.
		if(QueryData._Gacha._SummonType != eGachaType.Normal) {
			UIContentChecker.EnoughtGemLessGemCreatePop(QueryData._Gacha._NeedPrice, DataString.GetUIString("Jam_Lack_Popup"), onExit);
		} else {
			UIContentChecker.EnoughtGoldLessGoldCreatePop(QueryData._Gacha._NeedPrice);
		}
	}

	/// <summary>
	/// 결제 opc 패키지 상품 구세 팝업.
	/// </summary>
	public void CreatePackageItemPopupShop( ShopItemInfo info, System.Action OkCallBack )
	{
		GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
		GameObject prefabs = BLUtils.CreateGameObjectWithParent(go, ConstValues.ResName._resPopStorePackageItemShop);
		UI_Pop_PackageItem_Shop pop = prefabs.GetComponent<UI_Pop_PackageItem_Shop> ();
		pop.Create ();
		pop.Setup(info, OkCallBack);
	}

	/// <summary>
	/// 우편함, 업적, 퀘스트 opc 패키지 상품 구입 팝업.
	/// </summary>
	public void CreatePackageItemPopupNormal( PacketModel.ItemInfo info, bool isAbleReceive, System.Action OkCallBack, System.Action ExceptionOK, bool isException)
	{
		GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
		GameObject prefabs = BLUtils.CreateGameObjectWithParent(go, ConstValues.ResName._resPopStorePackageItemNormal);
		UI_Pop_PackageItem_Normal pop = prefabs.GetComponent<UI_Pop_PackageItem_Normal> ();
		pop.Create();
		pop.Setup ( info, isAbleReceive,  OkCallBack, ExceptionOK, isException);
	}

	/// <summary>
	/// 우편함, 업적, 퀘스트 opc 패키지 상품 수령 팝업.
	/// </summary>
	public void CreatePackageItemPopupRewardGet( List<PacketModel.ItemInfo> infoList, string desc = null ){
		 
		GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
		GameObject prefabs = BLUtils.CreateGameObjectWithParent(go, ConstValues.ResName._resPopCommonRewardGetPackage);
		UI_Pop_RewardGet_Package pop = prefabs.GetComponent<UI_Pop_RewardGet_Package>();

		pop.Setup(infoList);

		if( null != desc ){
			pop.SetDescLabel( desc );
		}
    }


	/// <summary>
	/// 게스트 계정은 결제 불가 유저 컨펌창
	/// </summary>
	/// <param name="onCancel"></param>
	public void CreateBuyChargeCashGuestUser(System.Action onCancel) {
		// Yes goes back and then opens the account tab in game options with the next-popup flag.
		// No calls onCancel.
		BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Login_Account_Iap_Check"), DataString.GetUIString("game_option_account_linkage"), DataString.GetUIString("common_pop_button_cancel_button"),(onYes)=>{
			if(onYes){
				_Instance._TopMenu.BtnBack();
				_Instance.CreateShotCutGameOption(eUserInfoTabType.gameinfo, true);
			}else{
                if(onCancel != null) { onCancel(); }				
			}
		});
	}

	public void CreateChapterChangePopup(System.Action<int> mapChangeCallBack) {
		GameObject go = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resPopChapterChange);
		UIChapterChangePopup pop = go.GetComponent<UIChapterChangePopup>();
		pop.Setup (mapChangeCallBack);
		
		_popups.Add(pop);
	}
	
	/// <summary>
	/// 팀 레벨업.
	/// </summary>
	/// <param name="oldInfo">Old info.</param>
	/// <param name="newInfo">New info.</param>
	/// <param name="curStage">Current stage.</param>
	/// <param name="cntTicket">Count ticket.</param>
    public void CreateTeamLevelUpPopup(PacketModel.MemberInfo oldInfo, PacketModel.MemberInfo newInfo, DataForm.StageInfo curStage, int cntTicket)
	{
		// Runs as a coroutine, so the popup waits for a suitable scene instead of appearing at
		// once.
		StartCoroutine (IEnum_TeamLevelUpPopup (oldInfo, newInfo, curStage, cntTicket));
	}

	//팀 레벨업 팝업이 나오는 상황을 컨탠츠의 종료 시점, 포커스가 앱으로 전환 된 시점등으로 나올 수 있게 처리 한다.
	IEnumerator IEnum_TeamLevelUpPopup (PacketModel.MemberInfo oldInfo, PacketModel.MemberInfo newInfo, DataForm.StageInfo curStage, int cntTicket)
	{
		// WaitUntil is checked each frame and resumes only outside PVP, PVE, scenario and hero
		// dungeon scenes and outside the elite dungeon tutorial.
		yield return new WaitUntil (()=> {
			return !SingletonMono<SceneLoader>.Instance.IsPVPScene () &&
				!SingletonMono<SceneLoader>.Instance.IsPVEScene () &&
					!SingletonMono<SceneLoader>.Instance.IsScenarioScene () &&
					!SingletonMono<SceneLoader>.Instance.IsHeroDungeonScene() &&
					!SingletonMono<TutorialManager>.Instance.IsEliteDungeon();
		});
		
		// The large popup is used when the table names content opened at the new level, and the
		// small popup otherwise.
		bool isOpenContents = !string.IsNullOrEmpty(GameData.GetTable<DataTable.TeamLevelOpenContents>().GetOpenContentsName(newInfo.level, 3));
		
		GameObject parent = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
		
		GameObject go = BLUtils.CreateGameObjectWithParent(parent, isOpenContents ? ConstValues.ResName._resPopTeamLevelUp : ConstValues.ResName._resPopTeamLevelUpSmall);
		UIPopTeamLevelUp comp = go.GetComponent<UIPopTeamLevelUp>();
		
		comp.Setup(oldInfo, newInfo, curStage, cntTicket);
	}
    /// <summary>
    /// 게임 지원.
    /// 탭 타입
    ///     1. 배틀 : eBattleModeType Number ( HERODUNGEON, PVP_ARENA )
    ///     2. 서버 : eServerStateType String ( SERVER_NOTICE_UPDATE, SERVER_NOTICE_PAYMENT, SERVER_NOTICE_ETC )
    ///     3. 공용 : eCommon String ( COMMON )
    /// </summary>
	public void CreateHelpPopup(eBattleModeType type)
    {
        GameObject parent = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);

        GameObject helpObj = BLUtils.CreateGameObjectWithParent(parent, ConstValues.ResName._resPopHelp);
        UIPopHelp uiPop = helpObj.GetComponent<UIPopHelp>();
        uiPop.Create();
        uiPop.Setup(type);
    }
    
    private bool IsAdventureMode()
    {
		// False when the popup stack is empty; otherwise asks the current model whether it is in
		// Adventure mode.
		UIPopUpStack.StackData data = UIPopUpStack.GetCurrent ();
		if (data == null)
			return false;

		return data._targetModel.IsBattleModeType (eBattleModeType.Adventure);
    }


	public void CreateHeroBookPreView (eUnitName unitName)
	{
		GameObject go = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
		GameObject prefabs = BLUtils.CreateGameObjectWithParent(go, ConstValues.ResName._resPopHeroBookPreview);
		UI_Pop_HeroBook_Preview pop = prefabs.GetComponent<UI_Pop_HeroBook_Preview>();
		pop.Create();
		pop.Setup(unitName);
	}

    /// <summary>
    /// 탭 1.
    /// </summary>
    public void CreateSlateShop(System.Action onLoad = null)
    {
		Network.ServerControl._RealServer.ShopRuneList(51, delegate(string result) {
			// onLoad fires before the popup is created, as soon as the shop list arrives.
			if(onLoad != null) {
				onLoad();
			}
			
			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_SlateShop);
			UIPopSlateShop pop = go.GetComponent<UIPopSlateShop>();
			pop.Create();
			pop.Setup();

			_popups.Add(pop);
        });
    }


	public void CreateShopRuneBuy (ShopRuneInfo info)
	{
		// Finds an existing slate shop under _UIParent and passes it, or null, to the buy popup.
		UIPopSlateShop pop1 = _UIParent.GetComponentInChildren<UIPopSlateShop> ();
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_SlateShopSelect);
		UIStoreRuneSelectPopUp pop = go.GetComponent<UIStoreRuneSelectPopUp> ();
		pop.Create();
		pop.Setup (info,pop1);
		
		_popups.Add(pop);
	}
    /// <summary>
    /// 탭 2.
    /// </summary>
    public void CreateRuneInven()
    {
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.ResName._resUI_Pop_RuneInven);
		UIStoreRuneSellAll pop = go.GetComponent<UIStoreRuneSellAll>();
		pop.Create();
		pop.Setup();
		
		_popups.Add(pop);
    }

	public void CreateGuildBossRanking(System.Action onExit, eWeek curDay)
	{
		// The ranking popup is built after damage ranks arrive and is not registered in _popups.
		Network.ServerControl._RealServer.GuildBossDamageRank (delegate(string result) {
			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildBossRanking);
			UI_Pop_GuildBoss_Ranking pop = go.GetComponent<UI_Pop_GuildBoss_Ranking>();
			pop.Create(delegate() { });
			pop.Setup (curDay);
		}, QueryData._Guild._guildInfo.guild_no);
	}

	public void CreateGuildBossRankReward(System.Action onExit, UI_Pop_GuildBoss_Lobby basePop)
	{
		// The reward popup is built after clear reward info arrives and is tied to the given boss
		// lobby.
		Network.ServerControl._RealServer.GuildBossClearRewardInfo (delegate(string result) {
			GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildBossRankReward);
			UI_Pop_GuildBoss_RankReward pop = go.GetComponent<UI_Pop_GuildBoss_RankReward>();
			pop.Create(delegate() { });
			pop.Setup (basePop);
		}, QueryData._Guild._guildInfo.guild_no);
	}

	public void CreateGuildBossAwakeShield(System.Action onExit)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildBossAwakeShield);
		UI_Pop_GuildBoss_AwakeShield pop = go.GetComponent<UI_Pop_GuildBoss_AwakeShield>();
		pop.Create(delegate() { });
		pop.Setup ();
	}

	public void CreateGuildBossInfoReward(System.Action onExit, int baseBossIdx, int battleIdx)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.Guild._uI_Pop_GuildBossInfoReward);
		UI_Pop_GuildBoss_InfoReward pop = go.GetComponent<UI_Pop_GuildBoss_InfoReward>();
		pop.Create(delegate() { });
		pop.Setup (baseBossIdx, battleIdx);
	}

	/// <summary>
    /// 웨폰 스킨 조각 상점
    /// </summary>
	public void CreateWeaponPieceShop(int heroIdx, int skinIdx, System.Action clickCallBack)
	{
		// Created under _UIParent without registration; clickCallBack is passed to Setup.
		GameObject go = BLUtils.CreateGameObjectWithParent(_UIParent, ConstValues.PopsNames._weaponPieceShopPop);
		UI_Pop_WeaponPieceShop pop = go.GetComponent<UI_Pop_WeaponPieceShop>();
		pop.Create();
		pop.Setup(heroIdx, skinIdx, clickCallBack);
	}


#endregion
}
