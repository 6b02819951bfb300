/*
 * Drives the title screen. Start hides the objects in _animationOnShowList, plays the title BGM,
 * restores the developer toggles from saved prefs, builds the title background and hands its
 * start-button Animator to the login panel. The background's animation events call into the login
 * panel and reveal the hidden objects, so the screen appears in step with the animation. The other
 * public methods are button handlers: graphics-quality and tutorial toggles that save their state
 * and refresh their labels, a slide-out panel toggle, and server actions that each log in to the
 * auth server and pick the first server before doing anything else.
 */
using UnityEngine;
using System.Collections.Generic;
using Network;


public class TitleManager : MonoBehaviour {

	#region Version Manage Variables
	public UILabel labelBuildVer;
	#endregion Version Manage Variables

	#region Developer Menu Variables
	public GameObject	_offsetHideServerInfo;

	public UILabel _serverInfo;
	public UILabel _devGraphicsQuality;
	public UILabel _devStatsMonitorLabel;
	public UILabel _devuseTutorialLabel;
	public UILabel _devuseTutorialAnchorLabel;
	#endregion Developer Menu Variables

	public LoginPanel _loginPanel;

	public TweenPosition _tweenPos;
	public UISprite 	_btnSrite;
	public GameObject _titleOffset;
	public GameObject _devUI;

	public GameObject _statsMonitor;
	public List<GameObject> _animationOnShowList;	//에니메이션 뜨는 순간 보여지는 오브젝트들.

	#region developer cheat panel hide/ show

	/// <summary>
	/// Tracks whether the cheat panel is slid out; BtnPanelPopup flips it after choosing the tween
	/// direction.
	/// </summary>
	private bool isShowCheatPanel = false;
	
	#endregion

	void Start()
	{
		SetTitleObjectActive(false);
		BLUtils.SetupFrameRate();
		Singleton<AtlasManager>._Instance.SetAtlasLangReference();
		BLUtils.SetGameObjectActive(labelBuildVer.gameObject, false);
		// This is played by name as BGM, so BLAudioPlayer records no table index for it.
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundLocal.BGM13_title.ToString(), true);
		
		#region Load Dev Local datas
		LoadDevUseTutorialValue(ePrefsKey.UseTutorial, ref _useTutorialValue, _devuseTutorialLabel);
		LoadDevUseTutorialValue(ePrefsKey.UseTutorialAnchor, ref _useTutorialAnchor, _devuseTutorialAnchorLabel);
		LoadDevGraphicQuality();
		// The label shows the LoginPanel flag that LoadDevGraphicQuality has just set, so this
		// call must come after it.
		SetBtnGraphicsQualityLabel(LoginPanel._GraphicQualityLow);
		#endregion Load Dev Local datas
		
		SetBuildVer();
		SetTitleBackGround();
		PlayerPrefsKey.SetPrefsKey( ePrefsKey.FirstPatchComplete, true );		// Title로 돌아왔을때 나는 본적이없었기때문에 true로 만들어놔야함.

		ChattingBadWord.SetBadWordPattern();

		// This must follow SetTitleBackGround, which assigns _btnGameStartAni.
		_loginPanel.Setup( _btnGameStartAni );

		SetStatsMonitorActiveOrDisActive();
		_offsetHideServerInfo.SetActive(false);
	}

	void SetTitleObjectActive(bool isActive)
	{
		_animationOnShowList.ForEach(o => {
			o.SetActive(isActive);
		});
	}

	void SetTitleObjectShowActive()
	{
		SetTitleObjectActive(true);
	}
	
	/// <summary>
	/// Start-button Animator taken from the title background; it stays null until
	/// SetTitleBackGround runs.
	/// </summary>
	Animator _btnGameStartAni;

	void SetTitleBackGround()
	{
		GameObject copyObject = ResourceManager.CreateGameObjectSameBundleAssetName("ui_title_kor", true);
		BLUtils.UIAddChild(_titleOffset, copyObject);

		AnimatorEventControllor animatorEvent = copyObject.GetComponentInChildren<AnimatorEventControllor>() ;
		// The plain assignment replaces any earlier handler and += then appends the reveal, so the
		// login notice check runs before the title objects are shown.
		animatorEvent._OnCallback = _loginPanel.CheckTitleNotice;
		animatorEvent._OnCallback += SetTitleObjectShowActive;
		animatorEvent._OnCallEventString = _loginPanel.OnAnimationEventGameStartAniFinsh;

        // Takes the first Animator found among the background's children.
        _btnGameStartAni = copyObject.GetComponentInChildren<Animator>();
	}

	public void SetBuildVer()
	{
		BLUtils.SetGameObjectActive(labelBuildVer.gameObject, true);
		labelBuildVer.text = AppConfig.GetDisplayBuildVersion();
	}

	#region developer menus
	private const string _loadKey = "GraphicQualityValue";
	private const string _graphicsHigh = "High";
	private const string _graphicsLow = "Low";

	private bool _useTutorialValue = false;
	private bool _useTutorialAnchor = false;

	void LoadDevGraphicQuality()
	{
		// Null means nothing has been saved yet, and that case defaults to low quality.
		string loadValue = BLUtils.LoadUserDataAllPlayer(_loadKey);		//기존에 로컬에 값이 있으면.
		
		if (loadValue != null) {
			bool graphicsValue;

			// Only the exact string "High" selects high quality; any other saved value counts as
			// low.
			if (loadValue.Equals(_graphicsHigh)) {
				graphicsValue = false;
			} else {
				graphicsValue = true;
			}
			
			LoginPanel._GraphicQualityLow = graphicsValue;
		} else {
			LoginPanel._GraphicQualityLow = true;
		}
	}

	void SaveDevGraphicQuality(bool isLow)
	{
		// The inverse of LoadDevGraphicQuality: low saves "Low" and anything else saves "High".
		BLUtils.SaveUserDataAllPlayer((!isLow)? _graphicsHigh : _graphicsLow, _loadKey);
	}

	public void BntSetGaphicQuility()
	{
		// The flag is flipped, then relabelled, then saved, so the label and the saved value match
		// the new flag.
		LoginPanel._GraphicQualityLow = !LoginPanel._GraphicQualityLow;
		SetBtnGraphicsQualityLabel(LoginPanel._GraphicQualityLow);
		SaveDevGraphicQuality(LoginPanel._GraphicQualityLow);
	}

	void SetBtnGraphicsQualityLabel(bool isQualityHigh)
	{
		// Callers pass LoginPanel._GraphicQualityLow here: true shows the low-spec text and false
		// the high-spec text.
		_devGraphicsQuality.text = string.Format("{0}",  ((!isQualityHigh) ? "그래픽 고사양" : "그래픽 저사양"));
	}

	void SetStatsMonitorActiveOrDisActive()
	{
		// Deactivates the stats monitor. Start and BtnSetStatsMonitor both call this, and neither
		// path activates it.
		BLUtils.SetGameObjectActive(_statsMonitor, false);
	}

	public void BtnSetStatsMonitor()
	{
        SetStatsMonitorActiveOrDisActive();
	}
#endregion developer menus

	#region Developer CheatType		
	void SetupServerInfo()
	{
		// All address reading happens inside the auth callback, after the first server has been
		// selected and its addresses set up.
		LoginPanel.AuthServerLogin(() => { // 인증 서버에서 동접 서버 리스트 가져오고, 서버 선택
			Singleton<GameServerChannelManager>._Instance._SelectChannel = Singleton<GameServerChannelManager>._Instance.GetFirstServer();
			Singleton<GameServerChannelManager>._Instance.SetupServerAddress();
			// 정보 준비
			string authServerAddress = string.Format("인증서버 : {0}", Singleton<PublisherManager>._Instance.GetAuthServerAddress());
			string gameServerAddress = string.Format("게임서버 : {0}:{1}", Singleton<GameServerChannelManager>._Instance._SelectChannel.server_ip, Singleton<GameServerChannelManager>._Instance._SelectChannel.server_port);
			string csvAddress = string.Format("CSV 주소 : {0}", Singleton<PublisherManager>._Instance.GetCSVDownLoadURL());
			string pvpInfo = string.Format("PVP서버 : {0}:{1}", Singleton<GameServerChannelManager>._Instance.GetPVPServerIP(), Singleton<GameServerChannelManager>._Instance.GetPVPServerPORT());
			string assetBundle = string.Format("어셋번들 : {0}", Singleton<PublisherManager>._Instance.GetAssetBundlePatchURL());
			string chatServerAddress = string.Format("채팅 서버 : {0}", Singleton<GameServerChannelManager>._Instance.GetChatServerAddress());

			// 정보 갱신
			_serverInfo.text = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", authServerAddress, gameServerAddress, csvAddress, pvpInfo, assetBundle, chatServerAddress);

			// 게임 서버 로그인 되어있을지 모르니.
			ServerControl._RealServer.Logout((string logout) => {
				// 별다른 처리 필요 없음. 로그인만 했다가, 그냥 로그아웃으로 끝냄.
			});
		} );
	}

	public void BtnHideServerInfo()
	{
		_offsetHideServerInfo.SetActive(false);
	}

	public void BtnSetUseTutorial()
	{
		// Inverts the flag, then saves it and refreshes its label; BtnSetUseTutorialAnchor does
		// the same for the anchor flag.
		_useTutorialValue = !_useTutorialValue ? true : false;

		SaveDevUseTutorialValue(ePrefsKey.UseTutorial, ref _useTutorialValue);
		SetDevUseTutorial(ePrefsKey.UseTutorial, ref _useTutorialValue, _devuseTutorialLabel);
	}

	public void BtnSetUseTutorialAnchor()
	{
		_useTutorialAnchor = !_useTutorialAnchor ? true : false;

		SaveDevUseTutorialValue(ePrefsKey.UseTutorialAnchor, ref _useTutorialAnchor);
		SetDevUseTutorial(ePrefsKey.UseTutorialAnchor, ref _useTutorialAnchor, _devuseTutorialAnchorLabel);
	}

	void SaveDevUseTutorialValue(ePrefsKey preType, ref bool value)
	{
		// Convert.ToInt32 stores true as 1 and false as 0.
		PlayerPrefsKey.SetPrefsKey( preType, System.Convert.ToInt32( value ) );
	}

	void LoadDevUseTutorialValue(ePrefsKey preType, ref bool value, UILabel label)
	{
		// When nothing is saved, the default is true if a label is assigned and false if it is
		// missing, using Unity's object truth test.
		value = PlayerPrefsKey.GetPrefsKey(preType, (label) ? true : false );
		SetDevUseTutorial(preType, ref value, label);
	}
	
	void SetDevUseTutorial(ePrefsKey preType, ref bool value, UILabel label)
	{
		// The label reads the key name followed by ON or OFF, for example "UseTutorial ON".
		BLUtils.SetLabelText(label, string.Format("{0} {1}", preType.ToString(), (!value)? "OFF" : "ON" ));
	}

	public void BtnResetAccount()
	{
		// Each step runs only inside the previous step's callback: auth login, first-server
		// selection, auth reset with that channel's _auth_idx, game server reset login, and then
		// the reset notice popup.
		LoginPanel.AuthServerLogin( () => { // 인증 서버에서 동접 서버 리스트 가져오고, 서버 선택
			Singleton<GameServerChannelManager>._Instance._SelectChannel = Singleton<GameServerChannelManager>._Instance.GetFirstServer();
			Singleton<GameServerChannelManager>._Instance.SetupServerAddress();

			ServerControl._AuthServer.AuthReset(Singleton<GameServerChannelManager>._Instance._SelectChannel._auth_idx, (string reset) => {
				// 게임서버에서도 로그인되어 있을지 모르니. 초기화
				ServerControl._RealServer.MemberResetLogin((string resetLogin) => {
					CreatePopNotice.AccountReset();
				});
			} );
		} );
	}

	public void BtnServerCheat()
	{
		LoginPanel.AuthServerLogin(() => {
			Singleton<GameServerChannelManager>._Instance._SelectChannel = Singleton<GameServerChannelManager>._Instance.GetFirstServer();
			Singleton<GameServerChannelManager>._Instance.SetupServerAddress();

			// The cheat popup opens on popup layer 1, and only after the game server login
			// callback.
			ServerControl._RealServer.Login((string result) => {
				BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject( UIPopup.ePopLayer.Layer_1 ), "DevUI/ServerCheatPop");
			});
		});
	}
#endregion

	public void BtnPanelPopup()
	{
		// Sliding the panel out shows the button sprite at normal scale, and sliding it back
		// mirrors the sprite on x.
		if (isShowCheatPanel == false)
		{
			_tweenPos.PlayForward();
			_btnSrite.transform.localScale = new Vector3(1,1,1);
		}
		else
		{
			_tweenPos.PlayReverse();
			_btnSrite.transform.localScale = new Vector3(-1, 1, 1);
		}
		
		isShowCheatPanel = !isShowCheatPanel;
	}

}
