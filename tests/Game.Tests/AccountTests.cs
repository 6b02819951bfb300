/*
 * Drives each account flow through the handlers the title, lobby and popup buttons call. Before
 * each action, the test queues a canned reply per request name. It then runs frames until
 * something visible changes, and checks both the fields the client sent and the state it kept. The
 * game's managers and query data are statics shared across tests. So the constructor wipes them,
 * and helpers such as Title, ChannelRow and LoggedIn build fresh screens and sessions each time
 * instead of reusing earlier ones.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Network;
using UnityEngine;
using Xunit;
using Server = GameServer.Server;

// The account and session jobs (SDK, email and guest login, channel choice, game login and nickname, logout and
// withdrawal, guest merge and coupon, notices, settings, player info) through the title and lobby screens' own
// handlers, against the server stand-in on 127.0.0.1.
public class AccountTests : ServerTestBase
{
	public AccountTests()
	{
		// A fresh install: no saved login, guest id or publisher id; nothing loaded yet.
		PlayerPrefs.DeleteAll();
		// Query data, the channel list and the static email and password all outlive a test, so
		// each is cleared here rather than by the previous test.
		QueryData.ResetAllQueryData();
		Singleton<GameServerChannelManager>._Instance.Clear();
		// The typed login is held in static fields; EmailJoin nulls _EMail again before its second
		// title so that title has to use the saved login instead.
		LoginPanel._EMail = null;
		LoginPanel._Password = null;
		// The UI string table the screens' labels and dialogues read (the game's String_Ui table file).
		TableTests.WriteTable("String_Ui", new Model.String_UiList { DataList = new List<Model.String_Ui> { new Model.String_Ui { Key_Value = "ui_level_info_string", Kor = "Lv.{0}", Eng = "Lv.{0}" } } });
		// As the boot's SetSDKs does (the auth requests carry the push key).
		SingletonMono<PushManager>.Instance.StartPushService(ePushServiceType.GoogleiOS);
	}

	// The title's login panel, with the channel row's status badges its prefab holds.
	static LoginPanel Title()
	{
		// Each call makes a new panel, so tests that call Title twice get two independent panels.
		LoginPanel panel = Screen<LoginPanel>();
		// The title's channel row stands alone, outside any grid.
		panel._channelInfo._BaseGrid = null;
		// Five status badges and the new/hot pair are plain objects, so the channel row has
		// something to switch on and off when it shows a server's state.
		panel._channelInfo._serverStatus = Enumerable.Range(0, 5).Select(i => new GameObject("status" + i)).ToArray();
		panel._channelInfo._serverInfo = new[] { new GameObject("new"), new GameObject("hot") };
		// Setup runs only once the channel row's fields are in place, so the row it fills already
		// has its badges.
		panel.Setup(null);
		return panel;
	}

	// The auth server's login reply: the stand-in as game server 1 ("local"), this account on it, no maintenance.
	JsonObject AuthReply(string publisherId = "pub-1")
	{
		JsonObject reply = Server.Rows("ServerList", _server.ServerListRow());
		// The first field, 4242, is the auth index later read back as _auth_idx and sent as
		// auth_idx; the publisher id is the one later requests are checked for.
		Server.AddRows(reply, "AccountInfo", new[] { "4242", publisherId, "1", "0" });
		Server.AddRows(reply, "CharacterInfo", new[] { publisherId, "1", "12", "tester" });
		// AddRows hands back the object it added to, so the last call's result is the whole reply.
		return Server.AddRows(reply, "ServerDownMessage", new[] { "down", "http://127.0.0.1/notice" });
	}

	[Fact]
	public void SdkLogin_ThePluginsLoginCallbackIsVerifiedByTheAuthServerAndOffersGameStart()
	{
		// The reply is queued before the login starts; InitSDK then creates the callback object
		// that the plug-in messages.
		Reply("PublisherLoginVerify", AuthReply());
		Singleton<SDKManager>._Instance.InitSDK();
		LoginPanel panel = Title();

		panel.SDKLogin();
		// The plug-in reports its login through UnitySendMessage to the callback object InitSDK made.
		GameObject.Find("GFGameObject").SendMessage("LoginCallback", "{\"G_GameId\":\"gf-77\",\"G_AcceptToken\":\"tok-1\"}");
		// Frames run until the game start button shows, which happens only after the verify reply
		// has been handled.
		Pump(() => panel._gameStart.activeSelf);

		// The plug-in's G_GameId and G_AcceptToken reach the auth server as userid and token.
		Assert.Equal("gf-77", (string)Sent("PublisherLoginVerify")["userid"]);
		Assert.Equal("tok-1", (string)Sent("PublisherLoginVerify")["token"]);
		// The account row: its auth index and push flag (1) on the channels.
		Assert.Equal("pub-1", Singleton<GameServerChannelManager>._Instance.GetPublisherID());
		Assert.Equal(4242, Singleton<GameServerChannelManager>._Instance.GetFirstServer()._auth_idx);
		Assert.True(Singleton<GameServerChannelManager>._Instance.GetFirstServer()._pushOnOff);
		Assert.Equal("1.local", panel._channelInfo._server_name.text);
		// Once game start is offered, the login button row is hidden.
		Assert.False(panel._loginStart.activeSelf);
	}

	[Fact]
	public void EmailJoin_CreatesTheAccountAndTheNextTitleLogsInWithTheSavedLogin()
	{
		// With no SDK, the panel's own email and password inputs are what BtnJoin sends.
		Singleton<SDKManager>._Instance.CreateSDK(eSDKTYPE.NONE);
		// Both replies are queued up front; only the second title uses the login one.
		Reply("PublisherAccountCreate", AuthReply());
		Reply("PublisherAccountLogin", AuthReply());
		LoginPanel panel = Title();
		panel._inputEMail.value = "me@mail.test";
		panel._inputPassword.value = "secret";

		panel.BtnJoin();
		Pump(() => panel._gameStart.activeSelf);
		Assert.Equal("me@mail.test", (string)Sent("PublisherAccountCreate")["user_id"]);

		// The next start of the title: the saved login goes to the auth server by itself.
		LoginPanel._EMail = null;
		// No email is typed this time: the assertions below show the stored email and password
		// going out as user_id and user_pw.
		LoginPanel next = Title();
		Pump(() => next._gameStart.activeSelf);
		Assert.Equal("me@mail.test", (string)Sent("PublisherAccountLogin")["user_id"]);
		Assert.Equal("secret", (string)Sent("PublisherAccountLogin")["user_pw"]);
	}

	// Answers the dialogue on top of a popup layer, as its Yes/No button does.
	static void Answer(UIPopup.ePopLayer layer, bool yes)
	{
		// Last() takes the final dialogue in hierarchy order on that layer, which these tests
		// treat as the one on top.
		UIPopupControl pop = UIPopup.Instance.GetPopLayerObject(layer).GetComponentsInChildren<UIPopupControl>().Last();
		if (yes) pop.BtnYes(); else pop.BtnNo();
	}

	[Fact]
	public void GuestLogin_JoinsAGuestAccountAndLogsInWithTheIdItGot()
	{
		// GuestJoin's reply adds an AccountGuestInfo row carrying the guest uuid, and the
		// GuestLogin queued next is expected to send that uuid back.
		Reply("GuestJoin", Server.AddRows(AuthReply("guest-pub"), "AccountGuestInfo", new[] { "77", "guest-pub", "guest-uuid-1" }));
		Reply("GuestLogin", AuthReply("guest-pub"));
		LoginPanel panel = Title();

		panel.BtnGuestLogin();
		// BtnGuestLogin first asks for a confirmation on Layer_2; answering yes lets the join go
		// out.
		Answer(UIPopup.ePopLayer.Layer_2, true);
		Pump(() => panel._gameStart.activeSelf);

		Assert.Equal("guest-uuid-1", (string)Sent("GuestLogin")["uuid"]);
		// The uuid is also kept as the saved guest id, and the session is marked as a guest.
		Assert.Equal("guest-uuid-1", Singleton<PublisherManager>._Instance.LoadGuestID());
		Assert.True(Singleton<PublisherManager>._Instance.IsGuestUser);
	}

	// A channel row as the server list's grid fills it (UIChannelObject.SetBaseGridData).
	static UIChannelObject ChannelRow(GameServerChannel channel)
	{
		UIChannelObject row = Screen<UIChannelObject>();
		row._BaseGrid = null;
		row._serverStatus = Enumerable.Range(0, 5).Select(i => new GameObject("status" + i)).ToArray();
		row._serverInfo = new[] { new GameObject("new"), new GameObject("hot") };
		// SetBaseGridData fills the row from the channel as the grid would; _BaseGrid is null
		// because no grid owns the row.
		row.SetBaseGridData(channel);
		return row;
	}

	[Fact]
	public void ServerChannelChoice_ClickingARowSelectsItsServerAndPointsTheGameAtIt()
	{
		JsonObject reply = AuthReply();
		Server.AddRows(reply, "ServerList", _server.ServerListRow(), new[] { "2", "0", "second", "http://127.0.0.1", "9", "127.0.0.1", "9", "http://127.0.0.1", "9", "http://127.0.0.1", "9", "0", "2", "0" });
		Singleton<GameServerChannelManager>._Instance.SetupChanneles(reply.ToJsonString());
		var channels = Singleton<GameServerChannelManager>._Instance._channeles;
		// The first channel starts as last played, so the click has a flag to move.
		channels[0]._isLastPlay = true;
		// The channel list popup exists before the click; the last assertion shows the click
		// closes it.
		UIPopServerChannel pop = new GameObject("ChannelList").AddComponent<UIPopServerChannel>();
		UIChannelObject first = ChannelRow(channels[0]), second = ChannelRow(channels[1]);

		// The click is delivered as the OnClick message the UI sends to the row's object.
		second.gameObject.SendMessage("OnClick");

		Assert.Same(channels[1], Singleton<GameServerChannelManager>._Instance._SelectChannel);
		// After the click, only the chosen channel carries the last-played flag.
		Assert.Equal(new[] { false, true }, channels.Select(c => c._isLastPlay));
		// The game server address is built from the channel's url and port.
		Assert.Equal("http://127.0.0.1:9", ServerControl._RealServer._Address);
		Assert.Equal("2.second", second._server_name.text);
		Assert.True(pop == null);
	}

	[Fact]
	public void GameStart_WithNoCharacterOnTheServer_CreatesTheNicknameAndTheCharacter()
	{
		// The channels come straight from the auth reply, skipping the login screens.
		Singleton<GameServerChannelManager>._Instance.SetupChanneles(AuthReply().ToJsonString());
		LoginPanel panel = Title();
		Singleton<GameServerChannelManager>._Instance._SelectChannel = Singleton<GameServerChannelManager>._Instance.GetFirstServer();
		// The UserInfoView row with an empty first field is this test's answer for an account with
		// no character on the server.
		Reply("GameUserInfo", Server.Rows("UserInfoView", new[] { "", "0" }));
		Reply("UserJoin", Server.Rows("MemberInfo", new[] { "1", "pub-1", "0", "4242", "0", "0", "0", "0", "Hero1", "0", "1", "0", "0", "0", "50", "0", "0", "0", "0", "0", "0", "0", "0", "0" }));
		Reply("CharacterCreate", new JsonObject());

		panel.BtnGameStart();
		Pump(() => UnityEngine.Object.FindObjectOfType<UIPopCreateNickName>() != null);
		UIPopCreateNickName nick = UnityEngine.Object.FindObjectOfType<UIPopCreateNickName>();
		nick._input.value = "Hero1";
		nick.OnClickCreatNickName();
		// CharacterCreate's empty reply changes nothing the test can watch, so the wait is on the
		// request log instead.
		Pump(() => _server.Log.Any(l => l.StartsWith("POST CharacterCreate")));

		Assert.Equal("pub-1", (string)Sent("GameUserInfo")["publisher_id"]);
		Assert.Equal("Hero1", (string)Sent("UserJoin")["nickname"]);
		// auth_idx goes out as a JSON number, so it is read back as long.
		Assert.Equal(4242, (long)Sent("UserJoin")["auth_idx"]);
		Assert.Equal("Hero1", (string)Sent("CharacterCreate")["nickname"]);
		Assert.Equal(1, (int)Sent("CharacterCreate")["server_idx"]);
		Assert.Equal(4242, QueryData._HeroInfo._MemberInfo.auth_idx);
	}

	// Logged in to game server 1 with the auth reply's account.
	void LoggedIn()
	{
		// The channels are set up and server 1 is selected before LogIn, so the login goes to that
		// channel.
		Singleton<GameServerChannelManager>._Instance.SetupChanneles(AuthReply().ToJsonString());
		Singleton<GameServerChannelManager>._Instance._SelectChannel = Singleton<GameServerChannelManager>._Instance.GetFirstServer();
		LogIn();
	}

	// The game-info popup, opened in the lobby after the boot's GameInit gave the server config (coupon switch).
	ui_pop_gameinfo GameInfo()
	{
		bool init = false;
		// The callback only sets a flag; Pump keeps frames running until the reply has been
		// handled.
		ServerControl._AuthServer.GameInit(result => init = true);
		Pump(() => init);
		return Screen<ui_pop_gameinfo>();
	}

	static JsonObject Ok()
	{
		// An empty Result object, for requests where the client only needs the call to succeed.
		return new JsonObject { ["Result"] = new JsonObject() };
	}

	[Fact]
	public void Withdrawal_LogsInSendsUserOutAndAfterTheConfirmationLogsOutAndRestarts()
	{
		LoggedIn();
		// The login flag is set by hand so the final logout has a session to clear, and the last
		// wait can watch it go false.
		GameData._IsLogined = true;
		Reply("UserLogin", Server.Rows("MemberInfo", Member()));
		Reply("UserOut", Ok());
		Reply("Logout", Ok());
		LoginPanel panel = Title();

		panel.BtnUserOut();
		// The wait covers both the UserOut request and the confirmation dialogue on Layer_0,
		// because the dialogue is only pressed once it exists.
		Pump(() => _server.Log.Any(l => l.StartsWith("POST UserOut")) && UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_0).GetComponentsInChildren<UIPopupControl>().Any());
		UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_0).GetComponentsInChildren<UIPopupControl>().Last().BtnConfirm();
		Pump(() => GameData._IsLogined == false);

		// Splitting the POST lines on spaces gives the request names in order: UserLogin and
		// UserOut come before the confirmation, and Logout comes after it.
		Assert.Equal(new[] { "UserLogin", "UserOut", "Logout" }, _server.Log.Where(l => l.StartsWith("POST ")).Select(l => l.Split(' ')[1]));
		Assert.Equal(4242, (long)Sent("UserLogin")["auth_idx"]);
	}

	[Fact]
	public void GuestMerge_JoinsTheGuestToTheEmailAccountAndSendsTheNewIdsToTheGameServer()
	{
		// Guest channels come from a reply with the guest account row, and the member info is the
		// guest's own, with auth index 77.
		Singleton<GameServerChannelManager>._Instance.SetupGuestChanneles(Server.AddRows(AuthReply("guest-pub"), "AccountGuestInfo", new[] { "77", "guest-pub", "guest-uuid-1" }).ToJsonString());
		QueryData._HeroInfo._MemberInfo = new PacketModel.MemberInfo { auth_idx = 77, nickname = "guest" };
		Reply("AuthInfo", Server.Rows("AccountCsdInfo", new[] { "0", "0", "" }));
		// The consolidation reply carries the new publisher ids, v-pub and v-guest, which
		// GameConsolidation must pass on to the game server.
		Reply("AuthConsolidation", Server.Rows("AuthConsolidationPublisherId", new[] { "me@mail.test", "v-pub", "v-guest" }));
		Reply("GameConsolidation", Ok());
		ui_pop_gameinfo info = GameInfo();
		info._inputEMail.value = "me@mail.test";
		info._inputPassword.value = "secret";

		info.BtnConnectYes();
		// The wait covers both the last request and the saved login, because the assertions read
		// both.
		Pump(() => _server.Log.Any(l => l.StartsWith("POST GameConsolidation")) && BLUtils.LoadUserDataAllPlayer(LoginPanel._loginInfoKey) != null);

		Assert.Equal("guest-uuid-1", (string)Sent("AuthConsolidation")["guest_key"]);
		Assert.Equal("me@mail.test", (string)Sent("AuthConsolidation")["user_id"]);
		Assert.Equal("v-pub", (string)Sent("GameConsolidation")["user_publisher_id"]);
		Assert.Equal("v-guest", (string)Sent("GameConsolidation")["guest_publisher_id"]);
		Assert.Contains("me@mail.test", BLUtils.LoadUserDataAllPlayer(LoginPanel._loginInfoKey));
	}

	[Fact]
	public void GameInfoCopy_PutsTheAccountNumberOnTheClipboard()
	{
		LoggedIn();
		ui_pop_gameinfo info = GameInfo();

		info.BtnCopyClipboard();

		// 4242 is the account row's auth index.
		Assert.Equal("4242", GUIUtility.systemCopyBuffer);
	}

	[Fact]
	public void Coupon_SendsTheCodeAndHoldsTheRewardItems()
	{
		LoggedIn();
		// The reply adds a CouponRewardItemList row with item 9010 and count 300 to the member
		// info.
		Reply("CouponUse", WithMember("CouponRewardItemList", new[] { "9010", "300" }));
		ui_pop_gameinfo info = GameInfo();
		info._inputCoupon.value = "SPRING-1";

		info.BtnCouponYes();
		// The wait is on the list becoming non-empty, because the reward items are stored only
		// after the reply arrives.
		Pump(() => QueryData._EventInfo._CouponRewardItemList != null && QueryData._EventInfo._CouponRewardItemList.Count > 0);

		Assert.Equal("SPRING-1", (string)Sent("CouponUse")["coupon_code"]);
		Assert.Equal("pub-1", (string)Sent("CouponUse")["publisher_id"]);
		Assert.Equal(300, QueryData._EventInfo._CouponRewardItemList.Single(i => i.item_index == 9010).item_count);
	}

	[Fact]
	public void TitleNotice_AsksForTheNoticesOnceAndLightsTheNoticeButton()
	{
		string[] notice = { "1", "1", "3", "title", "", "", "desc", "", "text", "0", "0", "2000000000", "0", "2000000000" };
		Reply("NoticeInfo", Server.Rows("NoticeList", notice));
		LoginPanel panel = Title();

		panel.CheckTitleNotice();
		Pump(() => panel._btnNotice.activeSelf);
		// The second call, made once the notice button is lit, gets five frames in which it could
		// send; the count of one below shows it sends nothing.
		panel.CheckTitleNotice();
		FrameLoop.Run(5);

		Assert.Equal(1, _server.Log.Count(l => l.StartsWith("POST NoticeInfo")));
		Assert.Equal(1, (int)Sent("NoticeInfo")["notice_type"]);
		// No channel is set up in this test, and the request carries server_idx 0.
		Assert.Equal(0, (int)Sent("NoticeInfo")["server_idx"]);
		Assert.True(QueryData._NoticeInfo.HaveNotice());
	}

	[Fact]
	public void PushSetting_TurningPushOffTellsTheAuthServerAndClearsTheFlag()
	{
		LoggedIn();
		// Push starts on, taken from the account row's push flag.
		Assert.True(Singleton<GameServerChannelManager>._Instance.IsPushAlaramOn());
		Reply("PushOnOff", Ok());
		ui_pop_gamesetting setting = Screen<ui_pop_gamesetting>();

		setting.OnTogglePushAlarm(false);
		// The flag clears only after the reply, so the wait is on the flag rather than on the
		// request.
		Pump(() => Singleton<GameServerChannelManager>._Instance.IsPushAlaramOn() == false);

		Assert.Equal(0, (int)Sent("PushOnOff")["push_onoff"]);
		Assert.Equal("pub-1", (string)Sent("PushOnOff")["publisher_id"]);
	}

	[Fact]
	public void MyInfo_OpeningThePlayerInfoAsksForTheRanksOfThisServer()
	{
		LoggedIn();
		// The assertions below take bp_rank, rp_rank and best_pvp_rank from the row's second,
		// third and fifth fields (7, 9 and 11).
		Reply("MyInfo", Server.Rows("RankingInfos", new[] { "5", "7", "9", "1", "11", "0", "0", "0" }));
		// Opening the popup is enough to send MyInfo.
		Screen<ui_pop_myinfo>();

		Pump(() => QueryData._HeroInfo._UserRankInfo != null);

		// Unlike UserJoin, this request sends auth_idx as a string.
		Assert.Equal("4242", (string)Sent("MyInfo")["auth_idx"]);
		Assert.Equal(1, (int)Sent("MyInfo")["server_idx"]);
		Assert.Equal(new[] { 7, 11, 9 }, new[] { QueryData._HeroInfo._UserRankInfo.bp_rank, QueryData._HeroInfo._UserRankInfo.best_pvp_rank, QueryData._HeroInfo._UserRankInfo.rp_rank });
	}

	[Fact]
	public void DelegateHeroChange_SendsTheHeroChosenAndTakesItAsTheLeadHero()
	{
		LoggedIn();
		string[] member = Member();
		// The tenth member field carries the new lead hero back in the reply, and the member info
		// is read from it.
		member[9] = "10001";
		Reply("DelegateHeroChange", Server.Rows("MemberInfo", member));

		// ui_pop_myinfo.OnClickChangeHero, with the hero chosen on the selector.
		Call(done => ServerControl._RealServer.DelegateHeroChange(10001, done));

		Assert.Equal(10001, (int)Sent("DelegateHeroChange")["delegate_hero_idx"]);
		Assert.Equal(10001, QueryData._HeroInfo._MemberInfo.delegate_hero_idx);
	}

	[Fact]
	public void LobbyNotice_KeepsTheNewMailCountAndTheLobbyBanners()
	{
		LoggedIn();
		// One reply holds a NewMailCount row (3) and a LobbyBannerInfo row whose second field, 6,
		// becomes the banner's event_idx.
		Reply("LobbyNotice", Server.AddRows(WithMember("NewMailCount", new[] { "3" }), "LobbyBannerInfo", new[] { "1", "6", "0", "", "1", "", "0" }));

		// UIMainLobby's check on entering the lobby.
		Call(done => ServerControl._RealServer.LobbyNotice(done));

		Assert.Equal(3, QueryData._MailInfo.GetNewMailCount());
		Assert.Equal(6, QueryData._HeroInfo._lobbyBannerInfo.Single().event_idx);
	}

	[Fact]
	public void TitleStartAnimation_WithTheTutorialCheatOff_SkipsTheTutorialOnTheServer()
	{
		LoggedIn();
		PlayerPrefsKey.SetPrefsKey(ePrefsKey.UseTutorial, false);

		// The title's start animation ends: the web info update before the move to the lobby.
		Title().OnAnimationEventGameStartAniFinsh("titleGameStartAniFinsh");
		// Nothing else is asserted: the test passes once a TutorialSkip request shows up in the
		// log.
		Pump(() => _server.Log.Any(l => l.StartsWith("POST TutorialSkip")));
		PlayerPrefsKey.SetPrefsKey(ePrefsKey.UseTutorial, true);
	}

	[Fact]
	public void GameStart_OnAServerUnderMaintenance_ShowsItsNoticeAndLetsOnlyAnAdminIn()
	{
		// GameUserInfo is queued once, because only the admin pass is expected to send it.
		Reply("GameUserInfo", Server.Rows("UserInfoView", new[] { "tester", "12" }));
		// The same setup runs twice, with the AccountInfo admin field set to 0 and then to 1.
		foreach (string admin in new[] { "0", "1" })
		{
			string[] server = _server.ServerListRow();
			// This test changes the field at index 11 of the server row to put server 1 under
			// maintenance.
			server[11] = "2";
			JsonObject reply = Server.Rows("ServerList", server);
			Server.AddRows(reply, "AccountInfo", new[] { "4242", "pub-1", "1", admin });
			Server.AddRows(reply, "ServerDownMessage", new[] { "down until noon", "http://127.0.0.1/notice" });
			Singleton<GameServerChannelManager>._Instance.SetupChanneles(reply.ToJsonString());
			Singleton<GameServerChannelManager>._Instance._SelectChannel = Singleton<GameServerChannelManager>._Instance.GetFirstServer();
			Title().BtnGameStart();
			FrameLoop.Run(5);
		}
		Pump(() => _server.Log.Any(l => l.StartsWith("POST GameUserInfo")));

		// The player saw the notice and sent nothing; the admin went on to the account check.
		UIPopupControl notice = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1).GetComponentsInChildren<UIPopupControl>().Last();
		Assert.Equal("down until noon", notice._Label_Context.text);
		// Exactly one POST in the whole log: the admin's GameUserInfo. The player pass sent
		// nothing.
		Assert.Equal(1, _server.Log.Count(l => l.StartsWith("POST ")));
	}

	[Fact]
	public void LoginAnsweredWithTheLeaveCancelError_OffersTheCancelAndSendsUserOutCancel()
	{
		// The NetWorkError row of a server error whose action is the withdrawal cancel ("usercancle").
		string file = TableTests.WriteTable("Network_Error", new Model.Network_ErrorList { DataList = new List<Model.Network_Error> { new Model.Network_Error { StringKey = -10300, CloseAction = "usercancle", PopStyleIndex = 1, Kor = "leaving", Eng = "leaving" } } });
		GameData._Instance.ClearAllTable();
		GameData._Instance.LoadTable("NetWorkError");
		// The table is loaded before its file is deleted, so the loaded copy alone holds the error
		// row.
		File.Delete(file);
		Singleton<SDKManager>._Instance.CreateSDK(eSDKTYPE.NONE);
		// The error code -10300 matches the StringKey of the row loaded above.
		Reply("PublisherAccountLogin", Server.Error("-10300"));
		Reply("UserOutCancel", Ok());
		LoginPanel panel = Title();
		panel._inputEMail.value = "me@mail.test";
		panel._inputPassword.value = "secret";

		GameObject layer = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
		// A snapshot of the dialogues already on Layer_1, so the wait below only counts new ones.
		var shown = layer.GetComponentsInChildren<UIPopupControl>().ToList();

		panel.BtnLogin();
		Pump(() => layer.GetComponentsInChildren<UIPopupControl>().Except(shown).Any());
		// The snapshot is taken again before answering, so the next wait only sees the notice the
		// cancel brings.
		shown = layer.GetComponentsInChildren<UIPopupControl>().ToList();
		Answer(UIPopup.ePopLayer.Layer_1, true);
		// The cancel's answer brings the "log in again" notice.
		Pump(() => layer.GetComponentsInChildren<UIPopupControl>().Except(shown).Any());
		// The tables are cleared so later tests do not see this error row.
		GameData._Instance.ClearAllTable();

		Assert.Equal("me@mail.test", (string)Sent("UserOutCancel")["user_id"]);
		Assert.Equal("secret", (string)Sent("UserOutCancel")["password"]);
	}

	[Fact]
	public void SavedLoginAnsweredWithMinus10094OnTheTitle_ForgetsTheLoginAndOffersALoginAgain()
	{
		Singleton<SDKManager>._Instance.CreateSDK(eSDKTYPE.NONE);
		// A saved login makes the title log in on its own, with no button pressed.
		BLUtils.SaveLoginData(LoginPanel._loginInfoKey, "me@mail.test", "secret");
		eBLSceneName scene = SingletonMono<SceneLoader>.Instance.GetTargetScene();
		// The target scene is set to Title for this test and put back after the wait.
		SingletonMono<SceneLoader>.Instance.SetTargetScene(eBLSceneName.Title);
		LoginPanel._LoginErrorCheck = false;
		Reply("PublisherAccountLogin", Server.Error("-10094"));
		// The title scene holds one login panel (the reset finds it by type): earlier tests' panels go.
		foreach (LoginPanel old in UnityEngine.Object.FindObjectsOfType<LoginPanel>())
			UnityEngine.Object.DestroyImmediate(old.gameObject);

		LoginPanel panel = Title();
		Pump(() => panel._loginStart.activeSelf);
		SingletonMono<SceneLoader>.Instance.SetTargetScene(scene);

		Assert.True(string.IsNullOrEmpty(BLUtils.LoadUserDataAllPlayer(LoginPanel._loginInfoKey)));
		// The forgotten login is not tried again: only one PublisherAccountLogin request went out.
		Assert.Equal(1, _server.Log.Count(l => l.StartsWith("POST PublisherAccountLogin")));
		Assert.False(panel._gameStart.activeSelf);
	}
}
