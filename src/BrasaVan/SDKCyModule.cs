/*
 * Bridges the game to a native publisher SDK reached through WellaTra.PlatformGame: request
 * methods store the caller's result handler with SetCallback and call into the SDK, and answers
 * come back as JSON strings through ResultCallback. ResultCallback parses each answer into a
 * CyDataResult, updates shared state (host, login, goods list, payment, real-name flag) by its
 * state_code, then runs the stored callback and any pending one-shot finish action. The
 * serializable BrasaVan classes hold what those answers carry. Login continues on the game's auth
 * server and may chain token verification and a real-name check. Payment records the SDK order and
 * can poll the game server for the receipt with growing delays.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

#region MarketProtocol
namespace BrasaVan
{
	/// <summary>
	/// Login answer from the SDK, filled by CreateLoginData on state code 300; realNameAuthType is
	/// written afterwards by RealNameAuthSuccess.
	/// </summary>
	[Serializable]
	public class SDKCYLogin
	{
		public string validateInfo;
		public string channel_id;
		public string opcode;
		public string data;
		public string extension;
		public bool realNameAuthType;

		/// <summary>
		/// MemberwiseClone copies each field into a new object of the same type; the ShallowCopy
		/// methods of the other protocol classes below work the same way.
		/// </summary>
		public object ShallowCopy()
		{
			return this.MemberwiseClone();
		}
	}

	/// <summary>
	/// Host answer filled by CreateHostData on state code 1101; CheckHostStatus treats a status of
	/// -1 as maintenance, and desp is the text ShowMaintenanceNotice displays.
	/// </summary>
	[Serializable]
	public class SDKCYHostInfo
	{
		public string host;
		public string port;
		public int status;
		public string desp;
		public string resource_url;

		public object ShallowCopy()
		{
			return this.MemberwiseClone();
		}
	}

	/// <summary>
	/// Field names match the keys CreateGoodsData reads from each entry of a state code 800 answer.
	/// </summary>
	[Serializable]
	public class SDKCYGoodsData
	{
		public string goods_describe;
		public string goods_icon;
		public string goods_id;
		public string goods_name;
		public string goods_number;
		public int goods_price;
		public string goods_register_id;
		public int type;

		public object ShallowCopy()
		{
			return this.MemberwiseClone();
		}
	}

	/// <summary>
	/// Payment answer filled by CreatePayData; state_code holds the SDK code (100 or 101 from the
	/// dispatch), and uid with order_id identify the order sent to the game server for receipt
	/// checks.
	/// </summary>
	[Serializable]
	public class SDKCYPay
	{
		public int state_code;
		public string message;

		public string uid;
		public string order_id;
		public string price;

		public object ShallowCopy()
		{
			return this.MemberwiseClone();
		}
	}

	[Serializable]
	public class SDKCYPayWilful
	{
		public string uid;
		public string order_id;
		public string price;

		public object ShallowCopy()
		{
			return this.MemberwiseClone();
		}
	}
}
#endregion

public class SDKCyModule : SDKBase
{
	#region Public Variables

	public BrasaVan.SDKCYHostInfo _hostInfo = null;
	public BrasaVan.SDKCYLogin _loginInfo = null;
	public PacketModel.WelmeriaInfo _userInfo = null;
	public bool _realNameAuth = false;
	/// <summary>
	/// One-shot action run at the end of the next ResultCallback and then cleared; Pay sets it to
	/// FinshPayMent.
	/// </summary>
	System.Action _onFinsh = null;
	public BrasaVan.SDKCYPay _pay = null;
	public BrasaVan.SDKCYPayWilful _payWilful = null;
	/// <summary>
	/// Counts receipt check attempts; Pay resets it to 0 and BuyCashCheckWelmeRia increments it
	/// once per attempt.
	/// </summary>
	int _payVerifityTryCount = 0;
	int _maxPayVerifityTryCount = 0;
	/// <summary>
	/// Seconds to wait before each receipt check, indexed by the attempt count: attempts 0, 1, 2
	/// and 3 wait 0, 10, 30 and 60 seconds.
	/// </summary>
	float[] _interTimePayVerifityTry = new float[]{ 0, 10, 30, 60 };

	public List<WellaTra.Goods> _goods = new List<WellaTra.Goods>();

	/// <summary>
	/// Parsed form of one SDK answer string; state_code and message are read from the top-level
	/// object, and data is kept both as JsonData and as re-serialized JSON text.
	/// </summary>
	public class CyDataResult
	{
		public CyDataResult(string jsonParam)
		{
			LitJson.JsonData stateJson = LitJson.JsonMapper.ToObject(jsonParam);
			ICollection<string> keys = stateJson.Keys;

			this._state_code = (int)stateJson["state_code"];
			this._message = (string)stateJson["message"];
			this._jsonParam = jsonParam;
			// When the answer has no "data" key, _JSonData and _data stay null, which is why
			// CreatePayData checks _JSonData before reading order fields.
			if (keys.Contains("data") == true)
			{
				this._JSonData = stateJson["data"];
				this._data = this._JSonData.ToJson();
			}
		}
		public int _state_code;
		public string _message;
		public string _jsonParam;
		public LitJson.JsonData _JSonData;
		public string _data;
	}
	#endregion


	//---------------------------------------------------------
	#region SDK 공용
	//---------------------------------------------------------
	public override string GetCmblChannelID()
	{
		return WellaTra.PlatformGame.config().cmbiChannelId();
    }
	/// <summary>
	/// Recharge and general channel IDs both come from channelId; only GetCmblChannelID reads
	/// cmbiChannelId.
	/// </summary>
	public override string ReChargeChannelID()
    {
	    return WellaTra.PlatformGame.config().channelId();
    }
	public override string GetChannelID()
    {
        return WellaTra.PlatformGame.config().channelId();
    }

	public override bool IsCheckAppUpdate()
	{
		return false;
	}
	//---------------------------------------------------------
	/// <summary>
	// SDK 초기화
	/// </summary>
	/// <param name="OnResult"></param>
	public override void InitSDK(Action<object> onResult)
    {
        // The callback is stored before initSDK is called so that the initialization answer
        // reaches this caller's handler.
        WellaTra.OnResultCallback resultCallback = new WellaTra.OnResultCallback(ResultCallback);
		
		SetCallback(onResult);
		WellaTra.PlatformGame.game().initSDK(resultCallback);

		BuglyAgentSetup();
    }
	//---------------------------------------------------------
	/// <summary>
	// SDK result 값 세팅
	/// </summary>
	/// <param name="jsonParam"></param>
	public override void ResultCallback(string jsonParam)
	{
		// Every SDK answer enters here; the state code picks which piece of shared state is
		// updated before the stored callback runs.
		CyDataResult json = new CyDataResult(jsonParam);
		/// <summary>
		/// 로그인 UI 오브젝트 참조
		/// </summary>
		LoginPanel comp = GameObject.FindObjectOfType<LoginPanel>();

		// comp is looked up on every answer and may be null when no LoginPanel exists; only the
		// login-success path uses it, inside lambdas that run later.
		switch (json._state_code)
		{
			#region Login
			//로그인 성공
			case 300:
				// CreateLoginData must run first because LoginSuccess reads _loginInfo through
				// GetLoginInfo.
				CreateLoginData(json);
				LoginSuccess(comp);
				break;
			//로그인 실패
			case 301:
			//로그인 취소
			case 302:
				// Login failure and cancel change no state; the caller learns of them only through
				// RunCallback below.
				break;
			#endregion
			#region Host
			//호스트
			case 1101:
				CreateHostData(json);
				break;
			//호스트 실패
			case 1102:
				CreateErrorPop(json._message);
				break;

			#endregion
			#region 결제
			// Codes 100 and 101 both record the payment order; FinshPayMent later reads the stored
			// state code.
			case 100://카드 한도액 경고창
			case 101:
				CreatePayData(json);
				break;

			case 102:
				// Hides the connecting indicator and shows the SDK message.
				PayErrorPopUp(json._message);
				break;

			#endregion
			#region 성인인증
			//성인인증 열기
			case 1103:
				RealNameAuthSuccess(json);
				break;
			//성인인증 Key값 전달
			case 1107:
				break;
			#endregion
			#region QR코드
			//QR코드 열기
			case 103:
			case 104:
			case 105:
			case 106:
			case 107:
			case 303:
			case 304:
			case 305:
			case 306:
			case 307:
				// The QR handler receives the raw answer string, not the parsed data.
				WellaTra.QRHandler.instance.ShowQR(jsonParam);
				break;
			#endregion
			#region 로그아웃
			//로그아웃, 로그아웃시 게임 재시작
			case 200:
			case 600:
			case 601:
				// Codes 200, 600 and 601 all lead to GameLogout.
				GameLogout();
				break;
			#endregion
			#region 가격정보
			case 800:
				CreateGoodsData(json);
				break;

			case 801:
				PayErrorPopUp(json._message);
				break;
			#endregion
			#region 결제내역
			//결제내역
			case 400:
				break;
			#endregion

			default:
				break;
		}
		// The stored callback runs after the switch, so a handler can already read the state
		// written for this answer, such as _hostInfo or _goods.
		RunCallback(jsonParam);

		// Runs and clears the pending action on the first answer after it was set, whichever state
		// code that answer has.
		if(this._onFinsh != null)
        {
			this._onFinsh();
			this._onFinsh = null;
        }
	}

	/// <summary>
	/// Runs on state code 1103 and requires _loginInfo to exist, so it depends on a prior login;
	/// _JSonData must be a JSON boolean.
	/// </summary>
	void RealNameAuthSuccess(CyDataResult json)
    {
		// The flag is set whatever the boolean says; LoginSuccess's real-name callback reads it to
		// choose between finish and fail.
		this._realNameAuth = true;
		this._loginInfo.realNameAuthType = (bool)json._JSonData;

		if (this._loginInfo.realNameAuthType == true)
		{
			BLUtils.CreateDialoguePopInstance( UIPopup.ePopLayer.Layer_1, "已经实名认证");
		}
		else
		{
			// When not yet verified, the SDK's binding view is opened.
			WellaTra.PlatformGame.game().showBindingView();
		}
	}

	//---------------------------------------------------------
	/// <summary>
	// 유저정보 세팅
	/// </summary>
	/// <param name="data"></param>
	public override void SetUserInfo(string data)
	{
		// Parses the game's user data and then reads its "WelmeriaInfo" entry; this must happen
		// before a login verification completes, since LoginSuccess dereferences _userInfo.
		QueryForm.Parser.SetupData(data);
		this._userInfo = GetUserInfo();
	}
	//---------------------------------------------------------
	/// <summary>
	/// 유저정보 얻기
	/// </summary>
	/// <returns></returns>
	PacketModel.WelmeriaInfo GetUserInfo()
	{
		return QueryForm.Parser.ConvertToObject<PacketModel.WelmeriaInfo>(QueryForm.Parser._Datas["WelmeriaInfo"]);
	}

	//---------------------------------------------------------
	#endregion


	//---------------------------------------------------------
	#region 호스트
	//---------------------------------------------------------
	//---------------------------------------------------------
	/// <summary>
	/// 호스트 설정
	/// </summary>
	public override void SetHost()
	{
		// Requires _hostInfo from a 1101 answer to GetHost; passes host and port on as strings.
		Singleton<PublisherManager>._Instance.SetAddress(this._hostInfo.host, this._hostInfo.port);
	}
	//---------------------------------------------------------
	/// <summary>
	/// 호스트 상태 체크
	/// </summary>
	/// <returns></returns>
	public override eHostStatus CheckHostStatus()
	{
		// Only -1 means maintenance: status 0 or 1 gives Ok, -1 gives Maintenance.
		return (this._hostInfo.status != -1 ? eHostStatus.Ok : eHostStatus.Maintenance);
	}
	//---------------------------------------------------------
	/// <summary>
	/// .호스트 정보 얻기
	/// </summary>
	/// <returns></returns>
	public override object GetHostInfo()
	{
		return this._hostInfo;
	}

	//---------------------------------------------------------
	#region 로그인
	//---------------------------------------------------------
	//---------------------------------------------------------

	//---------------------------------------------------------
	/// <summary>
	/// .로그인 정보 얻기
	/// </summary>
	/// <returns></returns>
	public override object GetLoginInfo()
	{
		return this._loginInfo;
	}
	//---------------------------------------------------------------
	/// <summary>
	/// 점검때 나오는 화면입니다.
	/// </summary>
	public override void ShowMaintenanceNotice()
	{
		string join = "重试";
		// Shows the host description with one retry button whose handler restarts the game
		// whatever value it receives.
		BLUtils.CreateDialoguePopConfirmNotDestory(
			UIPopup.ePopLayer.Layer_2, this._hostInfo.desp,
			join,
			(bool ret) =>
			{
				UIManager._Instance.GameRestart();
			}
		);
	}
	void CreateErrorPop(string message)
	{
	}

	//---------------------------------------------------------
	//---------------------------------------------------------
	//---------------------------------------------------------
	#endregion



	//---------------------------------------------------------
	#endregion


	//---------------------------------------------------------
	#region Device
	//---------------------------------------------------------
	//---------------------------------------------------------
	//---------------------------------------------------------
	//---------------------------------------------------------
	//---------------------------------------------------------
	#region Host
	//---------------------------------------------------------
	/// <summary>
	/// 호스트 얻기
	/// </summary>
	/// <param name="OnResult"></param>
	public override void GetHost(Action<object> onResult)
	{
		// The host answer arrives as state code 1101 or 1102 in ResultCallback, which fills
		// _hostInfo before this callback runs.
		SetCallback(onResult);
		WellaTra.PlatformGame.game().getHost();
	}
	//---------------------------------------------------------
	/// <summary>
	/// 호스트 데이터 세팅
	/// </summary>
	/// <param name="json"></param>
	void CreateHostData(CyDataResult json)
	{
		// A new object replaces _hostInfo each time, so readers holding the old reference keep the
		// earlier values.
		BrasaVan.SDKCYHostInfo host = new BrasaVan.SDKCYHostInfo();
		host.host = (string)json._JSonData["host"];
		host.port = (string)json._JSonData["port"];
		host.status = (int)json._JSonData["status"];
		host.desp = (string)json._JSonData["desp"];
		host.resource_url  = (string)json._JSonData["resource_url"];
		this._hostInfo = host;
	}
	//---------------------------------------------------------
	//---------------------------------------------------------
	//---------------------------------------------------------
	//---------------------------------------------------------
	#endregion

	public override string GetIP()
	{
		return WellaTra.PlatformGame.config().ip();
	}
	public override string GetSDKVersion()
	{
		return WellaTra.PlatformGame.config().sdkVersionName();
	}
	public override string GetDeviceID()
	{
		return WellaTra.PlatformGame.config().deviceId();
	}

	public override bool ApiAvailable(int type)
	{
		return WellaTra.PlatformGame.game().apiAvailable(type);
	}

	//---------------------------------------------------------
	#region Login
	//---------------------------------------------------------
	//---------------------------------------------------------
	/// <summary>
	/// 로그인 정보 생성
	/// </summary>
	/// <param name="json"></param>
	void CreateLoginData(CyDataResult json)
	{
		// data keeps the whole "data" object as JSON text; LoginSuccess sends that text to the
		// auth server.
		BrasaVan.SDKCYLogin login = new BrasaVan.SDKCYLogin();
		login.validateInfo = (string)json._JSonData["validateInfo"];
		login.channel_id = (string)json._JSonData["channel_id"];
		login.opcode = (string)json._JSonData["opcode"];
		login.data = json._data;
		this._loginInfo = login;
		// JsonData is cast to IDictionary to test for the key, since "extension" may be absent;
		// when absent the field stays null.
		if (((IDictionary)json._JSonData).Contains("extension") == true)
		{
			this._loginInfo.@extension = (string)json._JSonData["extension"];
		}
	}

	//---------------------------------------------------------
	/// <summary>
	/// SDK로그인
	/// </summary>
	/// <param name="OnResult"></param>
	public override void Login(Action<object> onResult)
	{
		// Sends game event 1012 before starting SDK login; the answer comes back as code 300, 301
		// or 302.
		SetGameEvent(1012);
		SetCallback(onResult);
		WellaTra.PlatformGame.game().login();
    }
	//--------------------------------------------------------------
	public override void PublisherLoginVerify(Action<object> onResult, Action OnFinish, Action OnFail)
	{
		BrasaVan.SDKCYLogin login = GetLoginInfo() as BrasaVan.SDKCYLogin;
	}
	void LoginSuccess(LoginPanel comp)
	{
		// Reports events 1013 and 1014, hides the connecting indicator, then asks the auth server
		// to verify the SDK login data.
		BrasaVan.SDKCYLogin loginInfo = GetLoginInfo() as BrasaVan.SDKCYLogin;

		SetGameEvent(1013);

		SetGameEvent(1014);
		Network.ServerControl._RealServer.ShowUIConnecting( false );

		Network.ServerControl._AuthServer.PublisherLoginVerify(loginInfo.data,
			(string result)=>{
				// Runs when the auth server answers: event 1017, token verification, then either
				// the real-name check or direct completion.
				Singleton<SDKManager>._Instance.SetGameEvent(1017);

				// Token verification passes status == 1 as the flag and the user's userid and oid;
				// its own callback does nothing.
				this.TokenVerify(
					(object o) => {
					},
					this._userInfo.status == 1,
					this._userInfo.userid,
					this._userInfo.oid,
					string.Empty
				);

				// When the user info asks for it, the real-name check runs and its callback picks
				// OnFinsh or OnFail from _realNameAuth, which a 1103 answer sets to true before
				// the callback runs; otherwise the panel finishes at once.
				if (IsRealNameAuthCheck())
				{
					this.RealNameAuthentication((object o) =>
					{
						if (this._realNameAuth)
						{
							comp.OnFinsh();
						}
						else
						{
							comp.OnFail();
						}
					}
					, loginInfo.extension);
				}
				else
				{
					comp.OnFinsh();
				}
			}
		);
    }
	//--------------------------------------------------------------
	/// <summary>
	/// 게임에서 넘어온 userinfo에 실명인증 데이터가 있는 경우
	/// </summary>
	/// <returns></returns>
	public override bool IsRealNameAuthCheck()
	{
		// Returns false until SetUserInfo has stored user info; afterwards only isExtension == 1
		// returns true.
		if(this._userInfo == null)
        {
			return false;
        }
		return (this._userInfo.isExtension == 1);
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 본인 인증
	/// </summary>
	/// <param name="OnResult"></param>
	public override void RealNameAuthentication(Action<object> onResult, string data)
	{
		SetCallback(onResult);
		// The login extension string is passed to the SDK; a 1103 answer drives
		// RealNameAuthSuccess.
		WellaTra.PlatformGame.game().otherVerify(data);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 토큰 검증
	/// </summary>
	/// <param name="OnResult"></param>
	/// <param name="flag"></param>
	/// <param name="gameUid"></param>
	/// <param name="channelOid"></param>
	/// <param name="accessToken"></param>
	public override void TokenVerify(Action<object> onResult, bool flag, string gameUid, string channelOid, string accessToken = "")
	{
		SetCallback(onResult);
		// accessToken defaults to an empty string when omitted.
		WellaTra.PlatformGame.game().tokenVerify(flag, gameUid, channelOid, accessToken);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 서버 선택한 정보
	/// </summary>
	/// <param name="OnResult"></param>
	/// <param name="serverId"></param>
	/// <param name="serverName"></param>
	public override void EnterServer(Action<object> onResult, int serverId, string serverName)
	{
		SetCallback(onResult);
		WellaTra.PlatformGame.game().enterServer(serverId, serverName);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 게임 시작
	/// </summary>
	/// <param name="OnResult"></param>
	/// <param name="roleId"></param>
	/// <param name="roleName"></param>
	/// <param name="roleLevel"></param>
	/// <param name="partyName"></param>
	/// <param name="balance"></param>
	/// <param name="vipLevel"></param>
	/// <param name="roleCreateTime"></param>
	public override void GameStarted(Action<object> onResult, string roleId, string roleName, int roleLevel, string partyName, int balance, int vipLevel, long roleCreateTime)
	{
		// When the API level check trips, the method returns before storing the callback or
		// calling the SDK.
		if(IsMaxApiLevelOver())
        {
			return;
        }

		SetCallback(onResult);
		WellaTra.PlatformGame.game().gameStarted(roleId, roleName, roleLevel, partyName, balance, vipLevel, roleCreateTime);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 특정 버전에서 종료되는 버그를 막는 기능.
	/// </summary>
	/// <returns></returns>
	bool CheckMaxAPI()
    {
		return false;
	}
	//--------------------------------------------------------------
	/// <summary>
	/// api레벨 23이하계열에서는 퍼미션 선언부분에서 앱 튕김현상이 있다. 이를 제거하기 위한 편법임.
	/// </summary>
	/// <returns></returns>
	bool IsMaxApiLevelOver()
    {
		// With CheckMaxAPI returning false, the OS level is not read and this method returns
		// false.
		if(CheckMaxAPI() == false)
        {
			return false;
        }

		int maxApiLevel = 23;
		int currentApiLevel = Singleton<DeviceHelper>._Instance.GetOSAPILevel();

		// The bound is inclusive: level 23 gives true, level 22 gives false.
		return (currentApiLevel >= maxApiLevel);
    }
	//--------------------------------------------------------------
	/// <summary>
	/// 로그아웃
	/// </summary>
	/// <param name="OnResult"></param>
	public override void Logout(Action<object> onResult)
	{
		SetCallback(onResult);
		WellaTra.PlatformGame.game().logout();
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 유저 센터
	/// </summary>
	/// <param name="OnResult"></param>
	public override void UserCenter(Action<object> onResult)
	{
		SetCallback(onResult);
		WellaTra.PlatformGame.game().userCenter();
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 캐릭터 생성
	/// </summary>
	/// <param name="OnResult"></param>
	/// <param name="roleId"></param>
	/// <param name="roleName"></param>
	/// <param name="roleLevel"></param>
	/// <param name="roleCreateTime"></param>
	public override void RoleCreate(Action<object> onResult, string roleId, string roleName, int roleLevel, long roleCreateTime)
	{
		SetCallback(onResult);
		WellaTra.PlatformGame.game().roleCreate(roleId, roleName, roleLevel, roleCreateTime);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 레벨 업
	/// </summary>
	/// <param name="OnResult"></param>
	/// <param name="newRoleLevel"></param>
	public override void RoleUpgrade(Action<object> onResult, int newRoleLevel)
	{
		SetCallback(onResult);
		WellaTra.PlatformGame.game().roleUpgrade(newRoleLevel);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 서비스 센터
	/// </summary>
	/// <param name="OnResult"></param>
	public override void ServiceCenter(Action<object> onResult)
	{
		SetCallback(onResult);
		WellaTra.PlatformGame.game().serviceCenter();
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 게임 종료
	/// </summary>
	/// <param name="OnResult"></param>
	public override void Exit(Action<object> onResult)
	{
		SetCallback(onResult);
		WellaTra.PlatformGame.game().exit();
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 강제 종료
	/// </summary>
	public override void KillGame()
	{
		WellaTra.PlatformGame.game().killGame();
	}
	//--------------------------------------------------------------
	public override void Fps(int fps)
	{
		WellaTra.PlatformGame.game().fps(fps);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// Bugly
	/// </summary>
	void BuglyAgentSetup()
	{
	}
	//--------------------------------------------------------------
	public override void SetGameEvent(int code)
	{
		// The event code is sent as its decimal text, so 1012 becomes "1012".
		WellaTra.PlatformGame.game().gameEvent("" + code);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 제품 목록 세팅
	/// </summary>
	/// <param name="OnResult"></param>
	public override void GoodsData(Action<object> onResult)
	{
		// The goods answer (code 800) is handled by CreateGoodsData, which fills _goods.
		WellaTra.PlatformGame.game().goodsData();
		SetCallback(onResult);
	}
	/// <summary>
	/// 제품 목록 얻기
	/// </summary>
	/// <returns></returns>
	public override object GetGoodsInfo()
    {
		return this._goods;
    }
	//--------------------------------------------------------------
	/// <summary>
	/// 결제 정보 얻기
	/// </summary>
	/// <returns></returns>
	public override object GetPayInfo()
	{
		return this._pay;
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 제품 정보 목록 생성
	/// </summary>
	/// <param name="json"></param>
	void CreateGoodsData(CyDataResult json)
	{
		// The list is cleared first, so each 800 answer replaces the previous goods rather than
		// appending to them.
		this._goods.Clear();

		// _JSonData is expected to be an array; each element becomes one WellaTra.Goods in array
		// order.
		int count = json._JSonData.Count;

		for (int i = 0; i < count; i++)
        {
			string goods_id = (string)json._JSonData[i]["goods_id"];
			int goods_number = (int)json._JSonData[i]["goods_number"];
			string goods_name = (string)json._JSonData[i]["goods_name"];
			// goods_price is read as a double; a whole-number price in the JSON is converted from
			// its integer type.
			LitJson.JsonData priceJson = json._JSonData[i]["goods_price"];
			// For example, a price of 6 takes the IsInt branch and becomes 6.0, while 6.5 takes
			// the IsDouble branch.
			double goods_price = priceJson.IsDouble ? (double)priceJson : (priceJson.IsInt ? (int)priceJson : (double)(long)priceJson);
			string goods_register_id = (string)json._JSonData[i]["goods_register_id"];

			WellaTra.Goods currentGoods = new WellaTra.Goods(goods_name, goods_number, goods_id, goods_register_id, goods_price);
			this._goods.Add(currentGoods);
		}
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 결제 매개변수 값 만들기.
	/// </summary>
	/// <param name="szGoodsRegisterID"></param>
	/// <returns></returns>
	WellaTra.Goods GetGoods(string szGoodsRegisterID)
    {
		// Builds a Goods from the store's charge shop list rather than from _goods; the register
		// ID must be in that list, because the fields of the match are read without a null check.
		List<PacketModel.ChargeShopList> chargeShopList = QueryData._StoreInfo.GetChargeShopList();

		PacketModel.ChargeShopList findChargeList = chargeShopList.Find((PacketModel.ChargeShopList o) =>
		{
			return o.Goods_Register_Id.Equals(szGoodsRegisterID);
		});

		WellaTra.Goods pay = new WellaTra.Goods(
				findChargeList.Goods_Name,
				findChargeList.Goods_Number,
				findChargeList.Goods_Id,
				findChargeList.Goods_Register_Id,
				BLUtils.FloatToDouble(findChargeList.Goods_Price)
		);

		return pay;
	}
	//--------------------------------------------------------------
	void PayCancel(string message)
	{
		Network.ServerControl._RealServer.ShowUIConnecting( false );
		//결제 취소
		BLUtils.CreateDialoguePopConfirm(message);
	}
	void PayErrorPopUp(string message)
	{
		// Hides the connecting indicator before showing the message so the pop-up is not left
		// behind it.
		Network.ServerControl._RealServer.ShowUIConnecting( false );
		BLUtils.CreateDialoguePopConfirm(message);
	}
	
	//--------------------------------------------------------------
	/// <summary>
	/// 결제 시작하기
	/// </summary>
	/// <param name="OnResult"></param>
	/// <param name="goods"></param>
	/// <param name="balance"></param>
	/// <param name="vipLevel"></param>
	public override void Pay(Action<object> onResult, object goods_register_id, int balance, int vipLevel)
	{
		// Clearing _pay means CreatePayData creates a new record for this purchase.
		if (this._pay != null)
		{
			this._pay = null;
		}

		// Looks up the goods in _goods, which holds the goods from the last 800 answer, comparing
		// register IDs as strings; when nothing matches, the method returns without calling the
		// SDK or storing the callback.
		WellaTra.Goods goods = this._goods.Find((WellaTra.Goods o) =>
		{
			return o.getGoodsRegisterId().Equals(goods_register_id.ToString());
		});

		if (goods == null)
		{
			return;
		}

		// Sets the attempt limit to the number of delays, 4, so the delay index used by
		// BuyCashCheckWelmeRia stays within the table.
		_maxPayVerifityTryCount = _interTimePayVerifityTry.Length;

		QueryData._StoreInfo.InitReceiptInfo();
		this._payVerifityTryCount = 0;
		// FinshPayMent runs once after the next SDK answer, normally the payment result.
		this._onFinsh = this.FinshPayMent;
		WellaTra.PlatformGame.game().pay(goods, balance, vipLevel);

		SetCallback(onResult);
	}
	//---------------------------------------------------------
	/// <summary>
	/// 결제 이벤트 세팅
	/// </summary>
	/// <param name="onResult"></param>
	/// <param name="eventInfo"></param>
	/// <param name="goodsInfo"></param>
	/// <param name="balance"></param>
	/// <param name="vipLevel"></param>
	public override void PayEvent(Action<object> onResult, object eventInfo, object goodsInfo, int balance, int vipLevel)
	{
		// eventInfo is not used; goodsInfo is forwarded to Pay as the register ID.
		Pay(onResult, goodsInfo, balance, vipLevel);
	}
	//--------------------------------------------------------------
	void FinshPayMent()
    {
		// The connecting indicator is hidden first, even when no payment was recorded.
		Network.ServerControl._RealServer.ShowUIConnecting( false );
		if (this._pay == null)
		{
			return;
		}

		if(this._pay.state_code == 101)
        {
		}
		else if(this._pay.state_code == 102)
        {
			// A stored state code of 102 shows a cancel message; other codes show nothing here.
			BLUtils.CreateDialoguePopConfirm("Cancel Pay.");
		}
    }
	//--------------------------------------------------------------
	public override void UpdatePayEventData(Action<string> onFinsh, object eventInfo, object goodsInfo)
	{
		// Works the same way as UpdatePayData; eventInfo and goodsInfo are not used.
		if (this._pay == null)
		{
			onFinsh(string.Empty);
		}
		else
		{
			onPayVerifityFinish = onFinsh;
			Network.ServerControl._RealServer._OnError = PayOnErrorResult;
			Network.ServerControl._RealServer.BuyCashCheckSDK(_pay.uid, _pay.order_id, onFinsh);
		}
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 결제 정보 전송 
	/// </summary>
	/// <param name="onFinsh"></param>
	public override void UpdatePayData(Action<string> onFinsh)
	{
		if (this._pay == null)
		{
			// With no recorded payment the handler is called at once with an empty string.
			onFinsh(string.Empty);
		}
		else
		{
			// The handler is kept for OnPayVerifity and also passed straight to the server check.
			onPayVerifityFinish = onFinsh;
			Network.ServerControl._RealServer._OnError = PayOnErrorResult;
			Network.ServerControl._RealServer.BuyCashCheckSDK(_pay.uid, _pay.order_id,onFinsh);
		}
	}
		
    void PayOnErrorResult(int iErrorCode)
    {

    }

	/// <summary>
	/// Wrapper for the running receipt-check coroutine; at most one is kept, and any older one is
	/// stopped before a new one starts.
	/// </summary>
	Common.Task _task = null;
	System.Action<string> onPayVerifityFinish;

	public void StartPayVerifity()
    {
		// Acts only while no receipt has arrived: below the attempt limit another delayed check
		// starts; at the limit a failure pop-up is shown and the running task is stopped.
		PacketModel.ReceiptInfo receiptInfo = QueryData._StoreInfo.GetReceiptInfo();
		if (receiptInfo == null)
		{
			if (this._payVerifityTryCount >= _maxPayVerifityTryCount)
			{
				BLUtils.CreateDialoguePopConfirm("Fail Pay Verifity.");
				if(this._task != null)
                {
					this._task.Stop();
					this._task = null;
                }
			}
			else
			{
				StartCheckPayVervifity();
			}
		}
	}

   
    IEnumerator BuyCashCheckWelmeRia()
    {
		
		Network.ServerControl._RealServer.ShowUIConnecting(true);
		// Waits the delay for the current attempt and then increments the count, so with the limit
		// of 4 the waits are 0, 10, 30 and 60 seconds before the failure pop-up.
		yield return new WaitForSeconds(_interTimePayVerifityTry[this._payVerifityTryCount]);
		
		this._payVerifityTryCount++;
		Network.ServerControl._RealServer.ShowUIConnecting(false);
		// Asks the server to check the stored order; the answer goes to OnPayVerifity.
		Network.ServerControl._RealServer.BuyCashCheckSDK(this._pay.uid, this._pay.order_id, OnPayVerifity);
	}

	void OnPayVerifity(string data)
    {
        // Stops the check task and passes the server answer to the handler stored by UpdatePayData
        // or UpdatePayEventData, which must have been set beforehand.
        if (this._task != null)
        {
			this._task.Stop();
			this._task = null;
		}
		this.onPayVerifityFinish(data);
	}

	void StartCheckPayVervifity()
    {
		if(this._task != null)
        {
			this._task.Stop();
			this._task = null;
        }
		// The Common.Task wraps the coroutine from BuyCashCheckWelmeRia.
		this._task = new Common.Task(this.BuyCashCheckWelmeRia());
	}


    void CreatePayData(CyDataResult json)
    {
		// An existing record is reused, so a second 100 or 101 answer for the same purchase
		// overwrites its fields.
		if(this._pay == null)
        {
			this._pay = new BrasaVan.SDKCYPay();
        }
		this._pay.state_code = json._state_code;
		this._pay.message = json._message;

		// Order fields are read only when the answer carries data; otherwise they keep their
		// earlier values or stay null.
		if (json._JSonData != null)
		{
			this._pay.uid = (string)json._JSonData["uid"];
			this._pay.order_id = (string)json._JSonData["order_id"];
			this._pay.price = (string)json._JSonData["price"];    
		}
	}

	//--------------------------------------------------------------
	/// <summary>
	/// 자유 결제
	/// </summary>
	/// <param name="OnResult"></param>
	/// <param name="goodsId"></param>
	/// <param name="totalPrice"></param>
	/// <param name="pushInfo"></param>
	/// <param name="balance"></param>
	/// <param name="vipLevel"></param>
	public override void PayWilful(Action<object> onResult, string goodsId, double totalPrice, string pushInfo, int balance, int vipLevel)
	{
		SetCallback(onResult);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 결제 내역
	/// </summary>
	/// <param name="OnResult"></param>
	/// <param name="page"></param>
	/// <param name="pageSize"></param>
	public override void PayHistory(Action<object> onResult, int page, int pageSize)
	{
		SetCallback(onResult);
	}
	//--------------------------------------------------------------
	/// <summary>
	/// 결제 내역 보기
	/// </summary>
	/// <param name="OnResult"></param>
	public override void PayHistoryView(Action<object> onResult)
	{
		SetCallback(onResult);
	}
	#endregion
	//---------------------------------------------------------
	#endregion
}
