/*
 * Runs a chat window that keeps a list of spawned ChatObject rows for each tab, talks to a
 * socket.io chat server through ServerControl._ChatWSocketServer, and carries battle chat through
 * PVP.NetWorker. SetUpChattingUI builds the tab lists, registers every socket callback, opens the
 * socket and picks the starting mode and window style. Server events are turned into ChatData.
 * AddChatMessage then clones the row prefab into that tab's grid, trims old rows, restacks the
 * grid, updates the mini notice line and raises alarms on tabs the player is not looking at. Typed
 * text goes through OnChatChange or OnChatSumit and CheckText into _chatValue, and BtnSend routes
 * it to the PVP or socket sender, with a cooldown only on the Normal tab. Whisper targets are kept
 * in a popup list and saved locally as comma-joined "authId:nick" pairs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Linq;

using BestHTTP.SocketIO;

using Network;
using static WebSocketChat;

/// <summary>
/// All chat state lives on this one component; the Unity messages OnDestroy and OnApplicationPause
/// below close or rebuild the socket connection.
/// </summary>
public class ChatNormal : UIButtonController
{
	/// <summary>
	/// Set to true by SetUpChattingUI.
	/// </summary>
	public bool _UseChat { set; get; }

	/// <summary>
	/// Cooldown in seconds between Normal-tab sends; SetSendTime overwrites it from the balance
	/// table, so 60 only holds until setup runs.
	/// </summary>
	int			_limitTimeSecond	= 60;
	/// <summary>
	/// Byte limit given to SafeSubstringInByte, both for the visible label and for the text that is
	/// sent.
	/// </summary>
	int			_maxInputLength		= 60;
	
	/// <summary>
	/// Time of the last Normal-tab send; CanChatSend measures elapsed seconds from here.
	/// </summary>
	DateTime	_sendTime;
	/// <summary>
	/// Input field of the active tab; OnChatChange, ClearCurrentInput and the quick-message popup
	/// write to it, so SetCurrentInput or SetActiveTab must have run first.
	/// </summary>
	UIInput 	_currentInput;

	eChatTabType	_activeTab = eChatTabType.Normal;
	eChatTabType	_lastMessageTab = eChatTabType.Normal;
	/// <summary>
	/// Chosen by ActiveChatting; CheckChattingLastMsgTab and AddChatMessage branch on it.
	/// </summary>
	eChatActiveMode _chatActiveMode;

	/// <summary>
	/// Type sent with the next outgoing message; set from the tab by SetMessageType or from the PVP
	/// team popup.
	/// </summary>
	eChatMessageType	_currentMessageType;

	eChatWindowStyle	_windowStyle;
	public eChatWindowStyle GetChatWindowStyle()
	{
		return _windowStyle;
	}

	/// <summary>
	/// While true, RePositionChatMessage stops moving the scroll target to the newest row;
	/// OnChatSumit resets it to false.
	/// </summary>
	bool	_pauseAutoScrolling;

	/// <summary>
	/// CheckChatMessageCount trims only while a tab holds more than this before each add, so a tab
	/// settles at 51 rows: at 50 nothing is trimmed and the add makes 51; the next add trims one to
	/// 50, then adds back to 51.
	/// </summary>
	int				_maxChatStorage = 50;

	/// <summary>
	/// Own account id as a string; sent with every chat and compared against the sender in
	/// OnGuildIn.
	/// </summary>
	string			_userAuthIdx;
	/// <summary>
	/// Stays "0" until CheckGuildInfo finds a guild number.
	/// </summary>
	string			_guildIdx;

				/// <summary>
				/// At most one invite popup is kept; CreatePVPInvitePop destroys the previous one
				/// before making a new one.
				/// </summary>
				GameObject		_invitePop;

	FriendSystem				_friendSystem;

	/// <summary>
	/// Rows per tab in arrival order, oldest at index 0. Keys exist only after SetChatData, so
	/// indexing a tab before then throws KeyNotFoundException.
	/// </summary>
	Dictionary<eChatTabType, List<ChatObject>> _tabChatDataDic = new Dictionary<eChatTabType, List<ChatObject>>();
	/// <summary>
	/// Maps a tab's message type to the message types it shows; the max key lists the types for the
	/// small window.
	/// </summary>
	Dictionary<eChatMessageType, List<eChatMessageType>> _tabReadDataTypeDic = new Dictionary<eChatMessageType, List<eChatMessageType>>();
	/// <summary>
	/// Channel number to user count, filled from OnChannelList (list index plus one) and from
	/// OnChannelIn.
	/// </summary>
	Dictionary<int, int>	_channelUserCount = new Dictionary<int, int>();

	/// <summary>
	/// In PVP mode, when true, CheckChattingLastMsgTab also sends the Wisper, Guild and empty tab
	/// choices over to the PVP tab.
	/// </summary>
	public bool isOnlyUsePVPChat = false;
	public UIButton	_BtnOpenAllStyle;

	public GameObject	_userInfoParent;
	/// <summary>
	/// Receives the color-wrapped notice lines built by SetChatNotice.
	/// </summary>
	public UITextList	_chatNotices;
	public ChatModel	_model;
	/// <summary>
	/// Shown only in Only_Normal mode and hidden in Only_PVP by ActiveChatting.
	/// </summary>
	public GameObject	_channelInfo;
	public UILabel		_channelLabel;
	/// <summary>
	/// Numeric channel entry; its submit is handled by OnChannelChangeSumit.
	/// </summary>
	public UIInput		_channelInput;



	#region Encoder

	void SetMessageType(eChatMessageType chatMessageType)
	{
		_currentMessageType = chatMessageType;
	}

	void SetMessageType(eChatTabType tabType)
	{
		_currentMessageType = GetChatMessageType(tabType);
	}

	/// <summary>
	/// The four web tabs map to their matching type. The PVP tab and any other tab fall back to the
	/// current type, so switching to PVP keeps the team or all type chosen earlier.
	/// </summary>
	eChatMessageType GetChatMessageType(eChatTabType tabType)
	{
		switch (tabType) {
		case eChatTabType.System:		return eChatMessageType.System;
		case eChatTabType.Normal:		return eChatMessageType.Normal;
		case eChatTabType.Guild:		return eChatMessageType.Guild;
		case eChatTabType.Wisper:		return eChatMessageType.Wisper;
		}
		return _currentMessageType;
	}

	/// <summary>
	/// Stacks the tab's active rows downward by one cell height each and skips hidden rows, so with
	/// height 40 and rows A, B (hidden), C, A sits at y 0 and C at y -40. It then aims the spring
	/// target at the newest row so the view scrolls to it at the given strength.
	/// </summary>
	void RePositionChatMessage(float scrollStrength, eChatTabType tabType)
	{
		// Find returns null for a tab type missing from the model list, and the next line would
		// then throw.
		var model = _model._tabModel.Find(o => o._tabType == tabType);

		int count = 0;
		float height = model._grid.cellHeight;
		for (int i = 0; i < _tabChatDataDic[tabType].Count; i++) {
			Transform t = _tabChatDataDic[tabType][i].transform;
			if (t.gameObject.activeSelf) {
				t.localPosition = new Vector3(t.localPosition.x, (-height) * count, t.localPosition.z);
				count++;
			}
		}

		if (_tabChatDataDic[tabType].Count > 0) {
			if (!_pauseAutoScrolling) {
				// ChatException returns true for a null or empty list or a missing target object,
				// and then the spring target is left alone.
				if (!ChatException(_tabChatDataDic[tabType])) {
					model._targeTo.springStrength = scrollStrength;
					model._targeTo.targetObject = _tabChatDataDic[tabType][_tabChatDataDic[tabType].Count - 1].gameObject;
				}
			}
			// With a single row there is nothing to scroll through, so the scroll view and its
			// panel clip offset jump straight to the target; the clip offset uses the negated y.
			if (_tabChatDataDic[tabType].Count == 1) {
				model._scrollView.transform.localPosition = model._targeTo.targetPosition;
				model._scrollView.GetComponent<UIPanel>().clipOffset		  = new Vector2(0, model._targeTo.targetPosition.y * -1);
			}
		}
	}

	/// <summary>
	/// Returns true when any of its three checks fails, and the caller then skips retargeting.
	/// </summary>
	bool ChatException(List<ChatObject> data)
	{
		if (null == data) return true;
		if (0 == data.Count) return true;
		if (null == _model._targetTo) return true;
		return false;
	}
	#endregion

	/// <summary>
	/// Toggle callback that gets the toggle state; it acts only when checked, so it ignores the off
	/// event sent when another tab is picked.
	/// </summary>
	public void TabSystemChat(bool inChecked)
	{
		if (inChecked)
			SetActiveTab(eChatTabType.System);
	}

	public void TabNormalChat(bool inChecked)
	{
		if (inChecked)
			SetActiveTab(eChatTabType.Normal);
	}

	public void TabGuildChat(bool inChecked)
	{
		if (inChecked)
			SetActiveTab(eChatTabType.Guild);
	}

	public void TabWhisperChat(bool inChecked)
	{
		if (inChecked)
			SetActiveTab(eChatTabType.Wisper);
	}

	/// <summary>
	/// Restores the team or all type from the popup or battle mode first, because SetActiveTab
	/// leaves the message type unchanged for the PVP tab.
	/// </summary>
	public void TabPVPChat(bool inChecked)
	{
		if (inChecked) {
			SetDefaultChatType();
			SetActiveTab(eChatTabType.PVP);
		}
	}

	void SetCheatEditorInput(bool isOn) {}

	/// <summary>
	/// Cleaned text waiting to be sent. Every input clear also empties it, so BtnSend never sends
	/// text the field no longer shows.
	/// </summary>
	string _chatValue = string.Empty;

	/// <summary>
	/// Resets both the field and _chatValue, so switching inputs drops anything typed.
	/// </summary>
	public void SetCurrentInput(UIInput input)
	{
		_currentInput		= input;
		_currentInput.value = string.Empty;
		_chatValue = string.Empty;
	}

	UIInput GetInput(eChatTabType tabType)
	{
		return _model._tabModel.Find(o => o._tabType == tabType)._input;
	}

	/// <summary>
	/// Same as the UIInput overload but looks the field up by tab; a tab missing from the model
	/// list throws.
	/// </summary>
	public void SetCurrentInput(eChatTabType tabType)
	{
		_currentInput		= _model._tabModel.Find(o => o._tabType == tabType)._input;
		_currentInput.value = string.Empty;
		_chatValue = string.Empty;
	}

	/// <summary>
	/// eChatTabType.non clears every tab's field; any other value clears only that tab.
	/// </summary>
	void ClearInput(eChatTabType tabType)
	{
		if (tabType == eChatTabType.non)
			_model._tabModel.ForEach(o => { o._input.value = string.Empty; });
		else
			_model._tabModel.Find(o => o._tabType == tabType)._input.value = string.Empty;
		_chatValue = string.Empty;
	}

	void ClearCurrentInput()
	{
		_currentInput.value = string.Empty;
		_chatValue = string.Empty;
	}

	/// <summary>
	/// Reads the cooldown from the balance table and backdates _sendTime by that many seconds, so
	/// the first send passes at once: with a limit of 30 at time T, _sendTime becomes T-30 and the
	/// elapsed time is already 30.
	/// </summary>
	void SetSendTime()
	{
		_limitTimeSecond = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.chat_send_delay_max);
		_sendTime		 = DateTime.Now;
		_sendTime		 = _sendTime.Add(new TimeSpan(0, 0, -_limitTimeSecond));
	}

	/// <summary>
	/// Only the Normal tab is throttled; every other tab may always send.
	/// </summary>
	bool CanChatSend()
	{
		if (_activeTab != eChatTabType.Normal) return true;
		return ((DateTime.Now - _sendTime).TotalSeconds >= _limitTimeSecond);
	}

	void SetSendButtonStatus()
	{
		bool isActive = CanChatSend();
		_model._btnChatSend.Setup(isActive);
	}

	/// <summary>
	/// The checker gets the limit times 10,000,000, the count of 100-nanosecond ticks in a second,
	/// so 60 seconds becomes 600,000,000. The int product stays in range only for limits up to 214
	/// seconds. UpdateSendButton is called once right away so the countdown label shows before the
	/// first tick.
	/// </summary>
	void StartChatSendWait()
	{
		if (_activeTab == eChatTabType.Normal) {
			_model._btnChatSend.Setup(false);
			_sendTime = DateTime.Now;
			_model._sendTimeChecker.SetTimeChecker(_limitTimeSecond * 10000000, SetSendButtonStatus, UpdateSendButton);
			UpdateSendButton();
		}
	}

	void UpdateSendButton()
	{
		_model._labelSendTime.text = _model._sendTimeChecker.SecondStr;
	}

	/// <summary>
	/// Empty text is ignored without a message. A blocked cooldown shows a dialog. The cooldown
	/// starts before the sender runs, on both the PVP and the socket path.
	/// </summary>
	public void BtnSend()
	{
		if (CanChatSend()) {
			if (!string.IsNullOrEmpty(_chatValue)) {
				StartChatSendWait();
				if (_activeTab == eChatTabType.PVP)
					PVPChatSend();
				else
					WebSocketChatSend();
			}
		} else
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Chat_Send_Delay_Info"));
	}

	/// <summary>
	/// Removes itself from the back-key stack first so one back press is not handled twice. In
	/// lobby scenes where a friend or guild popup is on top, it hides only the full panel;
	/// otherwise it drops to the mini style.
	/// </summary>
	public void BtnCloseAllStyle()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnCloseAllStyle);

		bool isOverTopUI = false;

		var sceneName = SingletonMono<SceneLoader>.Instance.GetTargetScene();
		if (eBLSceneName.main_lobby == sceneName
		||	eBLSceneName.guild_lobby == sceneName) {
			var topPop = UIPopUpStack.GetCurrent();
			if (null != topPop && null != topPop._targerGameobject) {
				if (null != topPop._targerGameobject.GetComponent<UIPopFriend>()) {
					isOverTopUI = true;
				}
				else if (null != topPop._targerGameobject.GetComponent<GuildMgt>()) {
					isOverTopUI = true;
				}
			}
		}
		if (isOverTopUI) {
			BLUtils.SetGameObjectActive(_model._offsetFull, false);
		}
		else {
			SetWindowStyle(eChatWindowStyle.Mini);
		}
	}

	public void SetOffsetActive(bool isActive)
	{
		_model._offset.SetActive(isActive);
	}

	public void SetOffsetMini(bool isActive)
	{
		BLUtils.SetGameObjectActive(_model._offsetMini, isActive);
	}

	public bool CheckActiveChattingMode(eChatActiveMode mode)
	{
		return(_chatActiveMode == mode);
	}

	/// <summary>
	/// Only_Normal opens the Normal tab and shows the channel box. Only_PVP registers the PVP
	/// callbacks, locks the web tabs, opens PVP and asks to move to channel 0. Other modes leave
	/// moveTab at max.
	/// </summary>
	public void ActiveChatting(eChatActiveMode activeMode)
	{
		eChatTabType moveTab = eChatTabType.max;
		_chatActiveMode	= activeMode;
		switch (activeMode) {
		case eChatActiveMode.Only_Normal:
			{
				LockWebChatting(false);
				moveTab = eChatTabType.Normal;
				BLUtils.SetGameObjectActive(_channelInfo, true);
			}
			break;
		case eChatActiveMode.Only_PVP:
			{
				ActivePVPChatting();
				LockWebChatting(true);
				moveTab = eChatTabType.PVP;
				MovePvpChannel();
				BLUtils.SetGameObjectActive(_channelInfo, false);
			}
			break;
		}
		// PVP rows are wiped on every mode change, before the new tab is activated.
		ClearPVPChatWindow();
		SetActiveTab(moveTab);
	}

	string GetTypeColorHex(eChatMessageType type)
	{
		Color color = _model._chatColor.Find(o=>o._messageType == type)._color;
			
		return BLUtils.ColorToHex(color);
	}

	#region MessageParsing

	/// <summary>
	/// Splitting on "&lt;&gt;".ToArray() splits on each of '&lt;' and '&gt;' separately, so
	/// "a&lt;&gt;b&lt;&gt;c" gives "a", "", "b", "", "c", and real fields sit at even indexes. A GM
	/// notice takes the third field (index 4); other types return an empty string.
	/// </summary>
	string GetParsText(eChatMessageType chatType, string nickName, string text, bool isGetPars = false)
	{
		string	parsStr = string.Empty;
		if (string.IsNullOrEmpty(text)) return parsStr;
		
		string spaceResult = "<>";	//문자열 합치기를 하기위한 디폴드값
		string[] spltText = text.Split(spaceResult.ToArray());

		if ( text.Length < 1 ) return parsStr;

		if (chatType == eChatMessageType.GMTool_Notice)
			parsStr = spltText[4];
		else if (chatType == eChatMessageType.Hero_Notice)
			parsStr = GetHeroChoiceText(nickName, spltText, isGetPars);

		return parsStr;
	}

	// ChatData 형태로 보낼땐 위로 이 함수는 서버에서 직접넘어오는 데이터만 사용
	void GetParsText(ref ChatData data, bool isGetPars = false)
	{
		if (data._msg.Length < 1) return;

		string		spaceResult = "<>";	//문자열 합치기를 하기위한 디폴드값
		string[]	spltText = data._msg.Split(spaceResult.ToArray());

		data._repeatCount = 1;
		data._order = Convert.ToInt32(spltText[2]);
		if (data._msgType == eChatMessageType.GMTool_Notice) {
			data._msg = spltText[4];
			data._dateTime = Convert.ToInt64(spltText[6]);
		}
		else if (data._msgType == eChatMessageType.Hero_Notice)
			data._msg = GetHeroChoiceText(data._nickName, spltText, isGetPars);
	}

	/// <summary>
	/// GetCommandValue returns -1 for a missing command, which counts as not equal even if value is
	/// -1.
	/// </summary>
	bool IsCommandEqual(string szText, string szCmd, int value)
	{
		int commandValue = BLUtils.GetCommandValue(szText, szCmd);
		if (-1 == commandValue || commandValue != value) return false;
		return true;
	}

	/// <summary>
	/// Reads the event kind from field one (index 0), the hero id from field three (index 4) and a
	/// level or value from field four (index 6), and passes an optional fifth field (index 8) to
	/// ParsNameType. Tier levels 0 to 3 become N, R, SR and SSR, and any other level becomes N. An
	/// unknown event kind returns an empty string.
	/// </summary>
	public static string GetHeroChoiceText(string nickName, string[] spltText, bool isGetPars = false)
	{
		var parsText = string.Empty;
		eChatStartType detailType = (eChatStartType)Convert.ToInt32(spltText[0]);
		int idx = Convert.ToInt32(spltText[4]);
		int lvl = Convert.ToInt32(spltText[6]);

		string heroNickName = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, idx);
		string nonParsNickName = string.Empty;

		if (spltText.Length >= 9) {
			nonParsNickName = ParsNameType(nickName, spltText[8], isGetPars);
		} else {
			nonParsNickName = ParsNameType(nickName, string.Empty, isGetPars);
		}

		string strGrede = string.Empty;

		switch (detailType) {
		case eChatStartType.Get_Star_Grade:
			parsText = DataString.GetUIString("Hero_Get_Info", new[] { "<>Value1<>", nonParsNickName, "<>Value2<>", heroNickName, "<>Value3<>", lvl.ToString() });
			break;
		case eChatStartType.Get_Tier_Grade:
			{
				switch (lvl) {
				case 0: strGrede = "N"; break;
				case 1: strGrede = "R"; break;
				case 2: strGrede = "SR"; break;
				case 3: strGrede = "SSR"; break;
				default: strGrede = "N"; break;
				}
				parsText = DataString.GetUIString("Hero_Get_Info_FromTier", new[] { "<>Value1<>", nonParsNickName, "<>Value2<>", strGrede, "<>Value3<>", heroNickName });
				break;
			}
		case eChatStartType.Ev_Star_Grade:
			parsText = DataString.GetUIString("Hero_Evolutionup_Info", new[] { "<>Value1<>", nonParsNickName, "<>Value2<>", heroNickName, "<>Value3<>", lvl.ToString() });
			break;
		case eChatStartType.Ev_Hero_Grade:
			parsText = DataString.GetUIString("Hero_BuildUP_Info", new[] { "<>Value1<>", nonParsNickName, "<>Value2<>", heroNickName, "<>Value3<>", DataString._BaseString.GetString(eStringTableName.String_HeroGrade_Name, lvl) });
			break;
		case eChatStartType.VIP_Level:
			parsText = DataString.GetUIString("VIP_Level_Info", new[] { "<>Value1<>", nonParsNickName, "<>Value2<>", spltText[6] });
			break;
		}
		return parsText;
	}

	/// <summary>
	/// strvip is not read. The result is the nickname plus a trailing space, or an empty string
	/// when isGetPars is true, which leaves the name out of the template.
	/// </summary>
	static string ParsNameType(string nickName, string strvip, bool isGetPars)
	{
		nickName = (!isGetPars ? string.Format("{0} ", nickName) : string.Empty);
		return nickName;
	}

	#endregion
	
	#region Encoder Function
	public void OnChatSumit(string text)
	{
		_pauseAutoScrolling = false;
		CheckText(text);
	}

	/// <summary>
	/// The Replace calls remove the two-character sequences backslash-n and backslash-r, not real
	/// line breaks, and also double quotes. The label is then clipped to the byte limit. _chatValue
	/// comes from the text argument through CheckText, not from the stripped field.
	/// </summary>
	public void OnChatChange(string text)
	{
		_currentInput.value = _currentInput.value.Replace("\\n", string.Empty).Replace("\\r", string.Empty).Replace("\"", string.Empty);
		_currentInput.label.text = BLUtils.SafeSubstringInByte(_currentInput.value, _maxInputLength);
		CheckText(text);
	}

	/// <summary>
	/// The order matters: JSON escaping runs first, so the byte clip counts escaped bytes, and the
	/// bad-word filter runs last on the clipped text.
	/// </summary>
	void CheckText(string text)
	{
		_chatValue = BLUtils.CleanForJSON(text);
		_chatValue = BLUtils.SafeSubstringInByte(_chatValue, _maxInputLength);
		_chatValue = ChattingBadWord.CheckBadWord(_chatValue);
	}
	#endregion

	#region Button Function

	/// <summary>
	/// Empty or non-positive input shows a dialog and puts the current channel back on the label.
	/// Convert.ToInt32 throws on non-digit text. Values of 100 and up are clamped, so "250" asks
	/// for channel 100, and ChannelSelect ignores a request for the channel already in use.
	/// </summary>
	public void OnChannelChangeSumit(string text)
	{
		_channelInput.isSelected = false;
		if (null == text || text.Length <= 0) {
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Chat_Channel_Change"));
			BLUtils.SetLabelText(_channelLabel, DataString.GetUIString("Chat_Channel_Value", new string[]{"<>value<>", QueryData._ChatInfo.Channel.ToString()}));
			return;
		}

		int input = Convert.ToInt32(text);
		if (input <= 0) {
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Chat_Channel_Change"));
			BLUtils.SetLabelText(_channelLabel, DataString.GetUIString("Chat_Channel_Value", new string[]{"<>value<>", QueryData._ChatInfo.Channel.ToString()}));
			return;
		}

		if (input >= 100) {
			input = 100;
		}
		else if (input <= 0) {
			input = 1;
		}
		ChannelSelect(input);
	}

	/// <summary>
	/// In the guild lobby it first refreshes guild info from the server and opens only when a guild
	/// number is present; otherwise it shows the not-in-guild error. Elsewhere it opens at once and
	/// applies the PVP tab locks in battle scenes. The back key is registered only after the window
	/// opens.
	/// </summary>
	public void BtnOpenAllStyle()
	{
		//PVE 채팅이 자동 숨김이나 다른 이유로 숨겨저 있을 경우는 채팅창을 열지 않는다 
		if (IsPVEChattingShow()) return;
		//팝업떠있으면 안열리게
		if( UIManager._Instance.IsShowTopPopUp() ) return;
		
		if (eBLSceneName.guild_lobby == SingletonMono<SceneLoader>.Instance.GetTargetScene() ) {
			Network.ServerControl._RealServer.GuildInfo((result => {
				bool isHaveGuild = QueryData._Guild._guildInfo != null && !string.IsNullOrEmpty(QueryData._Guild._guildInfo.guild_no);
				if (isHaveGuild) {
					SetWindowStyle(eChatWindowStyle.Full);
					CheckChattingLastMsgTab();
					SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnCloseAllStyle);
				} else {
					Singleton<NetWorkErrorManager>._Instance.CreateDialogueErrorMsg("-10498"); //길드에 소속되지 않은 상태
				}
				return;
			}));
		} else {
			SetWindowStyle(eChatWindowStyle.Full);
			CheckChattingLastMsgTab();

			SetChattingTabStyle(SingletonMono<SceneLoader>.Instance.GetTargetScene());

			SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnCloseAllStyle);
		}
	}

	public void SetChattingTabStyle(eBLSceneName sceneName)
	{
		switch( sceneName)
		{
		case eBLSceneName.DeathMatchScene:
		case eBLSceneName.MobaScene:
		case eBLSceneName.TagMatchScene:
		case eBLSceneName.DominationScene:
		case eBLSceneName.PVPArenaPlay:
		{
			SetPVPChattingStype();
		}break;
		}
	}

	/// <summary>
	/// Normal, Wisper and Guild get the lock mark and a disabled lock component; System and PVP
	/// stay usable.
	/// </summary>
	public void SetPVPChattingStype()
	{
		bool isLock = false;
		_model._tabModel.ForEach(o => {
			switch (o._tabType) {
			case eChatTabType.Normal:
			case eChatTabType.Wisper:
			case eChatTabType.Guild:
				isLock = true;
				break;
			case eChatTabType.System:
				isLock = false;
				break;
			case eChatTabType.PVP:
				isLock = false;
				break;
			}
			
			BLUtils.SetGameObjectActive(o._tabLockMark, isLock);
			o._tabLock.enabled = !isLock;
		});
	}

	/// <summary>
	/// ClearChatWindow removes every dictionary key before SetChatData adds them back;
	/// Dictionary.Add would throw on a key left in place. SetPVPInfo needs the PVP key, so it must
	/// follow SetChatData. CheckGuildInfo runs before ActiveChatting so the guild tab lock matches
	/// membership.
	/// </summary>
	public void SetUpChattingUI()
	{
		ClearChatWindow();
		_UseChat				= true;
		_guildIdx				= "0";
		_friendSystem			= FriendControll._Instance._FriendSystem;
		_userAuthIdx			= QueryData._HeroInfo.GetAuthIdxToString();
		_activeTab				= eChatTabType.Normal;
		_lastMessageTab = eChatTabType.Normal;
		_currentMessageType		= eChatMessageType.Normal;

		SetChatData();
		SetLabel();
		SetPVPInfo();
		SetSendTime();
		SetUpWebSocketChat();
		SetWhisper();
		CheckGuildInfo();
		ActiveChatting(eChatActiveMode.Only_Normal);
		SetWindowStyle(eChatWindowStyle.Mini);
		if (null != _model._mainChatNotice) {
			BLUtils.SetGameObjectActive(_model._mainChatNotice.gameObject, false);
		}
		_model._tabModel.ForEach(o => { o._tabToogle.startsActive = false; });
		
		// Shows the stored channel number in the entry box; the new label is written by
		// ChangeChannel.
		_channelInput.Set(QueryData._ChatInfo.Channel.ToString(), true);
		_channelInput.defaultText = DataString.GetUIString("Chat_Channel_Change");
		ChangeChannel();
	}

	/// <summary>
	/// Only refreshes the channel label; it does not contact the server.
	/// </summary>
	private void ChangeChannel() {
		BLUtils.SetLabelText(_channelLabel, DataString.GetUIString("Chat_Channel_Value", new string[]{"<>value<>", QueryData._ChatInfo.Channel.ToString()}));
	}

	void SetLabel()
	{
		_model._labelPVPTotal.text			= DataString.GetUIString("title_server_total_button");
		_model._labelPVPQuick.text			= DataString.GetUIString("Chat_Warrior_Hall_Macro_Title");
	}

	void SetChatData()
	{
		_tabChatDataDic.Add(eChatTabType.System, new List<ChatObject>());
		_tabChatDataDic.Add(eChatTabType.Normal, new List<ChatObject>());
		_tabChatDataDic.Add(eChatTabType.Guild, new List<ChatObject>());
		_tabChatDataDic.Add(eChatTabType.Wisper, new List<ChatObject>());
		_tabChatDataDic.Add(eChatTabType.PVP, new List<ChatObject>());

		//메세지 타입 분류
		_tabReadDataTypeDic.Clear();
		_tabReadDataTypeDic.Add(eChatMessageType.System,		new List<eChatMessageType> { eChatMessageType.GMTool_Notice, eChatMessageType.Hero_Notice});
		_tabReadDataTypeDic.Add(eChatMessageType.Normal,		new List<eChatMessageType> { eChatMessageType.Normal });
		_tabReadDataTypeDic.Add(eChatMessageType.Wisper,		new List<eChatMessageType> { eChatMessageType.Wisper });
		_tabReadDataTypeDic.Add(eChatMessageType.Guild,			new List<eChatMessageType> { eChatMessageType.Guild});
		_tabReadDataTypeDic.Add(eChatMessageType.max,			new List<eChatMessageType>
		{
			eChatMessageType.Normal,
			eChatMessageType.Wisper,
			eChatMessageType.Guild,
			eChatMessageType.GMTool_Notice,
			eChatMessageType.Hero_Notice
		});  // 소형 채팅창보여줄 TYPE 
		_tabReadDataTypeDic.Add(eChatMessageType.PVP_Invitation,		new List<eChatMessageType> { eChatMessageType.PVP_Invitation});
		_tabReadDataTypeDic.Add(eChatMessageType.PVP_Team_Chat,			new List<eChatMessageType> { eChatMessageType.PVP_Team_Chat});
		_tabReadDataTypeDic.Add(eChatMessageType.PVP_ALL_Chat,			new List<eChatMessageType> { eChatMessageType.PVP_ALL_Chat});
	}

	/// <summary>
	/// The guild number replaces the stored value only when HaveGuild is true; otherwise the
	/// earlier value stays.
	/// </summary>
	public void CheckGuildInfo()
	{
		bool isGuild = QueryData._Guild != null ? QueryData._Guild.HaveGuild() : false;

		if (isGuild)
			_guildIdx = QueryData._Guild._guildInfo.guild_no;
	}

	public void ResetCurrentChatTab()
	{
		ChatModel.TabModel tabM = _model._tabModel.Find(o=>o._tabType == _activeTab);
		if (null != tabM._tabToogle)
			tabM._tabToogle.value = true;
	}

	/// <summary>
	/// Each dictionary key becomes the item's data and each value its display text.
	/// </summary>
	void SetupPopList(UIPopupList list, Dictionary<int, string> data)
	{
		list.Clear();
		foreach(var element in data)
		{
			list.AddItem(element.Value, element.Key);
		}
	}

	void CheckChatMessageCount(eChatTabType tabType)
	{
		while (_tabChatDataDic[tabType].Count > _maxChatStorage) {
			DestroyImmediate(_tabChatDataDic[tabType][0].gameObject);
			_tabChatDataDic[tabType].RemoveAt(0);
		}
	}

	/// <summary>
	/// Trims before adding so the new row is never the one removed. The first row scrolls with the
	/// immediate strength; later rows use the default strength.
	/// </summary>
	void AddChatMessageObject(ChatObject msg, eChatTabType tabType)
	{
		CheckChatMessageCount(tabType);

		_tabChatDataDic[tabType].Add(msg);

		if (_tabChatDataDic[tabType].Count == 1) {
			RePositionChatMessage(_model._ImmediateScroll, tabType);
		} else {
			RePositionChatMessage(_model._defaultScrollStrength, tabType);
		}
	}

	/// <summary>
	/// Order: message type, restack and scroll, reset the input (typed text is dropped on every tab
	/// switch), hide Send on the System tab, refresh the cooldown state, clear the tab's alarm. On
	/// the whisper tab a hint is shown while no target nickname is on the label.
	/// </summary>
	void SetActiveTab(eChatTabType activeTab)
	{
		_activeTab = activeTab;
		SetMessageType(activeTab);
		RePositionChatMessage(_model._ImmediateScroll, activeTab);
		SetCurrentInput(activeTab);
		_model._btnChatSend.SetActive(eChatTabType.System != activeTab);

		SetSendButtonStatus();
		_model._tabModel.Find(o=>o._tabType == activeTab)._tabAlarm.SetActive(false);

		if (eChatTabType.Wisper == activeTab)
		{
			_nonWisperFriendNickName.gameObject.SetActive(string.IsNullOrEmpty(_model._labelWisperNickName.text));
		}
	}
	
	/// <summary>
	/// Normal follows bLock and PVP does the opposite. System and Wisper are always open. Guild is
	/// locked whenever the player has no guild, whatever bLock is.
	/// </summary>
	public void LockWebChatting(bool bLock)
	{
		bool islock = bLock;
		_model._tabModel.ForEach(o =>
		{
			switch(o._tabType)
			{
			case eChatTabType.Normal:
				islock = bLock;
				break;
			case eChatTabType.System:
			case eChatTabType.Wisper:
				islock = false;
				break;
			case eChatTabType.Guild:
				islock = ( QueryData._Guild != null ? !QueryData._Guild.HaveGuild() : true );
				break;
			case eChatTabType.PVP:
				islock = !bLock;
				break;
			}
			BLUtils.SetGameObjectActive(o._tabLockMark, islock);
			o._tabLock.enabled = !islock;
		});
	}

	/// <summary>
	/// Hides the active tab's grid while the profile popup is open; UserInfoClosed shows it again.
	/// </summary>
	void UserInfoCallback(PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos, PacketModel.AnotherMemberHeroInfo heroInfo)
	{
		_model._tabModel.Find(o=>o._tabType == _activeTab)._grid.gameObject.SetActive(false);
		UIManager._Instance.ShowChatUserInfoPop(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), anotherMemberInfo, rankingInfos, heroInfo);
	}

	public void UserInfoClosed()
	{
		_model._tabModel.Find(o=>o._tabType == _activeTab)._grid.gameObject.SetActive(true);
	}

	/// <summary>
	/// Full shows the full panel and hides the mini panel, Mini does the reverse; the guild lobby's
	/// touch scroll is then matched to the style, and Full also refreshes the channel label.
	/// </summary>
	public void SetWindowStyle(eChatWindowStyle style)
	{
		bool isMini = style == eChatWindowStyle.Mini ? true : false;
		_windowStyle = style;
		_model._offsetFull.SetActive(!isMini);
		SetOffsetMini(isMini);
		SetCheatEditorInput(!isMini);
		SetCheatKey(isMini);

		CheckChattingScroll();

		if (eChatWindowStyle.Full == style) {
			ChangeChannel();
		}
	}

	/// <summary>
	/// In the guild lobby, dragging the screen is turned off while the full window is open and back
	/// on in mini style.
	/// </summary>
	void CheckChattingScroll()
	{
		if (SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.guild_lobby) {
			GuildLobbyScreenMove scroll = UnityEngine.GameObject.FindObjectOfType<GuildLobbyScreenMove>();
			if (null != scroll) {
				if (eChatWindowStyle.Full == _windowStyle) {
					scroll.SetActiveTouchScroll(false);
				}
				else if (eChatWindowStyle.Mini == _windowStyle) {
					scroll.SetActiveTouchScroll(true);
				}
			}
		}
	}

	/// <summary>
	/// Destroys every row at once and removes all keys, so SetChatData must run again before any
	/// per-tab access.
	/// </summary>
	void ClearChatWindow()
	{ 
		foreach(var element in _tabChatDataDic) {
			for (int i = 0; i < element.Value.Count; i++) {
				DestroyImmediate(element.Value[i].gameObject);
			}
		}
		_tabChatDataDic.Clear();
		ClearSmallChat(eChatMessageType.max);
		ClearInput(eChatTabType.non);
	}

	/// <summary>
	/// Uses the deferred Destroy, unlike the DestroyImmediate used elsewhere, then locks the Guild
	/// tab and clears its alarm.
	/// </summary>
	public void ReleaseGuildChatting()
	{
		if (_tabChatDataDic[eChatTabType.Guild].Count > 0) {
			_tabChatDataDic[eChatTabType.Guild].ForEach(obj => { if (null != obj) Destroy(obj.gameObject); } );
			_tabChatDataDic[eChatTabType.Guild].Clear();
		}
		ClearSmallChat(eChatMessageType.Guild);
		var tab = _model._tabModel.Find(o=>o._tabType == eChatTabType.Guild);
		tab._tabLockMark.SetActive(true);
		tab._tabAlarm.SetActive(false);
		tab._tabLock.enabled = false;
	}

	/// <summary>
	/// PVP types are left out here; they reach the small window through SetPVPSmallChatWindow
	/// instead.
	/// </summary>
	bool IsMiniChatMessage(eChatMessageType chatType)
	{
		switch (chatType) {
		case eChatMessageType.Normal:
		case eChatMessageType.Wisper:
		case eChatMessageType.Guild:
		case eChatMessageType.GMTool_Notice:
		case eChatMessageType.Hero_Notice:
		case eChatMessageType.System:
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears the mini notice line; the final Clear runs for every argument.
	/// </summary>
	void ClearSmallChat(eChatMessageType chatMsgType)
	{
		switch (chatMsgType) {
		case eChatMessageType.Guild:
			if ( _model._miniChatNotice._chatData._msgType == eChatMessageType.Guild )
				_model._miniChatNotice.Clear();
			break;
		case eChatMessageType.PVP_Team_Chat:
			if ( _model._miniChatNotice._chatData._msgType == eChatMessageType.PVP_Team_Chat )
				_model._miniChatNotice.Clear();
			break;
		default:
			_model._miniChatNotice.Clear();
			break;
		}
		_model._miniChatNotice.Clear();
	}

	/// <summary>
	/// Flips the small window and arms the three-second auto-hide; the early return uses the same
	/// PVE check as BtnOpenAllStyle.
	/// </summary>
	public void BtnSmallWindowToogle()
	{
		//PVE 채팅이 자동 숨김이나 다른 이유로 숨겨저 있을 경우는 채팅창을 열지 않는다 
		if (IsPVEChattingShow()) return;

		SetSmallWindow(!_smallChatActive, true);
	}

	bool _smallChatActive = false;
	/// <summary>
	/// The "out" clip plays only when going from hidden to shown and "in" only when going from
	/// shown to hidden, so repeated calls do not replay them. The auto-hide coroutine is stopped by
	/// name before it is started again, which restarts its three-second wait.
	/// </summary>
	void SetSmallWindow(bool isActive , bool bAutoHide = false)
	{
		if (isActive)
		{
			if (!_smallChatActive)
			{
				AnimatorWrapper.Play(_model._anmiMiniWindowControll, "out");
			}
			if (bAutoHide)
			{
				StopCoroutine("AutoSmallChatHide");
				StartCoroutine("AutoSmallChatHide");
			}
		}
		else
		{
			if (_smallChatActive)
			{
				AnimatorWrapper.Play(_model._anmiMiniWindowControll, "in");
			}
		}

		_smallChatActive = isActive;
	}

	IEnumerator AutoSmallChatHide()
	{
		yield return new WaitForSeconds(3.0f);
		SetSmallWindow(false);
	}
	#endregion

	/// <summary>
	/// Ignores id 0 and the player's own id; otherwise it asks for the profile, which arrives in
	/// UserInfoCallback.
	/// </summary>
	void OnClickUserInfo(long authIdx)
	{
		if (0 == authIdx) return;
		if (authIdx == QueryData._HeroInfo.GetAuthIdx()) return;

		_friendSystem.RequestAnotherInfo(authIdx, UserInfoCallback);
	}

	#region Scene control

	/// <summary>
	/// Shows only the given tab's scroll view and hides all the others.
	/// </summary>
	void UpdateOnChatTab(eChatTabType tabType)
	{
		for (int i = 0; i < _model._tabModel.Count; i++) {
			ChatModel.TabModel m = _model._tabModel[i];
			if (m._tabType == tabType) {
				var tabmodel = _model._tabModel[i];
				BLUtils.SetGameObjectActive(tabmodel._scrollView.gameObject, true);
			}
			else {
				BLUtils.SetGameObjectActive(_model._tabModel[i]._scrollView.gameObject, false);
			}
		}
	}

	/// <summary>
	/// Normal and Wisper are always opened. Guild is shown and opened with a guild, and locked with
	/// its alarm cleared without one. Other tabs are left as they are.
	/// </summary>
	public void CheckTabLock()
	{
		_model._tabModel.ForEach(o=>{
			if (o._tabType == eChatTabType.Normal || o._tabType == eChatTabType.Wisper) {
				o._tabLockMark.SetActive(false);
				o._tabLock.enabled = true;
			}
			else if (o._tabType == eChatTabType.Guild)
			{
				if (!o._tabOffset.activeSelf)		{ o._tabOffset.SetActive(true);}
				bool haveGuild = QueryData._Guild != null ? QueryData._Guild.HaveGuild() : false;
				if (haveGuild) {
					o._tabLockMark.SetActive(false);
					o._tabLock.enabled = true;
				}
				else {
					o._tabLockMark.SetActive(true);
					o._tabAlarm.SetActive(false);
					o._tabLock.enabled = false;
				}
			}
		});
	}

	/// <summary>
	/// Makes sure the tab's root is visible, then sets the lock state and clears its alarm.
	/// </summary>
	void SetChattingTabLock(eChatTabType type, bool bLock)
	{
		ChatModel.TabModel tab = _model._tabModel.Find(o => o._tabType == type);
		if (!tab._tabOffset.activeSelf)
		{
			tab._tabOffset.SetActive(true);
		}
		tab._tabLockMark.SetActive(bLock);
		tab._tabLock.enabled = !bLock;
		tab._tabAlarm.SetActive(false);
	}

	/// <summary>
	/// Starts from the tab of the last mini-notice message. In PVP mode Normal always becomes PVP,
	/// while Wisper, Guild and non become PVP only when isOnlyUsePVPChat is set. Outside PVP, PVP
	/// or non becomes Normal. The toggle is set only when its object is active in the hierarchy.
	/// </summary>
	void CheckChattingLastMsgTab ()
	{
		if (eChatTabType.non != _model._miniChatNotice._chatData._tabType) {
			_activeTab = _model._miniChatNotice._chatData._tabType;
		}

		if (_chatActiveMode == eChatActiveMode.Only_PVP) {
			if (eChatTabType.Wisper == _activeTab
			|| eChatTabType.Guild == _activeTab 
			|| eChatTabType.Normal == _activeTab 
			|| eChatTabType.non == _activeTab) {
				if(isOnlyUsePVPChat) {
					_activeTab = eChatTabType.PVP;
				}
            }
			if (eChatTabType.Normal == _activeTab)  {
				_activeTab = eChatTabType.PVP;
			}
		} else {
			if (_activeTab == eChatTabType.PVP || _activeTab == eChatTabType.non) {
				_activeTab = eChatTabType.Normal;
			}
		}

		int activeTabIdx = _model._tabModel.FindIndex(o => o._tabType == _activeTab);
		if (-1 == activeTabIdx)return;

		var tabModel = _model._tabModel[activeTabIdx];
		if ( tabModel._tabToogle.gameObject.activeInHierarchy )
			_model._tabModel[activeTabIdx]._tabToogle.value = true;
    }
	#endregion

	#region WebSocketChat

	Coroutine _taskReconnectWait = null;
	/// <summary>
	/// One cached wait object, reused for every reconnect timer.
	/// </summary>
	WaitForSeconds _reconnectWaitTime = new WaitForSeconds(10f);


	/// <summary>
	/// Keeps at most one pending timer; a new call cancels the old one before starting.
	/// </summary>
	void StartReconnectTry()
	{
		if (null != _taskReconnectWait) {
			StopCoroutine(_taskReconnectWait);
			_taskReconnectWait = null;
		}
		_taskReconnectWait = StartCoroutine(WaitConnectChatServer());
	}

	/// <summary>
	/// After ten seconds it resets the server object and runs the full setup again, which registers
	/// callbacks, reopens and starts another timer, so retries repeat every ten seconds until
	/// OnServerConnect stops them.
	/// </summary>
	IEnumerator WaitConnectChatServer()
	{
		yield return _reconnectWaitTime;
		ServerControl.ResetWebSocketServer();
		SetUpWebSocketChat();
	}

	/// <summary>
	/// Closes the socket and marks chat not ready when the component is destroyed.
	/// </summary>
	void OnDestroy()
	{
		ServerControl._ChatWSocketServer.CloseSocket();
		_bChatReady = false;
	}

	/// <summary>
	/// Callbacks are registered before OpenSocket so no early event is missed. The reconnect timer
	/// starts right away and acts as a watchdog that OnServerConnect cancels.
	/// </summary>
	void SetUpWebSocketChat()
	{
		ServerControl._ChatWSocketServer.SetUpWebSocket(true);
		ServerControl._ChatWSocketServer.AddCallBack(		SocketIOEventTypes.Connect						, new BestHTTP.SocketIO.Events.SocketIOCallback(OnServerConnect));			//0 soket
		ServerControl._ChatWSocketServer.AddCallBack(		SocketIOEventTypes.Disconnect					, new BestHTTP.SocketIO.Events.SocketIOCallback(OnServerDisconnect));		//1 soket
		ServerControl._ChatWSocketServer.AddCallBack(		SocketIOEventTypes.Error						, new BestHTTP.SocketIO.Events.SocketIOCallback(OnError));					//2 soket
		ServerControl._ChatWSocketServer.AddCallBack(		"reconnect"										, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReconnect));				//3 soket
		ServerControl._ChatWSocketServer.AddCallBack(		"reconnecting"									, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReconnecting));			//4 soket
		ServerControl._ChatWSocketServer.AddCallBack(		"reconnect_attempt"								, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReconnectAttempt));		//5 soket
		ServerControl._ChatWSocketServer.AddCallBack(		"reconnect_failed"								, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReconnectFailed));		//6 soket
																							
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.id_change			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnLogin));					//7 
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.guild_in			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnGuildIn));				//8
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.get_info			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnGetInfo));				//9
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.pvp_invite		, new BestHTTP.SocketIO.Events.SocketIOCallback(OnPVPInvite));				//10
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.pvp_invite_refuse	, new BestHTTP.SocketIO.Events.SocketIOCallback(OnPVPInviteRefuse));		//11
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.channel_in		, new BestHTTP.SocketIO.Events.SocketIOCallback(OnChannelIn));				//12
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.channel_list		, new BestHTTP.SocketIO.Events.SocketIOCallback(OnChannelList));			//13
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.send				, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReceiveNormal));			//14
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.send_guild		, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReceiveGuild));			//15
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.send_ear			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReceiveEar));				//16
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.send_gm			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReceiveGM));				//17
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.item_get			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnItemGet));				//18
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.is_online			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnIsOnline));				//19
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.all_chat_user_cnt	, new BestHTTP.SocketIO.Events.SocketIOCallback(OnAllChatUserCnt));		//20
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.receive_common_message, new BestHTTP.SocketIO.Events.SocketIOCallback(OnReceiveCommonMessage));//21
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.block_chat		, new BestHTTP.SocketIO.Events.SocketIOCallback(OnBlockChat));				//22
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.block_account		, new BestHTTP.SocketIO.Events.SocketIOCallback(OnBlockAccount));			//23
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.kick_one			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnKickOne));				//24
		ServerControl._ChatWSocketServer.AddCallBack(		WebSocketChat.eWebSocketEvent.kick_all			, new BestHTTP.SocketIO.Events.SocketIOCallback(OnKickAll));				//25
		
		ServerControl._ChatWSocketServer.OpenSocket();
		StartReconnectTry();
	}

	Color	CheckMessageColor(eChatMessageType	colorType)
	{
		var model =  _model._chatColor.Find(o=>o._messageType == colorType);
		return model._color;
	}

	/// <summary>
	/// Dropped while the socket is not ready, including locally built system lines. GM and hero
	/// notices go to the System tab and also to the screen notices when the full window is closed.
	/// The row is cloned into the grid of the message's tab.
	/// </summary>
	void AddChatMessage(ChatData chat, string wisperTo = "")
	{
		if (!_bChatReady) return;

		switch (chat._msgType) {
		case eChatMessageType.GMTool_Notice:
		case eChatMessageType.Hero_Notice:
			chat._tabType = eChatTabType.System;
			if (eChatWindowStyle.Full != _windowStyle) {
				UIManager._Instance.AddScreenNotices(chat);
			}
			break;
		case eChatMessageType.PVP_Invitation:
		case eChatMessageType.PVP_Invitation_Cancel:
			chat._tabType = eChatTabType.System;
			break;
		case eChatMessageType.PVP_Team_Chat:
		case eChatMessageType.PVP_ALL_Chat:
			chat._tabType = eChatTabType.PVP;
			break;
		}

		//각탭에 맞는 스크롤 뷰에 생성
		var findTab = _model._tabModel.Find(o => o._tabType == chat._tabType);
		var go = BLUtils.CopyGameObjectWithParent(_model._chatObject, findTab._grid.gameObject);
		var chatObj = go.GetComponent<ChatObject>();
		chatObj._chatData = chat;
		chatObj.SetupChatData(OnClickUserInfo);

		AddChatMessageObject(chatObj, chat._tabType);

		// In PVP mode whisper messages do not replace the mini notice; other small-window types
		// do.
		if (IsMiniChatMessage(chat._msgType)) {
			if (_chatActiveMode == eChatActiveMode.Only_PVP && chat._tabType == eChatTabType.Wisper) {
			}
			else {
				_model._miniChatNotice._chatData = chat;
				_model._miniChatNotice.SetupSmallChatData();
			}
		}
		
		if( chat._tabType != _activeTab )
		{
			findTab._tabAlarm.SetActive( true );
		}
	}

	#region New_chat

	

	/// <summary>
	/// Sends the new channel together with the old one. QueryData's channel changes only when
	/// OnChannelIn confirms the join.
	/// </summary>
	void ChannelSelect(int ChangeChannel)
	{
		if( QueryData._ChatInfo.Channel == ChangeChannel ) return;

		ServerControl._ChatWSocketServer.Send_ChannelIn(QueryData._HeroInfo._MemberInfo.nickname, ChangeChannel, QueryData._ChatInfo.Channel);
	}

	/// <summary>
	/// Set by MoveNormalChannel while its request is pending and cleared by a successful
	/// OnChannelIn for the player's own nickname; both move methods return early while it is set.
	/// </summary>
	bool bCheckChannelConnect = false;
	/// <summary>
	/// Applies only from channel 0, the PVP channel, and asks to return to BeforeChannel.
	/// </summary>
	public void MoveNormalChannel()
	{
		if( bCheckChannelConnect ) return;
		if( QueryData._ChatInfo.Channel != 0 ) return;

		ServerControl._ChatWSocketServer.Send_ChannelIn( QueryData._HeroInfo._MemberInfo.nickname, QueryData._ChatInfo.BeforeChannel, 0 );
		bCheckChannelConnect = true;
	}

	/// <summary>
	/// Applies only from a non-zero channel and asks to move to channel 0.
	/// </summary>
	public void MovePvpChannel()
	{
		if( bCheckChannelConnect ) return;
		if( QueryData._ChatInfo.Channel == 0 ) return;

		ServerControl._ChatWSocketServer.Send_ChannelIn(QueryData._HeroInfo._MemberInfo.nickname, 0, QueryData._ChatInfo.Channel);
		bCheckChannelConnect = false;
	}


	#endregion New_chat

	#region Guild
	// 가입 승인됨
	public void EventGuildMessage(string szNickName, string szText)
	{
		ChatData chat		= new ChatData();
		chat._nickName		= szNickName;
		chat._msgType		= eChatMessageType.System;
		chat._color			= CheckMessageColor(eChatMessageType.System);
		chat._tabType		= eChatTabType.System;
		chat._msg			= szText;
		AddChatMessage(chat, _whisperToAuthIDx);
	}

	public void WebChatSend_GuildBanishSystemCmd(string memberAuthID)
	{
	}

	#endregion

	#region EncodingSenders

	/// <summary>
	/// A whisper with no target posts a local hint line instead of sending and keeps the typed
	/// text; a sent message clears the input.
	/// </summary>
	void WebSocketChatSend()
	{
		if (!_bChatReady) return;

		if (eChatMessageType.Wisper == _currentMessageType)
		{
			if (_whisperToAuthIDx.Equals(string.Empty) 
			|| _whisperNickName.Equals(string.Empty))
			{
				ChatData chat		= new ChatData(_currentMessageType, eChatTabType.Wisper, CheckMessageColor(eChatMessageType.Wisper), false);
				chat._msg			= DataString.GetUIString("Chat_Whisper_Info");
				AddChatMessage(chat);
				return;
			}
        }
		
		ServerControl._ChatWSocketServer.Send_Chat(_currentMessageType, QueryData._HeroInfo._MemberInfo.nickname, _chatValue
													, QueryData._ChatInfo.Channel, QueryData._HeroInfo.GetVipLevel().ToString()
													, _userAuthIdx, _guildIdx, _whisperNickName, _whisperToAuthIDx);
		ClearCurrentInput();
	}

	/// <summary>
	/// Builds the event text with MakeItemText and sends it; nothing is sent while the socket is
	/// not ready.
	/// </summary>
	public void HeroNoticeSend(eChatStartType detailType, int Idx, int value, int order, int viplevel)
	{
		if (!_bChatReady) return;

		var strValue = BLUtils.MakeItemText(detailType, Idx, value, order, viplevel);
		ServerControl._ChatWSocketServer.Send_HeroNotice(QueryData._HeroInfo._MemberInfo.nickname, Idx, strValue, _userAuthIdx);
	}

	/// <summary>
	/// When not ready or given an empty list, the callback gets null at once. Otherwise it is
	/// stored and OnIsOnline calls it later, and a second call before the reply replaces the first
	/// callback.
	/// </summary>
	public void CheckOnLine(List<string> userlist, Action<object> action)
	{
		if (!_bChatReady || userlist.Count <= 0) {
			action(null);
			_onAction = null;
			return;
		}

		_onAction = action;
		ServerControl._ChatWSocketServer.Send_CheckUserOnLine(userlist);
	}
	#endregion

	#region Receivers

	/// <summary>
	/// True between a Connect event and a Disconnect, an Error or OnDestroy; it gates both sending
	/// and display.
	/// </summary>
	bool	_bChatReady = false;

	System.Action<object>	_onAction;
	/// <summary>
	/// Result callback for the invite sent by SendPVPTeamInvite.
	/// </summary>
	System.Action<bool>		_onFinish;

	/// <summary>
	/// Stops the reconnect watchdog, then asks for the channel list; OnChannelList picks a channel
	/// from the reply.
	/// </summary>
	void OnServerConnect(Socket socket, Packet packet, params object[] args)
	{
		_bChatReady = true;
		if (null != _taskReconnectWait) {
			StopCoroutine(_taskReconnectWait);
			_taskReconnectWait = null;
		}
		ServerControl._ChatWSocketServer.Send_ChannelList();
	}
	
	void OnServerDisconnect(Socket socket, Packet packet, params object[] args)
	{
		_bChatReady = false;
	}

	/// <summary>
	/// Every error code ends the same way: chat is marked not ready and a reconnect is scheduled.
	/// </summary>
	void OnError(Socket socket, Packet packet, params object[] args)
	{
		Error error = args[0] as Error;
		switch (error.Code)
		{
		case SocketIOErrors.User:		break;
		case SocketIOErrors.Internal:	break;
		default:
			break;
		}
		_bChatReady = false;
		StartReconnectTry();
	}

	void OnReconnect(Socket socket, Packet packet, params object[] args)
	{
	}

	void OnReconnecting(Socket socket, Packet packet, params object[] args)
	{
	}

	void OnReconnectAttempt(Socket socket, Packet packet, params object[] args)
	{
	}

	void OnReconnectFailed(Socket socket, Packet packet, params object[] args)
	{
	}

	void OnLogin(Socket socket, Packet packet, params object[] args)
	{
	}

	/// <summary>
	/// "s" 0 means the lookup failed. "a" is the account id passed on to the profile request.
	/// </summary>
	void OnGetInfo(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0)
			return;

		if (!data.ContainsKey("s"))
			return;

		int result = Convert.ToInt32(data["s"]);
		if (result == 0) return;

		string nickName = data["n"] as string;
		long authid = Convert.ToInt64(data["a"]);

		_friendSystem.RequestAnotherInfo(authid, UserInfoCallback);
	}

	/// <summary>
	/// On failure it tries the next channel and wraps 101 back to 1, so a refusal on 100 retries
	/// channel 1. On success for the player's own nickname it stores the user count, adopts the
	/// channel, refreshes the label, clears the pending move flag and sends the id change.
	/// </summary>
	void OnChannelIn(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0)
			return;

		if (!data.ContainsKey("s"))
			return;

		int channel = (data.ContainsKey("c") ? Convert.ToInt32(data["c"]) : 0);
		int result = Convert.ToInt32(data["s"]);
		if (0 == result) {
			// NG
			++channel;

			if (100 < channel)
				channel = 1;

			QueryData._ChatInfo.Channel = channel;

			ServerControl._ChatWSocketServer.Send_ChannelIn(QueryData._HeroInfo._MemberInfo.nickname, QueryData._ChatInfo.Channel, QueryData._ChatInfo.BeforeChannel);
		}
		else {
			if (data.ContainsKey("n") && data["n"].Equals(QueryData._HeroInfo._MemberInfo.nickname)) {
				int UserCount = (data.ContainsKey("o") ? Convert.ToInt32(data["o"]) : 0);
				int MinCount = (data.ContainsKey("p") ? Convert.ToInt32(data["p"]) : 0);

				if (!_channelUserCount.ContainsKey(channel)) {
					_channelUserCount.Add(channel, UserCount);
				} else {
					_channelUserCount[channel] = UserCount;
				}

				if (QueryData._ChatInfo.Channel != channel) {
					QueryData._ChatInfo.Channel = channel;
					ChangeChannel();
				}

				bCheckChannelConnect = false;
				ServerControl._ChatWSocketServer.Send_IDChange(QueryData._HeroInfo._MemberInfo.nickname, _userAuthIdx, _guildIdx);
				
				// A channel alarm line is posted when "p" is 150, and otherwise only when both the
				// channel and "p" are non-zero.
				if( MinCount != 150 )
				{
					if( channel == 0 ) return;
					if( MinCount == 0 ) return;
				}
				
				var chat	= new ChatData(eChatMessageType.System, eChatTabType.System, CheckMessageColor(eChatMessageType.Hero_Notice), false);
				chat._msg	= DataString.GetUIString("Chat_Channel_Alarm", new[] { "<>value<>", channel.ToString() });
				AddChatMessage(chat);
			}
		}

	}

	/// <summary>
	/// List index i is channel i+1, and the first channel with fewer than 90 users wins: counts 95,
	/// 120, 40 pick channel 3. If none qualifies the channel stays 0. The join is sent with 150 as
	/// the previous channel.
	/// </summary>
	void OnChannelList(Socket socket, Packet packet, params object[] args)
	{
		List<object> rank = QueryForm.Parser.ParseStringToList(args[0].ToString(), "list");
		int setChannel = 0;
		int userCount = 0;
		bool bSet = false;
		for (int i = 0; i < rank.Count; i++) {
			userCount = Convert.ToInt32(rank[i].ToString());
			if (!_channelUserCount.ContainsKey(i+1)) {
				_channelUserCount.Add(i + 1, userCount);
			} else {
				_channelUserCount[i + 1] = userCount;
			}
			if (!bSet && userCount < 90) {
				setChannel = i + 1;
				bSet = true;
			}
		}

		QueryData._ChatInfo.Channel = setChannel;
		ServerControl._ChatWSocketServer.Send_ChannelIn(QueryData._HeroInfo._MemberInfo.nickname, QueryData._ChatInfo.Channel, 150);
	}

	/// <summary>
	/// A missing or zero "s" means the send failed, and nothing is shown.
	/// </summary>
	void OnReceiveNormal(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0)
			return;

		//발신 결과
		int type = (data.ContainsKey("s") ? Convert.ToInt32(data["s"]) : 0);
		if (type == 0) return;

		ChatData chat = new ChatData(eChatMessageType.Normal, eChatTabType.Normal, CheckMessageColor(eChatMessageType.Normal), true);
		chat.SetUp(data);
		AddChatMessage(chat);
	}

	void OnReceiveGuild(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) 
			return;
		
		//발신 결과
		int result = ( data.ContainsKey( "s" ) ? Convert.ToInt32( data["s"] ) :0 ); //발신 결과
		if (result == 0) return;


		ChatData chat = new ChatData(eChatMessageType.Guild, eChatTabType.Guild, CheckMessageColor(eChatMessageType.Guild), true);
		chat.SetUp(data);
		AddChatMessage(chat);
	}

	/// <summary>
	/// With "s" 1, the player's own whisper is labeled with the recipient and makes the recipient
	/// the current target; an incoming one is labeled with the sender and makes the sender the
	/// target. Any other result shows an error naming the intended recipient, with no nickname.
	/// </summary>
	void OnReceiveEar(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) 
			return;

		ChatData chat = new ChatData(eChatMessageType.Wisper, eChatTabType.Wisper, CheckMessageColor(eChatMessageType.Wisper), true);
		chat.SetUp(data);

		int result = (data.ContainsKey("s") ? Convert.ToInt32(data["s"]) : 0); //발신 결과
		if (result == 1) {
			string sendLogo = string.Empty;
			if (chat.IsMine()) {
				sendLogo = DataString.GetUIString("Chat_Whisper_Send", new string[] { "<>value<>", chat._whisperTo });
				AddWhisperChatData(chat._whisperToAuthId, chat._whisperTo);
			}
			else {
				sendLogo = DataString.GetUIString("Chat_Whisper_Receive", new string[] { "<>value<>", chat._nickName });
				AddWhisperChatData(chat._userAuthId.ToString(), chat._nickName);
			}
			chat._nickName = sendLogo;
			chat._showNick = true;
			AddChatMessage(chat);
		}
		else {
			chat._msg = DataString.GetUIString("Chat_Whisper_Error", new string[] { "XXX", chat._whisperTo });
			chat._showNick = false;
			AddChatMessage(chat);
		}
	}

	void OnReceiveGM(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) 
			return;

		ChatData chat = new ChatData(eChatMessageType.GMTool_Notice, eChatTabType.System, CheckMessageColor(eChatMessageType.GMTool_Notice), false);
		chat.SetUp(data);
		AddChatMessage(chat);
	}

	/// <summary>
	/// The player's own echo reports success ("s" above 0) to _onFinish, which stays set. An invite
	/// from someone else is refused automatically when team battle cannot be entered; otherwise a
	/// yes/no popup opens.
	/// </summary>
	void OnPVPInvite(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) return;

		if (!data.ContainsKey("s")) return;

		ChatData chat		= new ChatData(eChatMessageType.PVP_Invitation, eChatTabType.System, CheckMessageColor(eChatMessageType.System), false);
		chat.SetUp(data);
		int result			= Convert.ToInt32(data["s"]);
		if (chat.IsMyNick()) {	// NG -= result == 0 / OK =- result == 1
			bool success = (result > 0);

			if (null != _onFinish) _onFinish(success);
		} else {
			if( CanEnterPVPTeamBattle() == false )
			{
				ServerControl._ChatWSocketServer.Send_PVPInviteRefuse(QueryData._HeroInfo._MemberInfo.nickname, QueryData._HeroInfo._MemberInfo.auth_idx.ToString(), chat._nickName, chat._msg, QueryData._HeroInfo.GetVipLevel());
			}else {
				CreatePVPInvitePop( chat._msg, chat._nickName, (int)chat._userAuthId );
			}
		}
	}

	/// <summary>
	/// Acts only when the refusal is addressed to this player, and clears _onFinish after reporting
	/// false. A battleMode that parses to Error shows the refuser's name; others show the generic
	/// text. The auto-refusal in OnPVPInvite sends back the inviter's own command, which keeps the
	/// requested mode.
	/// </summary>
	void OnPVPInviteRefuse(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) return;
		if (!data.ContainsKey("s")) return;

		int result			= Convert.ToInt32(data["s"]);
		if (result == 0) return;

		ChatData chat		= new ChatData(eChatMessageType.PVP_Invitation_Cancel, eChatTabType.System, CheckMessageColor(eChatMessageType.System), false);
		chat.SetUp(data);
		eBattleModeType battleMode = (eBattleModeType)BLUtils.GetCommandValue(chat._msg,"battleMode");
		if (chat._whisperTo.Equals(QueryData._HeroInfo._MemberInfo.nickname)) {
			
			if (null != _onFinish) {
				_onFinish(false);
				_onFinish = null;
			}
			if( battleMode == eBattleModeType.Error ){
				BLUtils.CreateDialoguePopInstance(string.Format("{0}{1}", chat._nickName, DataString.GetUIString("freematch_invite_message_3")));
			}else{
				BLUtils.CreateDialoguePopInstance(DataString.GetUIString("freematch_invite_message_5"));
			}
		}
	}

	/// <summary>
	/// The player's own item events are skipped, since "a" matches their own id; the rest are
	/// parsed into hero-notice text.
	/// </summary>
	void OnItemGet(Socket socket, Packet packet, params object[] args)
	{
		var data		= args[0] as Dictionary<string, object>;
		if (null == data) return;
		if (!data.ContainsKey("a")) return;
		if (Convert.ToInt64(data["a"]) == QueryData._HeroInfo.GetAuthIdx()) return;

		ChatData chat = new ChatData(eChatMessageType.Hero_Notice, eChatTabType.System, CheckMessageColor(eChatMessageType.Hero_Notice), false);
		chat.SetUp(data);
		GetParsText(ref chat);
		AddChatMessage(chat);
	}

	/// <summary>
	/// Builds one entry per non-empty name in "u" with online 0, then pairs the nth non-empty value
	/// in "l" with the nth name. More "l" values than names throws ArgumentOutOfRangeException. The
	/// stored callback gets the list even when both keys are missing.
	/// </summary>
	void OnIsOnline(Socket socket, Packet packet, params object[] args)
	{
		var data		= args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0)
			return;

		var results		= new List<OnLineUserInfo>();
		var info		= new OnLineUserInfo();

		if (data.ContainsKey("u")) {
			string[] userlist = (data["u"] as string).Split(',');
			foreach (var element in userlist) {
				if (element.Trim() != string.Empty) {
					info.nick = element;
					info.onLine = 0;
					results.Add(info);
				}
			}
		}

		if (data.ContainsKey("l")) {
			int resultIdx = 0;
			string[] userlist = (data["l"] as string).Split(',');
			foreach (var element in userlist) {
				if (element.Trim() != string.Empty) {
					info = results[resultIdx];
					info.onLine = Convert.ToInt32(element);
					results[resultIdx] = info;
					resultIdx++;
				}
			}
		}
		if (null != _onAction) {
			_onAction(results);
		}
	}

	void OnAllChatUserCnt(Socket socket, Packet packet, params object[] args)
	{
	}

	void OnReceiveCommonMessage(Socket socket, Packet packet, params object[] args)
	{
		CommonMessageDataCollection data = new CommonMessageDataCollection();
		data.ParseData(args[0].ToString());

		for (int i = 0; i < data.list.Length; ++i) {
			if (1 == data.list[i].s) {
				ChatData chat = new ChatData(eChatMessageType.Normal, eChatTabType.Normal, CheckMessageColor(eChatMessageType.Normal), true);
				chat._nickName = data.list[i].n;
				chat._msg = data.list[i].m;
				chat._channel = data.list[i].c;
				chat._vipLevel = data.list[i].v.ToString();
			}
		}
	}

	void OnBlockChat(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
	}

	void OnBlockAccount(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
	}

	void OnKickOne(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
	}

	void OnKickAll(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
	}

	void OnGuildIn(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) return;

		if (_userAuthIdx.Equals(data["a"] as string) ) return;
		bool isGuild = (null != QueryData._Guild) ? QueryData._Guild.HaveGuild() : false;
		if (!isGuild) return;

		if( data.ContainsKey("g") && data["g"].Equals( QueryData._Guild._guildInfo.guild_no ) )
		{
		}
	}

	void OnGuildInvite(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) return;
		ChatData chat = new ChatData(eChatMessageType.System, eChatTabType.System, CheckMessageColor(eChatMessageType.Guild), false);
		chat.SetUp(data);
		chat.SetMessageOption(eChatMessageType.Guild);
		AddChatMessage(chat);
	}

	void OnGuildJoin(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) return;
	}

	void OnGuildLeave(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) return;
	}

	void OnGuildDeport(Socket socket, Packet packet, params object[] args)
	{
		var data = args[0] as Dictionary<string, object>;
		if (null == data || data.Count <= 0) return;
	}

	DateTime _pauseTime;
	/// <summary>
	/// A background stay of 50 seconds or more rebuilds the socket and registers the callbacks
	/// again; shorter pauses keep the existing connection.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		if (pause) {
			_pauseTime = DateTime.Now;
		} else {
			// 50초 이상 백그라운드에 있었다면 채팅 재접속
			int DisconnectTime = 50;
			if ((DateTime.Now - _pauseTime).TotalSeconds >= DisconnectTime) {
				ServerControl.ResetWebSocketServer();
				SetUpWebSocketChat();
			}
		}
	}
	#endregion
	#endregion

	#region ChatNotice
	float _updateSmallChatNoticeInterval = 3f;
	int _chatNoticeIndex = -1;
	IEnumerator UpdateNewNotice()
	{
		if (null == QueryData._ChatInfo._chahNoti) yield return null;

		yield return new WaitForSeconds(_updateSmallChatNoticeInterval);

		for (int i = 0; i < QueryData._ChatInfo._chahNoti.Count; i++) {
			PacketModel.ChatNotification noti = QueryData._ChatInfo._chahNoti[i];
			if (noti.idx > _chatNoticeIndex) {
				_chatNoticeIndex = noti.idx;
				break;
			}
		}
	}

	/// <summary>
	/// Returns the idx of the first notice, in list order, whose idx is above _chatNoticeIndex, or
	/// 0 if there is none; with idx values 3, 5, 7 and an index of 4 it returns 5.
	/// </summary>
	int IsNewNotice()
	{
		int ret = 0;

		if (null == QueryData._ChatInfo._chahNoti) return ret;

		for (int i = 0; i < QueryData._ChatInfo._chahNoti.Count; i++) {
			PacketModel.ChatNotification noti = QueryData._ChatInfo._chahNoti[i];
			if (noti.idx > _chatNoticeIndex) {
				ret = noti.idx;
				break;
			}
		}

		return ret;
	}

	// 채팅 노티스.
	void SetChatNotice()
	{
		if (null == QueryData._ChatInfo._chahNoti) return;

		for (int i = 0; i < QueryData._ChatInfo._chahNoti.Count; i++) {
			PacketModel.ChatNotification noti = QueryData._ChatInfo._chahNoti[i];
			SetChatNotice((eChatMessageType)noti.type, noti.content, noti.visible);
		}
	}

	/// <summary>
	/// Only visible == 1 is added. The text is prefixed with the type's color hex and closed with
	/// [-], which ends a color in NGUI label markup.
	/// </summary>
	void SetChatNotice(eChatMessageType chatType, string text, int visible)
	{
		if(visible == 1)	{
			string NoticeMsg = string.Format("{0}{1}[-]", GetTypeColorHex(chatType), text);
			_chatNotices.Add(NoticeMsg);
		}				
	}

	/// <summary>
	/// With bClear the line is emptied before it is shown or hidden.
	/// </summary>
	public void SetMiniNotiActive(bool isActive, bool bClear = false)
	{
		if (bClear) _model._miniChatNotice.Clear();
		_model._miniChatNotice.gameObject.SetActive(isActive);
	}

	public void SetScreenNotice(bool bActive, bool bClear = false)
	{
		if (bActive) {
			_model._mainChatNotice.PlayNoti();
		}
		else {
			_model._mainChatNotice.ForceStopNotice(bClear);
		}
	}

	public void SetMainNotiActive(bool isActive, bool bClear = false)
	{
		if (isActive) {
			_model._mainChatNotice.PlayNoti();
		}
		else {
			_model._mainChatNotice.ForceStopNotice(bClear);
		}
	}

	#endregion

	#region PVP

	/// <summary>
	/// A true result tells BtnOpenAllStyle and BtnSmallWindowToogle to return. In PVE scenes it is
	/// true whenever the stage is not playing. In scenario scenes the scenario must also have
	/// ended. Without battle info it is false.
	/// </summary>
	bool IsPVEChattingShow()
	{
		//PVE배틀씬에서 전투정지버튼을 누름으로 숨겨진채팅창을 been 보여주지 말아달라는 요청이 와서 예외 처리
		var uiBattleInfo = BattleManager.GetUIBattleInfo_Pve();
		if (null == uiBattleInfo) 	return	false;
	
		if (SingletonMono<SceneLoader>.Instance.IsPVEScene()) {
			if (uiBattleInfo._StageStatus != UIBattleInfoPve.StageStatus.Play) {
				return true;
			}
		}
		else if (SingletonMono<SceneLoader>.Instance.IsScenarioScene()) {
			if (uiBattleInfo._StageStatus != UIBattleInfoPve.StageStatus.Play && SingletonScene<BattleManager>.Instance._IsScenarioEnd) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Routes both PVP chat callbacks to SetPVPChatData and hides the small window.
	/// </summary>
	public void ActivePVPChatting()
	{
		RegistPVPChatSend();
		RegistPVPChatNotify();
		SetSmallWindow(false);
	}

	/// <summary>
	/// An Error battle mode opens nothing. Accepting moves to team match; declining sends a refusal
	/// with battleMode -1.
	/// </summary>
	void CreatePVPInvitePop(string command, string nickName, int authIndex)
	{
		eBattleModeType moveMode = (eBattleModeType)BLUtils.GetCommandValue(command, "battleMode");

		if (eBattleModeType.Error == moveMode) return;

		if (null != _invitePop) DestroyImmediate(_invitePop);
		_invitePop	= BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2), ConstValues.ResName._resFriendInvitePop);
		var invitePop	= _invitePop.GetComponent<UIPVPInvitePop>();

		string battleData = DataString._BaseString.GetString(eStringTableName.String_Content_Title, (int)moveMode);
		string inviteMsg = DataString.GetUIString("freematch_invite_message_2", new string[] { "<>value1<>", nickName, "<>value2<>", battleData });
		invitePop.SetMsgPopYesNo(inviteMsg, DataString.GetUIString("Dialogue_Yes"), DataString.GetUIString("Dialogue_No"), (result => {
			if (result) {
				MovePVPTeamMatch(authIndex, moveMode);
			}
			else {
				string refuseCommand = BLUtils.MakeChatCmdText("battleMode", -1);
				ServerControl._ChatWSocketServer.Send_PVPInviteRefuse(QueryData._HeroInfo._MemberInfo.nickname, QueryData._HeroInfo._MemberInfo.auth_idx.ToString(), nickName, refuseCommand, QueryData._HeroInfo.GetVipLevel());
			}
		}), true);
	}

	/// <summary>
	/// The Warrior Hall content must be open. The two free-match modes skip the season check; every
	/// other mode fetches PVP info and needs the league season to be on.
	/// </summary>
	void MovePVPTeamMatch(int callUserAuthIndex, eBattleModeType battleModeType)
	{
		if (false == BLUtils.IsOpenContentsBaseTeamLevel(eBattleModeType.Warrior_Hall_Main)) {
			BLUtils.CreateCloseContentPop(eBattleModeType.Warrior_Hall_Main, () => {});
			return;
		}
		// 에레나 일경우 리그시즌을 체크합니다.
		if (   eBattleModeType.Warrior_Hall_FreeMatch_AttDef != battleModeType
			&& eBattleModeType.Warrior_Hall_FreeMatch_Domin != battleModeType) {
			//리그시즌일때
			Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Warrior_Hall_Main, (o => {
				var season = QueryData._Pvp.GetLeagueSeasonTimeInfo(eBattleModeType.Warrior_Hall_League_Main);
				if (null == season || 0 == season.season_on_off) {
					BLUtils.CreateDialoguePopInstance(DataString.GetUIString("league_invite_message_season_end"));
					return;
				}
				MovePVPTeamMatchScene(callUserAuthIndex, battleModeType);
			}));
		} else {
			MovePVPTeamMatchScene(callUserAuthIndex, battleModeType);
		}
	}

	/// <summary>
	/// Rune info is fetched before the scene change, and the move happens in its callback.
	/// </summary>
	void MovePVPTeamMatchScene(int callUserAuthIndex, eBattleModeType battleModeType)
	{
		Network.ServerControl._RealServer.RuneInfo(result => {
			UIManager._Instance.MovePVPTeamMatchingScene(battleModeType, false, callUserAuthIndex);
		});
	}

	bool CanEnterPVPTeamBattle()
	{
		return SingletonMono<SceneLoader>.Instance.CanEnterPVPTeamMatch();
	}

	/// <summary>
	/// Stores the result callback; OnPVPInvite's own echo or OnPVPInviteRefuse calls it.
	/// </summary>
	public void SendPVPTeamInvite(eBattleModeType battleModeType, string friendNickName, Action<bool> result)
	{
		string command = BLUtils.MakeChatCmdText( "battleMode", (int)battleModeType);
		ServerControl._ChatWSocketServer.Send_PVPInvite(QueryData._HeroInfo._MemberInfo.nickname, QueryData._HeroInfo._MemberInfo.auth_idx.ToString(), friendNickName, command, QueryData._HeroInfo.GetVipLevel());
		_onFinish = result;
	}
	
	#region PVP Team Setting

	/// <summary>
	/// Keyed 10 and 11. Lookups cast a message type to int, so only types with those values are
	/// found; any other type throws KeyNotFoundException.
	/// </summary>
	Dictionary<int, string>	_teamTableString = new Dictionary<int, string>();
	Dictionary<int, string>	_quickMsg = new Dictionary<int, string>();

	/// <summary>
	/// Arena death match and tag match use all chat; every other mode uses team chat.
	/// </summary>
	public void SetBattleModeMessageType(eBattleModeType mode)
	{
		_battleMode = mode;
		SetMessageType(GetPVPMessageTypeToBattleModType(mode));
		SetPVPTeamPopList(_currentMessageType);
	}

	eBattleModeType	_battleMode;
	eChatMessageType GetPVPMessageTypeToBattleModType(eBattleModeType mode)
	{
		return (eBattleModeType.Arena_DeathMatch == mode || eBattleModeType.Arena_TagMatch == mode) ? eChatMessageType.PVP_ALL_Chat : eChatMessageType.PVP_Team_Chat;
	}

	/// <summary>
	/// The macro count comes from the balance table; with a count of 3 it loads keys 1 to 3 from
	/// Chat_Warrior_Hall_Macro_1 to Chat_Warrior_Hall_Macro_3.
	/// </summary>
	void SetTableData()
	{
		_teamTableString.Clear();
		_quickMsg.Clear();

		_teamTableString.Add(10, DataString.GetUIString("Chat_Warrior_Hall_Team"));
		_teamTableString.Add(11, DataString.GetUIString("Chat_Warrior_Hall_All"));

		int _count = GameData.GetBalanceTableValueByInt(DataForm.Balance.Chat_Macro_Value);
		for (int i = 0; i < _count; i++) {
			int idx = i + 1;
			string tableString = string.Format("Chat_Warrior_Hall_Macro_{0}", idx);
			_quickMsg.Add(idx, DataString.GetUIString(tableString));
		}
	}

	/// <summary>
	/// The popup data is the int key from _teamTableString, cast back to a message type.
	/// </summary>
	public void OnPopListChangeTeam()
	{
		if (null != _model._teamPopList.data) {
			SetMessageType((eChatMessageType)_model._teamPopList.data);
			SetPVPTeamPopList(_currentMessageType);
		}
	}

	/// <summary>
	/// Writes the macro text straight into _chatValue and the field without running CheckText.
	/// </summary>
	public void OnPopListChangeQuickMsg()
	{
		if (null != _model._quickPopList.data) {
			_chatValue = _quickMsg[(int)_model._quickPopList.data];
			_currentInput.value = _chatValue;
		}
	}

	void SetPVPTeamPopList(eChatMessageType type)
	{
		if (null != _model._teamPopList) _model._teamPopList.value = _teamTableString[(int)type];
	}

	public void SetPVPInfo()
	{
		ClearPVPChatWindow();
		SetTableData();
		SetupPopList(_model._teamPopList, _teamTableString);
		SetupPopList(_model._quickPopList, _quickMsg);

		SetPVPTeamPopList(eChatMessageType.PVP_Team_Chat);
	}

	/// <summary>
	/// Besides clearing PVP rows and input, it sets the current type to team chat unless it is
	/// already a PVP type, so SetActiveTab has to follow to map it back for web tabs.
	/// </summary>
	void ClearPVPChatWindow()
	{
		foreach (var msg in _tabChatDataDic[eChatTabType.PVP]) {
			DestroyImmediate(msg.gameObject);
		}
		_tabChatDataDic[eChatTabType.PVP].Clear();
		ClearSmallChat(eChatMessageType.PVP_Team_Chat);
		ClearInput(eChatTabType.PVP);
		if (eChatMessageType.PVP_Team_Chat != _currentMessageType
		&& eChatMessageType.PVP_ALL_Chat != _currentMessageType) {
			_currentMessageType = eChatMessageType.PVP_Team_Chat;
		}
	}

	void SetPVPChatListWindow(PVP.PVPChatData data, bool isReposion)
	{
		AddPVPChatMessage(data);
	}

	#endregion

	string GetPVPTeamText(eChatMessageType team)
	{
		return team == eChatMessageType.PVP_Notice ? DataString.GetUIString("main_top_menu_notic") : _teamTableString[(int)team];
	}


	/// <summary>
	/// The message is "prefix : text" split at the first colon. Only the part after it is shown,
	/// and with no colon the line is empty. The color is found by matching the team number to a
	/// message type.
	/// </summary>
	void SetPVPSmallChatWindow(PVP.PVPChatData data)
	{
		var color = _model._chatColor.Find(o => (int)o._messageType == data.team);
		var msgData = string.Empty;
		var splitDatas = data.msg.Split(new char[] { ':' }, 2);
		if (splitDatas.Length >= 2) { 
			msgData = splitDatas[1];
		}

		_model._miniChatNotice._chatData.SetUp((eChatMessageType)(int)data.team, eChatTabType.PVP, msgData, data.nickName, color._color, true);
		_model._miniChatNotice.SetupPVPChatData(true);
		SetSmallWindow(true, true);
	}

	/// <summary>
	/// For "VIP 3 : hi" the part before the colon splits on spaces into "VIP", "3", "", so the VIP
	/// level is "3" and the message is " hi" with its leading space. Rows are trimmed and restacked
	/// like AddChatMessageObject, but without the socket readiness check.
	/// </summary>
	void AddPVPChatMessage(PVP.PVPChatData data)
	{
		var findTab		= _model._tabModel.Find(o => o._tabType == eChatTabType.PVP);
		var color		= _model._chatColor.Find(o => (int)o._messageType == data.team);

		var go			= BLUtils.CopyGameObjectWithParent(_model._chatObject, findTab._grid.gameObject);
		var chatObj		= go.GetComponent<ChatObject>();

		string msgData	= string.Empty;
		string vipLvl	= "0";
		var splitDatas	= data.msg.Split(new char[] { ':' }, 2);
		if (splitDatas.Length >= 2) {
			vipLvl	= splitDatas[0].Split(new char[]{' '})[1];
			msgData	= splitDatas[1];
		}

		chatObj._chatData.SetUp((eChatMessageType)(int)data.team, eChatTabType.PVP, msgData, data.nickName, color._color, true);
		chatObj._chatData._vipLevel = vipLvl;
		chatObj.SetupPVPChatData(false);

		CheckChatMessageCount(eChatTabType.PVP);

		_tabChatDataDic[eChatTabType.PVP].Add(chatObj);

		if (_tabChatDataDic[eChatTabType.PVP].Count == 1) {
			RePositionChatMessage(_model._ImmediateScroll, eChatTabType.PVP);
		} else {
			RePositionChatMessage(_model._defaultScrollStrength, eChatTabType.PVP);
		}

		if( _activeTab != eChatTabType.PVP )
		{
			findTab._tabAlarm.SetActive( true );
		}
	}

	/// <summary>
	/// Uses the popup's choice when there is one, and otherwise derives it from the last battle
	/// mode.
	/// </summary>
	void SetDefaultChatType()
	{
		if (null == _model._teamPopList.data) {
			_currentMessageType = GetPVPMessageTypeToBattleModType(_battleMode);
		} else {
			_currentMessageType = (eChatMessageType)_model._teamPopList.data;
		}
		SetPVPTeamPopList(_currentMessageType);
	}

	/// <summary>
	/// Prefixes the localized VIP label and " : ", which AddPVPChatMessage splits off again. Any
	/// non-PVP type is replaced first, and the type is sent as a byte.
	/// </summary>
	protected void PVPChatSend()
	{
		string vipLvl = DataString.GetUIString("VIP_User_Grade", new string[]{"<>value<>", BLUtils.SetCommaString(QueryData._HeroInfo.GetVipLevel())});
		string sMsg = string.Format("{0} : {1}", vipLvl, _chatValue);

		if (eChatMessageType.PVP_ALL_Chat != _currentMessageType && eChatMessageType.PVP_Team_Chat != _currentMessageType) {
			SetDefaultChatType();
		}

		PVP.NetWorker.Instance.CN_Chat((byte)_currentMessageType, sMsg);
		ClearCurrentInput();
	}

	void RegistPVPChatSend()
	{
		PVP.NetWorker.Instance._CallbackControl.Set(PVP.CallbackName.OnChat, (o) => {
			SetPVPChatData((PVP.PVPChatData)o);
		});
	}

	void RegistPVPChatNotify()
	{
		PVP.NetWorker.Instance._CallbackControl.Set(PVP.CallbackName.OnChatNotify, (o) => {
			SetPVPChatData((PVP.PVPChatData)o);
		});
	}

	/// <summary>
	/// Each message goes both to the small window, which auto-hides after three seconds, and to the
	/// PVP list.
	/// </summary>
	void SetPVPChatData(PVP.PVPChatData data)
	{
		SetPVPSmallChatWindow(data);
		SetPVPChatListWindow(data, eChatWindowStyle.Full == _windowStyle && eChatTabType.PVP == _activeTab);
	}

	#endregion

	void SetCheatKey(bool isOn)
	{
	}

	private string GetWhisperSaveFileName()
	{
		return "whisperlist__";
	}

	/// <summary>
	/// Writes entries as "authId:nick" joined by commas, for example "12:nickA,34:nickB", in popup
	/// order.
	/// </summary>
	private void SaveWhisperUserList()
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < _wisperTargetPopList.itemData.Count; ++i) {
			sb.Append(string.Format("{0}:{1}", _wisperTargetPopList.itemData[i].ToString(), _wisperTargetPopList.items[i]));
			if (i != _wisperTargetPopList.itemData.Count - 1) {
				sb.Append(",");
			}
		}

		BLUtils.SaveUserDataIndependence(sb.ToString(), GetWhisperSaveFileName());
	}
	/// <summary>
	/// Returns true when no popup list is assigned.
	/// </summary>
	bool HaveWhisperUser(string userAuthID)
	{
		if (null == _wisperTargetPopList) return true;

		return _wisperTargetPopList.itemData.Contains(userAuthID);
	}

	/// <summary>
	/// A null load means nothing was saved. Each entry goes through AddWhisperChatData, so the last
	/// one loaded ends up as the current target.
	/// </summary>
	private void LoadWhisperUserList()
	{
		string UserListString = BLUtils.LoadUserDataIndependence(GetWhisperSaveFileName());
		if (null != UserListString) {
			string[] UserList = UserListString.Split(',');

			foreach (var element in UserList) {
				if (element.Trim() != string.Empty) {
					string[] userinfo = element.Split(':');
					AddWhisperChatData(userinfo[0], userinfo[1]);
				}
			}
		}
	}

	public UIPopupList	_wisperTargetPopList;
	public UILabel		_nonWisperFriendNickName;

	/// <summary>
	/// SetWhisper replaces these with empty strings, which WebSocketChatSend treats as no target.
	/// </summary>
	string _whisperToAuthIDx			= "0";
	string _whisperNickName			= "0";

	/// <summary>
	/// Resets the target, empties the list, shows the no-target hint, then reloads the saved list.
	/// </summary>
	void SetWhisper()
	{
		_whisperToAuthIDx	 = string.Empty;
		_whisperNickName	 = string.Empty;
		_wisperTargetPopList.Clear();
		_nonWisperFriendNickName.gameObject.SetActive(true);

		LoadWhisperUserList();
	}

	/// <summary>
	/// The given user always becomes the current target; the hint is hidden and the list saved only
	/// when the user was not already in the list.
	/// </summary>
	void AddWhisperChatData(string userID, string nickName)
	{
		_whisperToAuthIDx = userID;
		_whisperNickName = nickName;
		if (AddWhisperTargets(userID, nickName)) {
			_nonWisperFriendNickName.gameObject.SetActive(false);
			SaveWhisperUserList();
		}
	}

	/// <summary>
	/// Makes the user the target, puts the name on the label, switches to the whisper tab in full
	/// style, then checks that tab's toggle if it is active in the hierarchy.
	/// </summary>
	public void ShowDirectWhisperWindow(string authIdx, string nickName)
	{
		AddWhisperChatData(authIdx.ToString(), nickName);
		_model._labelWisperNickName.text = nickName;
		SetActiveTab(eChatTabType.Wisper);
		SetWindowStyle(eChatWindowStyle.Full);
		int activeTabIdx = _model._tabModel.FindIndex(o => o._tabType == _activeTab);
		if (-1 == activeTabIdx)return;

		var tabModel = _model._tabModel[activeTabIdx];
		if ( tabModel._tabToogle.gameObject.activeInHierarchy )
			_model._tabModel[activeTabIdx]._tabToogle.value = true;
	}

	/// <summary>
	/// Duplicates are refused. With ten entries already present, the second entry (index 1) is
	/// removed before adding, so the first stays: A to J plus K leaves A, C to J, K.
	/// </summary>
	bool AddWhisperTargets(string authIdx, string nickName)
	{
		if (!_wisperTargetPopList.itemData.Contains(authIdx)) {
			if (10 <= _wisperTargetPopList.itemData.Count) {
				_wisperTargetPopList.RemoveItemByData(_wisperTargetPopList.itemData[1]);
			}
			_wisperTargetPopList.AddItem(nickName, authIdx);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The item data holds the account id and the visible value the nickname.
	/// </summary>
	public void OnWisperPopListChange()
	{
		_whisperToAuthIDx = (string)_wisperTargetPopList.data;
		_whisperNickName = _wisperTargetPopList.value;
	}
}
