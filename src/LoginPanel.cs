/*
 * Runs the title-screen login. It picks which panel groups to show for the SDK, saved email, guest
 * and logged-out states, and sends login, join and guest requests to the auth server. On game
 * start it checks the selected channel, then either logs in or shows the nickname popup before
 * moving to the lobby or the intro tutorial. The email and password are static and shared with
 * static helpers such as AuthServerLogin and the dev test logins. Setup must run first. Each later
 * step continues from a server, popup or animation callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using Network;

public class LoginPanel : UIButtonController
{
	public UIInput _inputEMail;
	public UIInput _inputPassword;

	public UIChannelObject	_channelInfo;

	/// <summary>
	/// Key under which the login JSON is saved and loaded. OnErrorTitleLoginReset overwrites it
	/// with an empty string to forget the account.
	/// </summary>
	public static string _loginInfoKey = "logininfo";

	private static string _passWord;
	/// <summary>
	/// The getter turns null into an empty string, so the input fields and validation never receive
	/// null. The setter stores the value unchanged.
	/// </summary>
	public static string _Password
	{
		get
		{
			if (string.IsNullOrEmpty(_passWord))
			{
				return string.Empty;
			}
			return _passWord;
		}
		set
		{
			_passWord = value;
		}
	}

	private static string _email;
	public static string _EMail
	{
		get
		{
			if (string.IsNullOrEmpty(_email))
			{
				return string.Empty;
			}
			return _email.Trim();
		}
		set
		{
			_email = value;
		}
	}

	public GameObject _noneSDKType;
	public GameObject _activeSDKType;
	public GameObject _noneSDKLogin;
	public GameObject _noneSDKJoin;
	public GameObject _btnGuestLogin;
	public GameObject _btnIdChange;
	public GameObject _gameStart;
	public GameObject _loginStart;
	public GameObject _nickNameCreatPop;
	public GameObject _btnNotice;

	public static bool _GraphicQualityLow { get; set; }			// 그래픽 퀄리티를 낮춤
	public static bool _LoginErrorCheck { get; set; }

	public List<GameObject> _animationHideAll;
	/// <summary>
	/// Static so that the static OnErrorTitleLoginReset can pass it back into Setup on the panel it
	/// finds in the scene.
	/// </summary>
	static Animator _btnGameStartAni;

	private bool _showTitleNotice = false;

	/// <summary>
	/// The order matters. ResetLoginInfo hides every group, and LoadLoginData fills the static
	/// email and password from saved data. SetupInPutValues then copies them into the inputs, and
	/// GetLoginInfo picks a state, which may start a server login.
	/// </summary>
	public void Setup(Animator btnAnimator)
	{
		_btnGameStartAni = btnAnimator;

		ResetLoginInfo();
		LoadLoginData();
		SetupInPutValues();
		GetLoginInfo();
	}
	private void ResetLoginInfo()
	{
		_noneSDKType.SetActive(false);
		_activeSDKType.SetActive(false);
		_noneSDKLogin.SetActive(false);
		_noneSDKJoin.SetActive(false);
		_loginStart.SetActive(false);
		_gameStart.SetActive(false);
		_btnNotice.SetActive(false);
		SetGuestButton(false);
		SetLogoutButton(false);
	}

	/// <summary>
	/// Shows the login-entry layout. The email group appears only when the SDK type is NONE and the
	/// SDK group otherwise. The guest button appears only for the WELLATRA SDK type.
	/// </summary>
	public void SetLoginInfo()
	{
		_loginStart.SetActive(true);
		_gameStart.SetActive(false);

		_noneSDKType.SetActive(Singleton<SDKManager>._Instance.GetSDKType() == eSDKTYPE.NONE);
		_noneSDKLogin.SetActive(Singleton<SDKManager>._Instance.GetSDKType() == eSDKTYPE.NONE);
		_activeSDKType.SetActive(Singleton<SDKManager>._Instance.GetSDKType() != eSDKTYPE.NONE);

		SetGuestButton(Singleton<SDKManager>._Instance.GetSDKType() == eSDKTYPE.WELLATRA);
		SetLogoutButton(false);
	}

	/// <summary>
	/// Checks the login sources in priority order: an active SDK first, then saved email data for
	/// an automatic login, then a saved guest ID, and otherwise the logged-out layout. The
	/// publisher ID is reset before any of these.
	/// </summary>
	void GetLoginInfo()
	{
		Singleton<PublisherManager>._Instance.ResetPublisherID();

		// SDK Login / Logout 중일 때.
		if (Singleton<SDKManager>._Instance.GetSDKType() != eSDKTYPE.NONE)
		{
			SetLoginInfo();
		}
		// Web Login 중일 때.
		else if (!string.IsNullOrEmpty(GetUserData()))
		{
			AuthServerLogin(OnFinsh);
		}
		// Guest Login 중일 때.
		else if (Singleton<PublisherManager>._Instance.LoadGuestID() != string.Empty)
		{
			AuthServerGuestLogin(OnGuestFinsh);
		}
		// Logout 상태일 때.
		else
		{
			SetLoginType();
		}
	}

	/// <summary>
	/// isLogin is true when saved email data or a guest ID exists. It switches between the
	/// start-game group, with channel info and a logout button, and the login group, with a guest
	/// button. The join group is always hidden here.
	/// </summary>
	void SetLoginType()
	{
		bool isLogin = !string.IsNullOrEmpty(GetUserData()) || Singleton<PublisherManager>._Instance.LoadGuestID() != string.Empty;

		_noneSDKType.SetActive(Singleton<SDKManager>._Instance.GetSDKType() == eSDKTYPE.NONE);
		_activeSDKType.SetActive(Singleton<SDKManager>._Instance.GetSDKType() != eSDKTYPE.NONE);

		_noneSDKLogin.SetActive(!isLogin);
		_loginStart.SetActive(!isLogin);
		_gameStart.SetActive(isLogin);
		_noneSDKJoin.SetActive(false);

		_LoginErrorCheck = true;

		SetChannelInfo(isLogin);
		SetGuestButton(!isLogin);
		SetLogoutButton(isLogin);
	}

	/// <summary>
	/// Reads data.email and data.password from the saved JSON. With no saved data, the static
	/// fields keep whatever they held before.
	/// </summary>
	public static void LoadLoginData()
	{
		if (!string.IsNullOrEmpty(GetUserData()))
		{
			JSONNode userInfo = JSONNode.Parse(GetUserData());
			_EMail = (string)userInfo["data"]["email"];
			_Password = (string)userInfo["data"]["password"];
		}
	}

	void SetupInPutValues()
	{
		_inputEMail.value = _EMail;
		_inputPassword.value = _Password;
	}

	void SaveLoginData()
	{
		BLUtils.SaveLoginData(_loginInfoKey, _EMail, _Password);
	}

	void SetChannelInfo(bool isData)
	{
		if (!isData)
		{
			return;
		}

		// Prefers the channel flagged as last played and falls back to the manager's first server.
		// The result becomes the selected channel that GameStart later checks.
		GameServerChannel lastChannel = Singleton<GameServerChannelManager>._Instance._channeles.Find(obj => { return obj._isLastPlay; });
		lastChannel = lastChannel != null ? lastChannel : Singleton<GameServerChannelManager>._Instance.GetFirstServer();

		Singleton<GameServerChannelManager>._Instance._SelectChannel = lastChannel;
		_channelInfo.Setup(lastChannel, null);
	}

	/// <summary>
	/// Showing the button is delegated to PlatformManager, which receives the button object. Hiding
	/// it only deactivates it.
	/// </summary>
	void SetGuestButton(bool isActive)
	{
		if (isActive)
		{
			Singleton<PlatformManager>._Instance.SetBtnGuestLogin(_btnGuestLogin);
		}
		else
		{
			_btnGuestLogin.SetActive(false);
		}
	}

	void SetLogoutButton(bool isActive)
	{
		if (isActive)
		{
			Singleton<PlatformManager>._Instance.SetBtnILogout(_btnIdChange);
		}
		else
		{
			_btnIdChange.SetActive(false);
		}
	}

	void SetNoticeButton()
	{
		// 공지사항 알림 버튼 활성화.
		_btnNotice.SetActive(QueryData._NoticeInfo.HaveNotice());
	}

	public void BtnNotice()
	{
		ServerControl._AuthServer.NoticeInfo(0, LangManager.GetLanguageTypeIdx(), 1, (result) =>
		{
			UIManager._Instance.CreateUI(eUIPopUpContent.NoticePopTypeTitle);
		});
	}

	/// <summary>
	/// Copies the inputs into the static fields before validating, because AuthServerLogin reads
	/// the static email and password, not the input widgets.
	/// </summary>
	public void BtnLogin()
	{
		SetupAllInputValue();

		if (!BLUtils.IsValidWithEmailPassword(_EMail, _Password))
		{
			return;
		}

		AuthServerLogin(OnFinsh);
	}

	public void BtnLogout()
	{
		int layer = (int)UIPopup.ePopLayer.Layer_1;
		string logout = DataString.GetUIString("Dialogue_LogOut");
		string yes = DataString.GetUIString("Dialogue_Yes");
		string no = DataString.GetUIString("Dialogue_No");

		BLUtils.CreateDialoguePopQuestion((UIPopup.ePopLayer)layer, logout, yes, no, (onYes) =>
		{
			if (!onYes)
			{
				return;
			}
			Singleton<SDKManager>._Instance.Logout((object result) =>
			{
				UIManager._Instance.GameLogout();
			});
		});
	}
	
	/// <summary>
	/// After the SDK login it records two game events, hides the connecting indicator and asks the
	/// SDK to verify the publisher login. The second callback continues to OnFinsh and the third to
	/// OnFail.
	/// </summary>
	public void SDKLogin()
	{
		// SDK 로그인.
		Singleton<SDKManager>._Instance.Login((object o) =>
		{
			Singleton<SDKManager>._Instance.SetGameEvent(1013);
			Singleton<SDKManager>._Instance.SetGameEvent(1014);

			ServerControl._RealServer.ShowUIConnecting(false);
			Singleton<SDKManager>._Instance.PublisherLoginVerify((result) =>
			{
			}
			,()=>
				{
					OnFinsh();
				}
				, () =>
			{
				OnFail();
			});
		});
	}

	/// <summary>
	/// Static so the dev test logins can reuse it. onLogin may be null and runs only after the
	/// account login response arrives.
	/// </summary>
	public static void AuthServerLogin(System.Action onLogin)
	{
		ServerControl._AuthServer.PublisherAcountLogin(_EMail, _Password, (onJoin) =>
		{
			if (onLogin != null)
			{
				onLogin();
			}
		});
	}

	/// <summary>
	/// When a guest ID is saved, creating an account first needs confirmation in
	/// PopupGuestAccountCheck. Without a guest ID, the join goes straight to the auth server.
	/// </summary>
	public void BtnJoin()
	{
		SetupAllInputValue();
		if (!BLUtils.IsValidWithEmailPassword(_EMail, _Password))
		{
			return;
		}

		//1. 게스트가 없는 경우. 기존 로그인 처리.
		if (string.Empty == Singleton<PublisherManager>._Instance.LoadGuestID())
		{
			AuthServerJoin(OnFinsh);
		}
		//2. 게스트가 있는 경우. 계정 생성 경고창 출력.
		else
		{
			PopupGuestAccountCheck();
		}
	}

	public void AuthServerJoin(System.Action onLogin)
	{
		ServerControl._AuthServer.PublisherAcountCreate(_EMail, _Password, (onJoin) =>
		{
			if (onLogin != null)
			{
				onLogin();
			}
		});
	}

	public void BtnGuestLogin()
	{
		string guestLogin = DataString.GetUIString("Guest_User_Start_Info");
		string yes = DataString.GetUIString("Dialogue_Yes");
		string no = DataString.GetUIString("Dialogue_No");

		// On confirmation it creates a guest account when no guest ID is stored, and otherwise
		// logs into the existing one. Both paths end in OnGuestFinsh.
		BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, guestLogin, yes, no, (onYes) =>
		{
			if (!onYes)
			{
				return;
			}

			if (string.Empty == Singleton<PublisherManager>._Instance.LoadGuestID())
			{
				AuthServerGuestJoin(OnGuestFinsh);
			}
			else
			{
				AuthServerGuestLogin(OnGuestFinsh);
			}
		});
	}

	public void BtnNoneSDKLogin()
	{
		_noneSDKLogin.SetActive(false);
		_noneSDKJoin.SetActive(true);
	}

	public void BtnChangeChannel()
	{
		// SetLoginType is the callback, so the layout and channel info refresh after another
		// channel is chosen.
		Singleton<GameServerChannelManager>._Instance.UICreateChannelList(SetLoginType);
	}

	/// <summary>
	/// Returns to the login-entry layout and clears the publisher ID and the channel manager, so
	/// another account can sign in.
	/// </summary>
	public void BtnChangeId()
	{
		SetLoginInfo();

		Singleton<PublisherManager>._Instance.ResetPublisherID();
		Singleton<GameServerChannelManager>._Instance.Clear();
	}

	public void BtnGameStart()
	{	
		GameStart();
	}
	/// <summary>
	/// Called by an animation event. Only the titleGameStartAniFinsh command starts the web info
	/// update, whose completion runs MoveGame.
	/// </summary>
	public void OnAnimationEventGameStartAniFinsh(string command)
	{
		if (command.Equals("titleGameStartAniFinsh"))
		{
			StartCoroutine(IEnum_UpdateWebInfo(MoveGame));
		}
	}
	/// <summary>
	/// Starts the start button's activate animation, whose finishing event leads to
	/// OnAnimationEventGameStartAniFinsh. It also hides every object in the hide list; a null list
	/// skips the hiding.
	/// </summary>
	void PlayGameEnterAnimation()
	{
		AnimatorWrapper.Play(_btnGameStartAni, "activate", 0, 0f, 1f);

		if (_animationHideAll == null)
		{
			return;
		}

		_animationHideAll.ForEach(o => o.SetActive(false));
	}
	/// <summary>
	/// During maintenance only an admin may enter, and a full server shows an error. Otherwise the
	/// server address is set, the SDK is told which server was entered, and the account check
	/// chooses between login and nickname creation.
	/// </summary>
	void GameStart()
	{
		// 공지사항 1회 팝업 하기 위함.
		QueryData._NoticeInfo._IsLobbyShow = true;

		Singleton<SDKManager>._Instance.SetGameEvent(1021);

		// 서버 점검일 때.
		if (IsMaintainance())
		{
			// 관리자 일 때.
			if (CanEnterServerUser())
			{
				SetupGameServer();
				EnterSever();
				// 관리자 일 경우. 계정정보 확인.
				CheckUserAccount();
			}
			else
			{
				ShowDialogueMaintainance();
			}
		}
		// 서버 유저가 다 찼을 때.
		else if (IsUserOver())
		{
			ShowDialogueUserOver();
		}
		else
		{
			SetupGameServer();
			EnterSever();
			CheckUserAccount();
		}
	}

	/// <summary>
	/// Reads the selected channel's index and name, so _SelectChannel must be set before this runs.
	/// </summary>
	void EnterSever()
	{
		Singleton<SDKManager>._Instance.EnterServer((o) =>
		{

		},
		Singleton<GameServerChannelManager>._Instance._SelectChannel.server_idx,
		Singleton<GameServerChannelManager>._Instance._SelectChannel.server_name);
	}

	#region AuthServerMethod
	public void AuthServerGuestJoin(System.Action onLogin)
	{
		// AuthServerGuestLogin의 결과에서 Id만 생성된다.
		ServerControl._AuthServer.PublisherAcountGuestJoin((result) =>
		{
			// 게스트 생성 및 게스트 로그인.
			AuthServerGuestLogin(onLogin);
		});
	}

	public void AuthServerGuestLogin(System.Action onLogin)
	{
		// Logs in with PublisherManager's current guest ID. onLogin may be null.
		ServerControl._AuthServer.PublisherAcountGuestLogin(Singleton<PublisherManager>._Instance._GuestID,(result)=>
		{
			if (onLogin != null)
			{
				onLogin();
			}
		});
	}
	#endregion

	/// <summary>
	/// Copies the SDK's guest flag into PublisherManager, saves the current email and password
	/// under the login key, and refreshes the layout into the start-game state.
	/// </summary>
	public void OnFinsh()
	{
		Singleton<PublisherManager>._Instance.IsGuestUser = Singleton<SDKManager>._Instance.IsGuestUser();
		
		SaveLoginData();
		SetLoginType();
	}

	public void OnFail()
	{
		
	}

	/// <summary>
	/// Guest logins save no email or password. Only the guest flag is set before the layout
	/// refresh.
	/// </summary>
	void OnGuestFinsh()
	{
		Singleton<PublisherManager>._Instance.IsGuestUser = true;

		SetLoginType();
	}

	/// <summary>
	/// Each step waits for the previous response: game server login, account release, confirmation
	/// popup, logout, then a full game restart.
	/// </summary>
	public void BtnUserOut()
	{
		ServerControl._RealServer.Login((onLogin) =>
		{
			ServerControl._RealServer.UserOut((onresult) =>
			{
				int layer = (int)UIPopup.ePopLayer.Layer_0;
				string msg = DataString.GetUIString("Dialogue_Account_Release");
				string confirm = DataString.GetUIString("Dialogue_Confirm");

				BLUtils.CreateDialoguePopConfirm((UIPopup.ePopLayer)layer, msg, confirm, (onConfirm) =>
				{
					ServerControl._RealServer.Logout((logout) =>
					{
						UIManager._Instance.GameRestart();
					});
				});

			});
		});
	}

	# region 계정관련.

	/// <summary>
	/// Input에 있는 Value값을 가져오기.
	/// </summary>
	void SetupAllInputValue()
	{
		_EMail = _inputEMail.value;
		_Password = _inputPassword.value;
	}

	static bool IsValidNickName(string nickname)
	{
		// Checks the nickname against the NickName rule with length bounds 2 and 8.
		return BLUtils.CheckInputTextRule(nickname, 2, 8, "NickName");
	}

	/// <summary>
	/// Returns the raw saved login JSON. An empty or null result means no email login is saved,
	/// which drives several state checks above.
	/// </summary>
	static string GetUserData()
	{
		return BLUtils.LoadUserDataAllPlayer(_loginInfoKey);
	}

	void PopupGuestAccountCheck()
	{
		string yes = DataString.GetUIString("Dialogue_Yes");
		string no = DataString.GetUIString("Dialogue_No");
		string s = DataString.GetUIString("Guest_User_Title_Create_Account");
		BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2, s, yes, no, (onYes) =>
		{
			if (!onYes)
			{
				return;
			}
			AuthServerJoin(OnFinsh);
		});
	}
	#endregion

	#region 전역 공지사항.
	/// <summary>
	/// The notice appears once per panel instance. The flag is set after the popup is created, and
	/// later calls then return early.
	/// </summary>
	public void CheckTitleNotice()
	{
		if (_showTitleNotice)
		{
			return;
		}

		ServerControl._AuthServer.NoticeInfo(0, LangManager.GetLanguageTypeIdx(), 1, (result) =>
		{
			// 전체공지사항은 1회 표시하도록. 
			UIManager._Instance.CreateUI(eUIPopUpContent.NoticePopTypeTitle);
			SetNoticeButton();
			_showTitleNotice = true;
		});
	}
    #endregion

    /// <summary>
    /// 로비씬에서 에러발생 처리.
    /// </summary>
	public static void OnErrorTitleLoginReset()
	{
		// 저장된 로컬 데이터 삭제.
		BLUtils.SaveUserDataAllPlayer(string.Empty, _loginInfoKey);
		// Clears the saved guest ID as well, so the Setup below reaches the logged-out layout
		// unless an SDK is active.
		Singleton<PublisherManager>._Instance.ResetGuestID();

		// Finds the panel in the scene and reruns Setup with the stored animator, rebuilding the
		// layout from the cleared data.
		Object.FindObjectOfType<LoginPanel>().Setup(_btnGameStartAni);
	}

	#region '스테이지 리스트'를 얻기 위한. Login 테스트.
	/// <summary>
	/// Uses the saved credentials, selects the first server, logs into the game server and fetches
	/// the stage list before calling onFinsh. Each step runs only from the previous callback.
	/// </summary>
	public static void DevTestLoginWithStageInfoGet(System.Action onFinsh)
	{
		LoadLoginData();

		AuthServerLogin(() =>
		{
			// 서버설정.
			Singleton<GameServerChannelManager>._Instance._SelectChannel = Singleton<GameServerChannelManager>._Instance.GetFirstServer();
			Singleton<GameServerChannelManager>._Instance.SetupServerAddress();

			ServerControl._RealServer.Login((login) =>
			{
				ServerControl._RealServer.StageList((result) =>
				{
					// 로그인 테스트 성공.
					onFinsh();
				});
			});		// Login ~
		});
	}

	public static void DevTestLogin(System.Action onFinsh)
	{
		// Creates the publisher and an SDK of type NONE before running the same chain as above,
		// without the stage list request.
		Singleton<PublisherManager>._Instance.CreatePublisher();
		Singleton<SDKManager>._Instance.CreateSDK(eSDKTYPE.NONE);

		LoadLoginData();

		AuthServerLogin(() =>
		{
			// 서버설정.
			Singleton<GameServerChannelManager>._Instance._SelectChannel = Singleton<GameServerChannelManager>._Instance.GetFirstServer();
			Singleton<GameServerChannelManager>._Instance.SetupServerAddress();

			ServerControl._RealServer.Login((login) =>
			{
				// 로그인 테스트 성공.
				onFinsh();
			});
		});
	}
	#endregion

	# region 게임 시작하기 전. 검사해야할 것들.
	bool IsMaintainance()
	{
		return Singleton<GameServerChannelManager>._Instance._SelectChannel.server_status == GameServerChannel.online_type.maintainance;
	}

	bool IsUserOver()
	{
		return Singleton<GameServerChannelManager>._Instance._SelectChannel.busy_rate == GameServerChannel.traffic_state.over;
	}

	bool CanEnterServerUser()
	{
		return Singleton<GameServerChannelManager>._Instance.IsAdmin();
	}

	/// <summary>
	/// Shows a warning and skips address setup when no channel is selected. Otherwise it configures
	/// the selected server's address.
	/// </summary>
	void SetupGameServer()
	{
		if (Singleton<GameServerChannelManager>._Instance._SelectChannel == null)
		{
			BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Dialogue_Not_Selected_Server"));
			return;
		}

		Singleton<GameServerChannelManager>._Instance.SetupServerAddress();
	}

	/// <summary>
	/// Requests user info for the current publisher ID and clears the UI children. An existing
	/// account then logs in by the guest or SDK path, and a new account gets the nickname popup.
	/// </summary>
	void CheckUserAccount()
	{
		ServerControl._RealServer.GameUserInfo((result) =>
		{
			NGUITools.DestroyChildren(UIManager._Instance._UIParent.transform);

			if (QueryData._HeroInfo.IsExistAccount())
			{
				if(Singleton<PublisherManager>._Instance.IsGuestUser)
				{
					LoginGuestGameServer();
				}
				else
				{
					LoginGameServer();
				}
			}
			else
			{
				CreateNickNamePop();
			}
		}, Singleton<PublisherManager>._Instance._PublisherID);
	}
	#endregion

	# region 닉네임 팝업 Create.
	void CreateNickNamePop()
	{
		// Copies the popup prefab under the UI parent. Its submit callback picks the guest or SDK
		// join path from the guest flag.
		GameObject go = BLUtils.CopyGameObjectWithParent(_nickNameCreatPop, UIManager._Instance._UIParent);
		UIPopCreateNickName nick = go.GetComponent<UIPopCreateNickName>();

		nick.Setup((nickName) =>
		{
			if (Singleton<PublisherManager>._Instance.IsGuestUser)
			{
				JoinGuestGameServer(nickName);
			}
			else
			{
				JoinGameServer(nickName);
			}
		});
	}

	/// <summary>
	/// Records a game event, sends character creation with the nickname, reports role creation to
	/// the SDK from the hero info, and starts the enter animation. None of these calls waits for
	/// another's response.
	/// </summary>
	void JoinGame(string nickName)
	{
		Singleton<SDKManager>._Instance.SetGameEvent(1022);
		ServerControl._AuthServer.CharacterCreate((onCreateNickName) =>
		{
			// 닉네임 생성.
		},nickName);

		Singleton<SDKManager>._Instance.RoleCreate((o) =>
		{
		},
		QueryData._HeroInfo.GetAuthIdxToString(),
		QueryData._HeroInfo._MemberInfo.nickname,
		QueryData._HeroInfo._MemberInfo.level,
		QueryData._HeroInfo._MemberInfo.input_time);

		PlayGameEnterAnimation();
	}

	void JoinGameServer(string nickName)
	{
		Singleton<SDKManager>._Instance.UserJoin(() =>
		{
			JoinGame(nickName);
		}, nickName);
	}

	void JoinGuestGameServer(string nickName)
	{
		ServerControl._RealServer.Join(nickName, (o) =>
		{
			JoinGame(nickName);
		});
	}
	#endregion

	# region 게임 로그인.
	/// <summary>
	/// Marks the game as logged in, plays the enter animation and runs the XignCodeManager check.
	/// </summary>
	void LoginGame()
	{
		GameData._IsLogined = true;

		PlayGameEnterAnimation();

		SingletonMono<XignCodeManager>.Instance.CheckXignCode();
	}

	void LoginGameServer()
	{
		Singleton<SDKManager>._Instance.UserLogin(() =>
		{
			LoginGame();
		});
	}

	void LoginGuestGameServer()
	{
		ServerControl._RealServer.Login((o) =>
		{
			LoginGame();
		});
	}

	/// <summary>
	/// Sends the user info update, and the tutorial skip unless IsCheatUseTutorial is true, without
	/// waiting for either. The first-battle data, event notice and product setup run in sequence,
	/// and finish runs after products are initialized. The coroutine itself ends after one frame,
	/// whatever the callbacks do.
	/// </summary>
	IEnumerator IEnum_UpdateWebInfo(System.Action finish)
	{
		// 유저 정보를 서버로 업데이트.
		ServerControl._AuthServer.UserGameInfoUpdate((result) =>
		{
		}, QueryData._HeroInfo._MemberInfo.nickname, QueryData._HeroInfo._MemberInfo.level);

		// 튜토리얼 스킵.
		if(!SingletonMono<TutorialManager>.Instance.IsCheatUseTutorial())
		{
			ServerControl._RealServer.TutorialSkip((result) =>
			{
			});
		}

		// 배틀 첫 판 데이터.
		ServerControl._RealServer.LoginFirstData((onLoginFirstData) =>
		{
			// 공지사항 체크. 명시적으로 호출 안할 경우 유저 리스트 참가하지 않도록 함.
			ServerControl._RealServer.EventNotice((result) =>
			{
				// 상품 정보 세팅.
				Singleton<SDKManager>._Instance.InitializeProduct((resutl3) =>
				{
					// 상품 목록 세팅후 화면 전환.
					finish();
				});
			});
		});

		yield return null;
	}

	void MoveGame()
	{
		// Destroys the title panel immediately, then stops the music and creates the chat and
		// screen notice popups before reporting the game start to the SDK.
		DestroyImmediate(gameObject);
		SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);


		UIManager._Instance.CreateChattingPop();
		UIManager._Instance.CreateScreenNoticePop();

		Singleton<SDKManager>._Instance.GameStarted((o) =>
		{
		}, 
		QueryData._HeroInfo.GetAuthIdxToString(), 
		QueryData._HeroInfo._MemberInfo.nickname,
		QueryData._HeroInfo._MemberInfo.level, 
		string.Empty, 
		QueryData._HeroInfo._MemberInfo.gem, 
		QueryData._HeroInfo._MemberInfo.vip_level,
		QueryData._HeroInfo._MemberInfo.input_time
		);

		MoveScene();
	}

	void MoveScene()
	{
		// Records a game event. If the intro tutorial check passes for the intro stage, it records
		// a second event and plays that tutorial; otherwise it loads the main lobby scene.
		Singleton<SDKManager>._Instance.SetGameEvent(1023);

		if (SingletonMono<TutorialManager>.Instance.CheckTutorial(eBattleModeType.Intro, SingletonMono<TutorialManager>.Instance._introTutorialStage))
		{
			Singleton<SDKManager>._Instance.SetGameEvent(1024);
			SingletonMono<TutorialManager>.Instance.PlayIntroTutorial();
		}
		else
		{
			SceneLoader.LoadScene(eBLSceneName.main_lobby);
		}
	}

	# endregion

	// 다이얼로그.
	/// <summary>
	/// 서버 점검 다이얼로그
	/// </summary>
	void ShowDialogueMaintainance()
	{
		int layer = (int)UIPopup.ePopLayer.Layer_1;
		// The maintenance message and link both come from the selected channel. Choosing the view
		// button opens that link.
		string msg = Singleton<GameServerChannelManager>._Instance._SelectChannel._maintainanceMsg.msg;
		string txtAccept = DataString.GetUIString("Dialogue_Button_View");
		string txtCancel = DataString.GetUIString("Dialogue_Button_Close");

		BLUtils.CreateDialoguePopQuestion((UIPopup.ePopLayer)layer, msg, txtAccept, txtCancel, (onYes) =>
		{
			if (onYes)
			{
				Application.OpenURL(Singleton<GameServerChannelManager>._Instance._SelectChannel._maintainanceMsg.link);
			}
		});
	}

	void ShowDialogueUserOver()
	{
		// Shows a confirm-only popup with no callback, so the player stays on the title screen.
		BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_2, DataString.GetUIString("Login_Server_Access_Error"), DataString.GetUIString("common_pop_button_ok_button"), null);
	}
}
