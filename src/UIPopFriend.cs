/*
 * Drives a three-tab friend popup (friends, incoming requests, recommendations) on top of the
 * shared FriendControll singleton and its friend system. Create reads limits from the friend
 * table, fills the two sort dropdowns and registers response callbacks that Exit removes again.
 * Most user actions only send a request, and the matching response callback calls RefreshUI.
 * RefreshUI toggles the tab objects, rebuilds _friendList from the server lists for the current
 * tab, sorts it with the current eSortKind and hands it to the grid, whose items call back into
 * the per-friend handlers. _currentSendType is set around each request so the shared response
 * callbacks can pick the single or batch notice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UIDataModel;
using static Network.FriendSystem;
using PacketModel;

public class UIPopFriend : UIBaseModel 
{
	/// <summary>
	/// Empty-state placeholders, one per tab, shown by SetTabObject when that tab's source list has
	/// no entries.
	/// </summary>
	public GameObject			_noHasFriend;
	public GameObject			_noRequestFriend;
	public GameObject			_noRecommendFriend;
	public UIBaseGrid			_friendGrid;
	public UILabel				_friendCount;
	public UILabel				_friendwaitCount;
	/// <summary>
	/// Tab content roots indexed by eFriendInfoType value minus one; SetTabObject activates only
	/// the current one.
	/// </summary>
	public List<GameObject>		_tabObjects = new List<GameObject>();
	public List<GameObject>		_tabBtnObjects = new List<GameObject>();
	public UIInput				_inputField;
	public GameObject			_dotLine;
	public UIButtonToogle		_sendAllEnergyBtn;
	public UIButtonToogle		_receiveAllEnergyBtn;
	public UIButtonToogle		_acceptAllBtn;
	public UIButtonToogle		_deniaiAllBtn;
	public UIButtonToogle		_requestAllBtn;
	/// <summary>
	/// Badge objects: index 0 follows CheckEnableReceiveEnergy and index 1 follows
	/// IsHaveFriendRequest, so at least two entries are required.
	/// </summary>
	public List<GameObject>		_notiObjs = new List<GameObject>();
	public UIPopupList			_sortKindList;
	public UIPopupList			_sortStyleList;
	/// <summary>
	/// Each value is a kind plus a style from eSortStr, e.g. TeamLv 10 + Dn 1 = 11 = TeamLvDn, and
	/// Login 20 + Up 0 = 20 = LoginUp.
	/// </summary>
	private enum eSortKind
	{
		None = 0,
		TeamLvUp = 10,
		TeamLvDn = 11,
		LoginUp = 20,
		LoginDn = 21,
	}
	/// <summary>
	/// Keys of _sortStr: Up and Dn are style offsets, TeamLv and Login are kind bases, so adding
	/// one of each gives an eSortKind value.
	/// </summary>
	private enum eSortStr
	{
		Up = 0,
		Dn,

		TeamLv = 10,
		Login = 20,
	}

	/// <summary>
	/// Limits read once in Create from the friend info table: friend cap, energy per gift, cap on
	/// energy received, and cap on pending requests.
	/// </summary>
	private int						_maxFriendCount;
	private int						_energyValue;
	private int						_maxReceiveEnergy;
	private int						_maxFriendWaitCount;
	/// <summary>
	/// Energy total shown by the receive-all notice; computed in BtnClick_RecieveAllEnergy before
	/// the request and read when the response arrives.
	/// </summary>
	private int						_possibleGetPoint;

	/// <summary>
	/// Maps sort keys to localized labels; the dropdowns hold the same strings, so FindSortKey can
	/// map a selected label back to its key.
	/// </summary>
	private Dictionary<eSortStr, string>	_sortStr = new Dictionary<eSortStr, string>();

	/// <summary>
	/// Last searched nickname, kept because the input is cleared right after the search is sent;
	/// used by the not-found notice.
	/// </summary>
	private string					_currentNickName;
	private eFriendInfoType			_currentInfoType = eFriendInfoType.GameFriend;
	/// <summary>
	/// Read by the response callbacks to choose between the single and the batch notice.
	/// </summary>
	private eFriendSendType			_currentSendType;
	/// <summary>
	/// Sort applied on every refresh; FriendInfoSort overwrites it with the last sort used.
	/// </summary>
	private eSortKind				_currentSort = eSortKind.TeamLvDn;

	private FriendControll			_control;
	/// <summary>
	/// Display rows for the current tab, rebuilt from the server lists by SetData and passed to the
	/// grid by CreateGrid.
	/// </summary>
	private List<FriendInfo>		_friendList = new List<FriendInfo>();

	/// <summary>
	/// These two start at the keys of the labels first shown by SetSortStr (TeamLv and Dn), so
	/// until a list raises its change event, the other list's pick is paired with that key.
	/// </summary>
	private int	_kindIdx = (int)eSortStr.TeamLv;
	private int	_styleIdx = (int)eSortStr.Dn;

	public override void Create()
	{
		base.Create();

		// Table values are cached in fields here and not read again while the popup is open.
		_maxFriendCount = GameData.GetTable<DataTable.Friends_Info>().FindValue("MaxMember");
		_energyValue = GameData.GetTable<DataTable.Friends_Info>().FindValue("EnergyGift_Value");
		_maxReceiveEnergy = GameData.GetTable<DataTable.Friends_Info>().FindValue("EnergyGift_MaxValue");
		_maxFriendWaitCount = GameData.GetTable<DataTable.Friends_Info>().FindValue("AcceptMember");

		_control = FriendControll._Instance;

		// Must run before any sort change, since FindSortKey reads _sortStr; a second call would
		// throw on the duplicate Dictionary.Add keys.
		SetSortStr();

		FriendSystemAddCallBack();
	}

	public override void Exit()
	{
		base.Exit();

		FriendSystemRemoveCallBack();
		_control.ClearUseList();
	}

	private void SetSortStr()
	{
		_sortStr.Add(eSortStr.TeamLv, DataString.GetUIString("GameFriends_UI_TeamLevel"));
		_sortStr.Add(eSortStr.Login, DataString.GetUIString("GameFriends_UI_LastLogIn"));
		_sortStr.Add(eSortStr.Up, DataString.GetUIString("GameFriends_UI_Sort_Ascending"));
		_sortStr.Add(eSortStr.Dn, DataString.GetUIString("GameFriends_UI_Sort_Descending"));

		// Only two kinds and two styles are offered, so the reachable sums are 10, 11, 20 and 21.
		_sortKindList.AddItem(_sortStr[eSortStr.TeamLv]);
		_sortKindList.AddItem(_sortStr[eSortStr.Login]);
		_sortKindList.value = _sortStr[eSortStr.TeamLv];

		_sortStyleList.AddItem(_sortStr[eSortStr.Up]);
		_sortStyleList.AddItem(_sortStr[eSortStr.Dn]);
		_sortStyleList.value = _sortStr[eSortStr.Dn];
	}

	private void FriendSystemAddCallBack()
	{
		_control._FriendSystem.AddCallback(CallbackName.FriendInfo, FriendInfoProtocolCallBack);
		// Wait-list and recommendation responses share one handler, which only refreshes.
		_control._FriendSystem.AddCallback(CallbackName.FriendWaitInfo, RecommendListCallBack);
		_control._FriendSystem.AddCallback(CallbackName.FriendRecommendList, RecommendListCallBack);
		_control._FriendSystem.AddCallback(CallbackName.FirendAdd, FriendAcceptProtocolCallBack);
		_control._FriendSystem.AddCallback(CallbackName.FriendWaitDel, FriendDeniaiProtocolCallBack);
		_control._FriendSystem.AddCallback(CallbackName.FriendFind, SendFriendFindtProtocolCallBack);
		_control._FriendSystem.AddCallback(CallbackName.FriendPointSend, SendEnergyProtocolCallBack);
		_control._FriendSystem.AddCallback(CallbackName.FriendPointReceive, ReceiveEnergyProtocolCallBack);
	}

	/// <summary>
	/// Each name registered in FriendSystemAddCallBack is cleared here, so a callback name added
	/// there must also be listed here.
	/// </summary>
	private void FriendSystemRemoveCallBack()
	{
		_control._FriendSystem.RemoveCallbackAll(CallbackName.FriendInfo);
		_control._FriendSystem.RemoveCallbackAll(CallbackName.FriendWaitInfo);
		_control._FriendSystem.RemoveCallbackAll(CallbackName.FriendRecommendList);
		_control._FriendSystem.RemoveCallbackAll(CallbackName.FirendAdd);
		_control._FriendSystem.RemoveCallbackAll(CallbackName.FriendWaitDel);
		_control._FriendSystem.RemoveCallbackAll(CallbackName.FriendFind);
		_control._FriendSystem.RemoveCallbackAll(CallbackName.FriendPointSend);
		_control._FriendSystem.RemoveCallbackAll(CallbackName.FriendPointReceive);
	}

	public void Setup()
	{
		InitGrid();
	}

	private void InitGrid()
	{
		// Setup is meant to be called once: each call adds another OnClickFriend subscription.
		_friendGrid._onClickActionGameObject += OnClickFriend;
	}

	public void OnChangeSortKind()
	{
		// The new kind key is paired with the style key kept from the last style change, e.g.
		// Login 20 with Dn 1 gives 21, LoginDn. An unmatched label gives 0, and a sum with no
		// eSortKind case makes the comparer treat every row as equal.
		_kindIdx = FindSortKey(_sortKindList.value);
		eSortKind sort = (eSortKind)(_kindIdx + _styleIdx);
		RefreshGrid(sort);
	}

	public void OnChangeSortStyle()
	{
		// Mirror of OnChangeSortKind: the new style key is added to the stored kind key.
		_styleIdx = FindSortKey(_sortStyleList.value);
		eSortKind sort = (eSortKind)(_kindIdx + _styleIdx);
		RefreshGrid(sort);
	}

	/// <summary>
	/// Linear search over the four labels; if two labels were identical, the key enumerated first
	/// would win.
	/// </summary>
	private int FindSortKey(string value)
	{
		foreach (eSortStr key in _sortStr.Keys)
		{
			if (_sortStr[key] == value)
				return (int)key;
		}

		return 0;
	}

	static System.Action<GameObject> dib; private void OnClickFriend( GameObject obj) {
				FriendInfoListItem item = obj.GetComponent<FriendInfoListItem>();
				FriendInfo info = item.GetFriendInfo();
				// Requests the tapped friend's profile; the reply opens the user info popup
				// through AnotherUserInfoProtocolCallBack.
				_control._FriendSystem.RequestAnotherInfo(info._authIdx, AnotherUserInfoProtocolCallBack);
	}


	/// <summary>
	/// Rebuilds _friendList for the current tab and updates that tab's counter, divider and bulk
	/// buttons. The friend tab fills the list only inside the online-status callback, while the
	/// other two tabs fill it before returning.
	/// </summary>
	private void SetData()
	{
		_friendList.Clear();
		switch (_currentInfoType)
		{
			case eFriendInfoType.GameFriend:
				{
					// With no friends only the count label is set; _friendList stays empty and the
					// divider and energy buttons keep their previous state.
					if( 0 >= _control._FriendSystem._FriendList.Count ){
						BLUtils.SetLabelText( _friendCount, string.Format( "{0}/{1}", _control._FriendSystem._FriendList.Count, _maxFriendCount ) );
						return;
					}
					// Nicknames, in friend-list order, are what the online check is queried with.
					List<string> idList = new List<string>();
					foreach( PacketModel.FriendList e in _control._FriendSystem._FriendList ){
						idList.Add( e.nickname );
					}
					
					// The callback walks the same friend list again and pairs results by position,
					// so result[count] must line up with idList; a null or empty result leaves
					// every friend at _onLine 0.
					UIManager._Instance.RequestCheckUserOnLine( idList, (object resultObject)=> {
						List<WebSocketChat.OnLineUserInfo> result = resultObject as List<WebSocketChat.OnLineUserInfo>;
						int count = 0;
						foreach( PacketModel.FriendList e in _control._FriendSystem._FriendList ){
							FriendInfo info = CreateFriendInfo(
								(eUnitName)e.delegate_hero_idx,
								e.nickname,
								e.level,
								e.friend_auth_idx,
								e.login_time,
								_currentInfoType, e.vip_level, e.guild_name );

							info.export_point = e.export_point;
							info.import_point = e.import_point;
							info._onLine = 0;
							if( null != result && result.Count > 0 ){
								info._onLine = result[ count ].onLine;
								count++;
							}
							_friendList.Add( info );
						}
					  
						BLUtils.SetLabelText( _friendCount, string.Format( "{0}/{1}", _control._FriendSystem._FriendList.Count, _maxFriendCount ) );
						BLUtils.SetGameObjectActive( _dotLine, ( _control._FriendSystem._FriendList.Count > 0 ) );
						_sendAllEnergyBtn.Setup( checkEnableSendEnergy() );
						_receiveAllEnergyBtn.Setup( CheckEnableReceiveEnergy() );

						// The grid is rebuilt here because the rows are only added inside this
						// callback.
						RefreshGrid(_currentSort);		
					});
					
				}
				break;
			case eFriendInfoType.FriendRequestWait:
				{
					foreach (FriendWaitList e in _control._FriendSystem._FriendWaitList)
					{
						FriendInfo info = CreateFriendInfo(
							(eUnitName)e.delegate_hero_idx,
							e.nickname,
							e.level,
							e.auth_idx,
							e.login_time,
							_currentInfoType, e.vip_level, e.guild_name );
						_friendList.Add( info );
					}

					BLUtils.SetLabelText( _friendwaitCount, string.Format( "{0}/{1}", _control._FriendSystem._FriendWaitList.Count, _maxFriendWaitCount ) );
					BLUtils.SetGameObjectActive( _dotLine, ( _control._FriendSystem._FriendWaitList.Count > 0 ) );
					// Bulk accept and deny are enabled only while requests are pending.
					_acceptAllBtn.Setup( _control._FriendSystem._FriendWaitList.Count > 0 );
					_deniaiAllBtn.Setup( _control._FriendSystem._FriendWaitList.Count > 0 );
				}
				break;
			case eFriendInfoType.RecommendFriend:
				{
					foreach( FriendRecommList e in _control.GetRecommandList() )
					{
						FriendInfo info = CreateFriendInfo(
							(eUnitName)e.delegate_hero_idx, 
							e.nickname,
							e.level,
							e.auth_idx,
							e.login_time,
							_currentInfoType, e.vip_level, e.guild_name );
						_friendList.Add( info );
					}

					BLUtils.SetGameObjectActive( _dotLine, ( _control.GetRecommandList().Count > 0 ) );
					_requestAllBtn.Setup( _control.GetRecommandList().Count > 0 );
				}
				break;
		}
	}

	/// <summary>
	/// Copies the fields common to all three server row types into one display row; point and
	/// online fields are set by the caller where needed.
	/// </summary>
	private FriendInfo CreateFriendInfo(eUnitName unit, string nickname, int teamLv, long authIdx, int loginTime, eFriendInfoType type, int vipLevel, string guildName)
	{
		FriendInfo info = new FriendInfo();
		info._leaderUnit = unit;
		info._name = nickname;
		info._teamLv = teamLv;
		info._authIdx = authIdx;
		info._loginTime = loginTime;
		info._type = type;
		info._vipLevel = vipLevel;
		info._guildName = guildName;

		return info;
	}

	private void CreateGrid()
	{
		// The grid takes an ArrayList, so the typed rows are copied into one.
		System.Collections.ArrayList dataList = new System.Collections.ArrayList();
		_friendList.ForEach( ( obj ) => { dataList.Add( obj ); } );
		_friendGrid.SetData(dataList);

		// Handlers are attached after SetData so they reach the items the grid now holds; every
		// item is cast to FriendInfoListItem.
		List<UIGridBaseItem> gridItems = _friendGrid.GetAllItemObject();
		foreach (UIGridBaseItem item in gridItems)
		{
			FriendInfoListItem infoItem = item as FriendInfoListItem;
			infoItem.RegisterSendFriendRequestCallBack(SendRequestCallBack);
			infoItem.RegisterSendEnergyCallBack(SendEnergyCallBack);
			infoItem.RegisterReceiveEnergyCallBack(ReceiveEnergyCallBack);
			infoItem.RegisterFriendAcceptCallBack(FriendAcceptCallBack);
			infoItem.RegisterFriendDenialCallBack(FriendDeniaiCallBack);
		}
	}

	/// <summary>
	/// Sends one friend request from a recommendation row. Users who are already friends or already
	/// pending get a notice instead, are passed to UseRecommendUser and trigger a refresh.
	/// </summary>
	private void SendRequestCallBack(FriendInfo info)
	{
		if (IsHaveFriend(info._authIdx))
		{
			CreatePopNotice.FriendSendRequestAlreadyFriend();
			_control.UseRecommendUser(info._authIdx);
			RefreshUI();
			return;
		}

		if (isHaveWaitFriend(info._authIdx))
		{
			CreatePopNotice.FriendSendRequestAlreadyWaitFriend();
			_control.UseRecommendUser(info._authIdx);
			RefreshUI();
			return;
		}

		if (string.IsNullOrEmpty(info._authIdx.ToString()))
			return;

		_currentSendType = eFriendSendType.One;
		_control.UseRecommendUser(info._authIdx);
		// UseRecommendUser runs before the request is sent, so the row is marked whatever the
		// reply.
		_control._FriendSystem.RequestFriendWaitAdd(info._authIdx.ToString(), result =>
			{
				SendFriendRequestProtocolCallBack();
			});

		// The error handler is assigned, not added, replacing whatever handler the friend system
		// held; it shows the error message and always refreshes.
		_control._FriendSystem._OnError = (int errorKey) =>
			{
				Singleton<NetWorkErrorManager>._Instance.CreateInstanceErroeMsg( errorKey );
				// For this error code the row with the same auth index is also taken out of
				// _friendList before the refresh.
				if (errorKey == -10132) 
				{
					for (int i = 0; i < _friendList.Count; i++) 
					{
						if (_friendList[i]._authIdx == info._authIdx) 
						{
							_friendList.Remove(_friendList[i]);
						}
					}
				}
				RefreshUI();
			};
	}
		
	private void SendEnergyCallBack(FriendInfo info)
	{
		// Single actions pass the friend's auth index with 1; the batch versions pass 0 or a comma
		// list with 2.
		_control._FriendSystem.RequsetFriendPointSend( info._authIdx, 1);
		_currentSendType = eFriendSendType.One;
	}

	private void ReceiveEnergyCallBack(FriendInfo info)
	{
		// Checked locally first so no request is sent when nothing can be received or the cap is
		// already reached.
		if (!CheckEnableReceiveEnergy())
		{
			CreatePopNotice.ReceiveNotEnergy();
			return;
		}

		_control._FriendSystem.RequestFriendPointReceive( info._authIdx, 1);
		_currentSendType = eFriendSendType.One;
	}

	private void FriendAcceptCallBack(FriendInfo info)
	{
		// Accepting is blocked once the friend count reaches MaxMember, e.g. 50 of 50.
		if (_control._FriendSystem._FriendList.Count >= _maxFriendCount)
		{
			CreatePopNotice.FriendNotRequestAccept();
			return;
		}

		if (IsHaveFriend(info._authIdx))
		{
			CreatePopNotice.FriendSendRequestAlreadyFriend();
			return;
		}

		_control._FriendSystem.RequestFriendAdd( info._authIdx.ToString(), 1);
		_currentSendType = eFriendSendType.One;
	}

	private void FriendDeniaiCallBack(FriendInfo info)
	{
		_control._FriendSystem.RequestFriendWaitDel(info._authIdx.ToString(), 1);
		_currentSendType = eFriendSendType.One;
	}

	private bool CheckMyName()
	{
		// Returns false, after a not-found notice, when the input equals the player's own
		// nickname.
		if (QueryData._HeroInfo._MemberInfo.nickname == _inputField.value)
		{
			CreatePopNotice.FriendFindNoUser(_inputField.value);
			return false;
		}
		return true;
	}

	public void OnSubmitNickNameValue(string text)
	{
		_control.ClearUseList();
		// An empty submission asks for recommendations instead of searching; unlike
		// Btn_ClickFriendFind, no own-name check is made here.
		if (text.Equals(string.Empty))
		{
			_control._FriendSystem.RequestFriendRecommandList();
		}
		else
		{
			_control._FriendSystem.RequestFriendFind(_inputField.value);
			_currentNickName = _inputField.value;
			_inputField.value = string.Empty;
		}
	}

	public void Btn_ClickFriendFind()
	{
		_control.ClearUseList();
		if (_inputField.value.Equals(string.Empty) )
		{
			_control._FriendSystem.RequestFriendRecommandList();
			return;
		}

		// Searching for one's own nickname shows a dialogue and sends nothing.
		if (_inputField.value.Equals(QueryData._HeroInfo._MemberInfo.nickname))
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("GameFriends_Oneself_Search_Result"));
			return;
		}

		_control._FriendSystem.RequestFriendFind(_inputField.value);
		_currentNickName = _inputField.value;
		_inputField.value = string.Empty;
	}

	public void Btn_ClickGoRecommendTab()
	{
		SingletonMono< BLAudioPlayer >.Instance.PlaySound( eSoundID.UI_Voice_NpcRena_Friend_01, 1f );
		// Switches tabs by turning on the third toggle in NGUI's global toggle list, so the
		// recommend tab's toggle must sit at index 2.
		UIToggle.list[ 2 ].value = true;
	}

	/// <summary>
	/// Builds a comma-separated auth index list from the recommendations, skipping existing friends
	/// and pending users, marks each handled entry with UseRecommendUser, and sends one batch
	/// request.
	/// </summary>
	public void BtnClick_SendAllRequest()
	{
		string allIdx = string.Empty;
		List<FriendRecommList> recommandList = _control.GetRecommandList();
		for( int i = 0; i < recommandList.Count; i++ )
		{
			if (IsHaveFriend(recommandList[i].auth_idx))
			{
				_control.UseRecommendUser(recommandList[i].auth_idx);
				continue;
			}

			if (isHaveWaitFriend( recommandList[i].auth_idx ) == true ) {
				_control.UseRecommendUser( recommandList[ i ].auth_idx );
				continue;
			}

			if (string.IsNullOrEmpty(recommandList[i].auth_idx.ToString()))
				continue;
		
			// The comma is left off only after the list's last position, e.g. eligible users 11,
			// 12 and 13 give "11,12,13".
			allIdx += (i == recommandList.Count - 1) ? recommandList[i].auth_idx.ToString() : recommandList[i].auth_idx.ToString() + ",";
			_control.UseRecommendUser(recommandList[i].auth_idx);
		}

		_currentSendType = eFriendSendType.All;
		_control._FriendSystem.RequestFriendWaitAdd(allIdx, result =>
		{
			SendFriendRequestProtocolCallBack();	
		});
	}

	public void BtnClick_AllFriendAccept()
	{
		string allIdx = string.Empty;
		List<FriendWaitList> waitList = _control._FriendSystem._FriendWaitList;
		// Joins every pending auth index without filtering, e.g. 5 and 9 give "5,9"; an empty wait
		// list gives an empty string.
		for( int i = 0; i < waitList.Count; i++ )
			allIdx += (i == waitList.Count - 1) ? waitList[ i ].auth_idx.ToString() : waitList[ i ].auth_idx.ToString() + ",";
		_currentSendType = eFriendSendType.All;
		_control._FriendSystem.RequestFriendAdd( allIdx, 2 );
	}

	public void BtnClick_AllFriendDeniai()
	{
		string allIdx = string.Empty;
		List<FriendWaitList> waitList = _control._FriendSystem._FriendWaitList;
		for( int i = 0; i < waitList.Count; i++ )
			allIdx += (i == waitList.Count - 1) ? waitList[ i ].auth_idx.ToString() : waitList[ i ].auth_idx.ToString() + ",";
		_currentSendType = eFriendSendType.All;
		_control._FriendSystem.RequestFriendWaitDel( allIdx, 2 );
	}

	public void BtnClick_SendAllEnergy()
	{
		_currentSendType = eFriendSendType.All;
		// Batch send passes auth index 0 with 2 instead of a list of indices.
		_control._FriendSystem.RequsetFriendPointSend( 0, 2 );
	}

	public void BtnClick_RecieveAllEnergy()
	{
		if (!CheckEnableReceiveEnergy())
		{
			CreatePopNotice.ReceiveNotEnergy();
			return;
		}

		// Projects the batch receive total for the notice. Example: energy 5, cap 30, four friends
		// at import_point 2 and three at 1 give sumValue 20 and _possibleGetPoint 15; 35 exceeds
		// 30, so the notice shows 30 - 20 = 10.
		int sumValue = 0;
		_possibleGetPoint = 0;
		foreach( PacketModel.FriendList e in _control._FriendSystem._FriendList )
		{
			if( e.import_point == 2 )
				sumValue += _energyValue;
			if( e.import_point == 1 )
				_possibleGetPoint += _energyValue;
		}

		if (_maxReceiveEnergy < (sumValue + _possibleGetPoint))
			_possibleGetPoint = _maxReceiveEnergy - sumValue;

		_currentSendType = eFriendSendType.All;
		_control._FriendSystem.RequestFriendPointReceive( 0, 2 );
	}

	/// <summary>
	/// The four sort toggles only act when switched on; each rebuilds the rows, sorts with a fixed
	/// eSortKind and redraws.
	/// </summary>
	public void Btnclick_AscendingLoginTime(bool isCheck)
	{
		if (isCheck)
		{
			SetData();
			FriendInfoSort( eSortKind.LoginUp );
			CreateGrid();
		}
	}

	public void Btnclick_DscendingLoginTime(bool isCheck)
	{
		if (isCheck)
		{
			SetData();
			FriendInfoSort( eSortKind.LoginDn );
			CreateGrid();
		}
	}

	public void Btnclick_AscendingTeamLv(bool isCheck)
	{
		if (isCheck)
		{
			SetData();
			FriendInfoSort(eSortKind.TeamLvUp);
			CreateGrid();
		}
	}

	public void Btnclick_DscendingTeamLv(bool isCheck)
	{
		if (isCheck)
		{
			SetData();
			FriendInfoSort(eSortKind.TeamLvDn);
			CreateGrid();
		}
	}

	public void BtnClick_RecommendFriend()
	{
		_control.ClearUseList();
		_control._FriendSystem.RequestFriendRecommandList();
	}

	private void SetTabObject()
	{
		_tabObjects.ForEach((obj) => { obj.SetActive(false); });
		// The eFriendInfoType value minus one picks the tab, so _tabObjects must follow that
		// enum's order starting at value 1.
		_tabObjects[(int)_currentInfoType - 1].SetActive(true);

		switch (_currentInfoType)
		{
			case eFriendInfoType.GameFriend:
				_noHasFriend.SetActive(_control._FriendSystem._FriendList.Count <= 0);
				break;
			case eFriendInfoType.FriendRequestWait:
				_noRequestFriend.SetActive( _control._FriendSystem._FriendWaitList.Count <= 0 );
				break;

			case eFriendInfoType.RecommendFriend:
				_noRecommendFriend.SetActive( _control.GetRecommandList().Count <= 0 );
				break;
		}

		_notiObjs[0].SetActive(CheckEnableReceiveEnergy());
		_notiObjs[1].SetActive( _control._FriendSystem.IsHaveFriendRequest() );
	}

	public void TabBtn_Click()
	{
	}

	public void TabClick_GameFriend(bool isChecked)
	{
		if (!isChecked)
			return;

		_currentInfoType = eFriendInfoType.GameFriend;
		// Tab handlers only set the type and send a request; the response callback calls RefreshUI
		// to draw the tab.
		_control._FriendSystem.RequestFriendInfo();
	}

	public void TabClick_FriendAccept(bool isChecked)
	{
		if (!isChecked)
			return;

		_currentInfoType = eFriendInfoType.FriendRequestWait;
		_control._FriendSystem.RequestFriendWaitListInfo();
	}

	public void TabClick_FriendRecommand(bool isChecked)
	{
		if(!isChecked)
			return;

		_currentInfoType = eFriendInfoType.RecommendFriend;
		_control.ClearUseList();
		_control._FriendSystem.RequestFriendRecommandList();
	}

	/// <summary>
	/// Order matters: SetTabObject shows placeholders from the server lists, SetData rebuilds rows,
	/// then the stored sort is applied before drawing.
	/// </summary>
	public override void RefreshUI()
	{
		SetTabObject();
		SetData();
		RefreshGrid(_currentSort);
	}

	private void RefreshGrid( eSortKind sort )
	{
		FriendInfoSort(sort);
		CreateGrid();
	}

	public void FriendDeleteAndRefresh()
	{
		RefreshUI();
	}

	/// <summary>
	/// The packet lists are ignored; RefreshUI reads the lists held by _control._FriendSystem
	/// instead.
	/// </summary>
	private void RecommendListCallBack( List<PacketModel.MemberInfo> memberinfo, List<PacketModel.FriendList> list, List<PacketModel.FriendWaitList> list1, List<PacketModel.FriendRecommList> list2 )
	{
		RefreshUI();
	}

	private void FriendInfoProtocolCallBack( List<PacketModel.MemberInfo> memberinfo, List<PacketModel.FriendList> list, List<PacketModel.FriendWaitList> list1, List<PacketModel.FriendRecommList> list2 ){
		RefreshUI();
	}

	private void SendEnergyProtocolCallBack( List<PacketModel.MemberInfo> memberinfo, List<PacketModel.FriendList> list, List<PacketModel.FriendWaitList> list1, List<PacketModel.FriendRecommList> list2 )
	{
		RefreshUI();
		// Refresh runs before the notice; both notices show the table energy value, not a count of
		// friends.
		if( _currentSendType == eFriendSendType.One )
			CreatePopNotice.SendEnergy( _energyValue );
		else
			CreatePopNotice.SendAllEnergy( _energyValue );
	}

	private void ReceiveEnergyProtocolCallBack( List<PacketModel.MemberInfo> memberinfo, List<PacketModel.FriendList> list, List<PacketModel.FriendWaitList> list1, List<PacketModel.FriendRecommList> list2 ){
		UIManager._Instance.UpdateTopMenu();
		RefreshUI();

		// A batch receive shows the _possibleGetPoint computed before the request rather than the
		// table value.
		if( _currentSendType == eFriendSendType.One )
			CreatePopNotice.ReceiveEnergy( _energyValue );
		else
			CreatePopNotice.ReceiveAllEnergy( _possibleGetPoint );
	}

	private void FriendDeniaiProtocolCallBack( List<PacketModel.MemberInfo> memberinfo, List<PacketModel.FriendList> list, List<PacketModel.FriendWaitList> list1, List<PacketModel.FriendRecommList> list2 ){
		RefreshUI();
		if( _currentSendType == eFriendSendType.One )
			CreatePopNotice.FriendRequestDeniai();
		else
			CreatePopNotice.FriendRequestDeniaiAll();
	}

	private void FriendAcceptProtocolCallBack( List<PacketModel.MemberInfo> memberinfo, List<PacketModel.FriendList> list, List<PacketModel.FriendWaitList> list1, List<PacketModel.FriendRecommList> list2 ){
		RefreshUI();
		if( _currentSendType == eFriendSendType.One )
			CreatePopNotice.FriendRequestAccept();
		else
			CreatePopNotice.FriendRequestAcceptAll();
	}

	private void SendFriendRequestProtocolCallBack()
	{
		RefreshUI();
		if( _currentSendType == eFriendSendType.One )
			CreatePopNotice.FriendSendRequest();
		else
			CreatePopNotice.FriendSendRequestAll();
	}

	private void SendFriendFindtProtocolCallBack(List<PacketModel.MemberInfo> memberinfo, List<PacketModel.FriendList> list, List<PacketModel.FriendWaitList> list1, List<PacketModel.FriendRecommList> list2)
	{
		RefreshUI();
		// Search results are read from the recommendation list; an empty list means no match for
		// the saved nickname.
		if ( _control._FriendSystem._FriendRecommandList.Count == 0) 
		{
			CreatePopNotice.FriendFindNoUser(_currentNickName);
		}
		
	}

	private void AnotherUserInfoProtocolCallBack(PacketModel.MemberInfo anotherMemberInfo, PacketModel.RankingInfos rankingInfos, PacketModel.AnotherMemberHeroInfo heroInfo)
	{
		UIManager._Instance.ShowFriendUserInfoPop(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), anotherMemberInfo, rankingInfos, heroInfo, false, null); 
	}

	/// <summary>
	/// True when at least one friend has import_point 1 and the energy counted from import_point 2
	/// friends is still below the cap. Example: energy 5 and cap 30 with six friends at 2 give 30,
	/// so false even with receivable friends.
	/// </summary>
	private bool CheckEnableReceiveEnergy()
	{
		bool		receiveEnable = false;
		int			sumValue = 0;

		foreach( PacketModel.FriendList e in _control._FriendSystem._FriendList ){
			if( e.import_point == 2 )
				sumValue += _energyValue;
			if( e.import_point == 1 )
				receiveEnable = true;
		}

		return !( ( false == receiveEnable ) || ( _maxReceiveEnergy <= sumValue ) ); 
	}

	/// <summary>
	/// True as soon as one friend has export_point 0; an empty friend list gives false.
	/// </summary>
	private bool checkEnableSendEnergy()
	{
		foreach( PacketModel.FriendList _info in _control._FriendSystem._FriendList )
		{
			if( _info.export_point == 0)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Linear lookup by auth index in the friend list held by the friend system; isHaveWaitFriend
	/// does the same on the wait list.
	/// </summary>
	private bool IsHaveFriend(long authIdx)
	{
		List<PacketModel.FriendList> friendList = _control._FriendSystem._FriendList;

		foreach (PacketModel.FriendList _info in friendList)
		{
			if (_info.friend_auth_idx == authIdx)
				return true;
		}

		return false;
	}

	private bool isHaveWaitFriend(long authIdx)
	{
		List<PacketModel.FriendWaitList> waitList = _control._FriendSystem._FriendWaitList;

		foreach (PacketModel.FriendWaitList _info in waitList)
		{
			if (_info.auth_idx == authIdx)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Sorts _friendList in place and records the sort in _currentSort. Each kind breaks ties with
	/// the other field in the same direction, e.g. TeamLvDn puts level 30 before 20 and, between
	/// two level 30 rows, the larger login time first.
	/// </summary>
	private void FriendInfoSort(eSortKind type)
	{
		int				compareValue = 0;
		_currentSort = type;
		_friendList.Sort((xObj, yObj) =>
		{
			switch( type )
			{
				case eSortKind.TeamLvUp:
					compareValue = 0 == xObj._teamLv.CompareTo(yObj._teamLv) ? xObj._loginTime.CompareTo(yObj._loginTime) : xObj._teamLv.CompareTo(yObj._teamLv);
					return compareValue;
				case eSortKind.TeamLvDn:
					compareValue = 0 == yObj._teamLv.CompareTo(xObj._teamLv) ? yObj._loginTime.CompareTo(xObj._loginTime) : yObj._teamLv.CompareTo(xObj._teamLv);
					return compareValue;
				case eSortKind.LoginUp:
					compareValue = 0 == xObj._loginTime.CompareTo(yObj._loginTime) ? xObj._teamLv.CompareTo(yObj._teamLv) : xObj._loginTime.CompareTo(yObj._loginTime);
					return compareValue;
				case eSortKind.LoginDn:
					compareValue = 0 == yObj._loginTime.CompareTo(xObj._loginTime) ? yObj._teamLv.CompareTo(xObj._teamLv) : yObj._loginTime.CompareTo(xObj._loginTime);
					return compareValue;
			}
			// Any other value, including None, compares every pair as equal, so the order
			// List.Sort leaves is not defined.
			return 0;
		});
	
	}
}
