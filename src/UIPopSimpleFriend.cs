/*
 * A popup that shows another player's profile: representative hero, stars, levels, guild, server
 * and three rank entries, with buttons for a friend request, a whisper and friend removal. Each
 * SetData overload copies its packet into private fields and then calls Setup, which fills
 * defaults for missing hero values and runs each display step. The button handlers read those
 * fields later, so SetData must run before any button is used. Closing removes the back-key
 * handler that Setup registered and destroys the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using Network;
using QueryForm;
using DataForm;
using DataTable;
using PacketModel;

/// <summary>
/// One row of the rank grid: which content it belongs to, plus its rank and point.
/// </summary>
public class AnotherUserRankInfo
{
	public int _uiFlowIndex;
	public int _rank;
	public int _point;
}

public class UIPopSimpleFriendInfo : UIBaseModel
{
	public UILabel _nickanme;
	public UILabel _vipLv;
	public UILabel _teamLv;
	public UILabel _guildName;
	public UILabel _heroName;
	public UILabel _authIdx;
	public UIGagueInfo _expInfo;
	public GameObject _anchorHeroSpine;
	public UIHeroSpine _uiHeroSpine;
	public GameObject[] _starList;
	public GameObject _btnFriendSendRequest;
	public GameObject _btnFriendDelete;
	public UIBaseGrid _rankGrid;
	public GameObject _serverInfo;
	public UILabel _serverName;
	public GameObject _disableBtn;
	public UILabel _disableLabel;
	public UIButtonToogle _friendRequest;
	public UIButtonToogle _wisper;
	public UIButtonToogle _friendDelete;

	private int _heroLevel;
	private int _heroIdx;
	private int _heroStarIdx;
	private int _heroPromotion;
	private int _heroWeapoinSkin;
	/// <summary>
	/// The shown player's server and account, compared with the local member to decide whether the
	/// buttons are disabled.
	/// </summary>
	private int _server_Idx;
	/// <summary>
	/// SetFriendButton treats 1 or more as a friend and 0 as not a friend.
	/// </summary>
	private int _isFriend;
	private long _auth_Idx;
	private string _nickName;
	private string _guildNameValue;
	private bool _isOtherServer;

	private PacketModel.RankingInfos _rankInfo;
	public Action _OnWisper = () => { };

	public override void Exit()
	{
		base.Exit();
		Destroy(gameObject);
	}

	public void SetData(PacketModel.MemberInfo memberInfo, PacketModel.RankingInfos rankInfo, PacketModel.AnotherMemberHeroInfo heroInfo, bool isOtherServer, bool hideRequestFriend = false, bool hideWisper = false)
	{
		_isOtherServer = isOtherServer;
		_server_Idx = memberInfo.server_idx;
		_auth_Idx = memberInfo.auth_idx;
		_nickName = memberInfo.nickname;
		_heroLevel = heroInfo.hero_level;
		_heroIdx = heroInfo.hero_seq;
		_rankInfo = rankInfo;
		_heroStarIdx = heroInfo.hero_star;
		_heroPromotion = heroInfo.hero_grade;
		_heroWeapoinSkin = heroInfo.skin_idx;
		_guildNameValue = heroInfo.guild_name;
		_isFriend = heroInfo.is_friend;

		Setup(memberInfo.nickname, memberInfo.level, memberInfo.vip_level);

		// In this overload, hiding the request also hides the delete button; the ranking overload
		// hides only the request.
		if (hideRequestFriend)
		{
			_friendRequest.Setup(false, null);
			_friendDelete.Setup(false, null);
		}

		if (hideWisper)
		{
			_wisper.Setup(false, null);
		}
	}

	public void SetData(PacketModel.TopRanking topranking, PacketModel.RankingInfos rankInfo, bool isOtherServer, bool hideRequestFriend = false, bool hideWisper = false, bool isPVPResult = false)
	{
		_isOtherServer = isOtherServer;
		_server_Idx = topranking.server_idx;
		_auth_Idx = topranking.auth_idx;
		_nickName = topranking.nickname;
		_guildNameValue = topranking.guild_name;
		// Ranking packets carry no hero level or friend state, so level 0 is used and the friend
		// request button is shown.
		_heroLevel = 0;
		_heroIdx = topranking.delegate_hero_index;
		_rankInfo = rankInfo;
		_heroStarIdx = topranking.hero_star;
		_heroPromotion = topranking.hero_grade;
		_heroWeapoinSkin = topranking.skin_idx;
		_isFriend = 0;

		Setup(topranking.nickname, topranking.level, topranking.vip_level);

		if (hideRequestFriend)
		{
			_friendRequest.Setup(false, null);
		}

		if (hideWisper)
		{
			_wisper.Setup(false, null);
		}
	}

	private void Setup(string name, int teamLevel, int vipLevel)
	{
		// Zero means the packet left the value out: promotion falls back to Lower, and star and
		// skin fall back to the hero's first star and default skin from the tables. This must run
		// before SetHeroSpine and SetStar, which read these fields.
		_heroPromotion = _heroPromotion != 0 ? _heroPromotion : (int)ePromotion.Lower;
		_heroStarIdx = _heroStarIdx != 0 ? _heroStarIdx : GameData.GetStarInfoTable().GetHeroFirstStarIdx((eUnitName)_heroIdx);
		_heroWeapoinSkin = _heroWeapoinSkin != 0 ? _heroWeapoinSkin : GameData.GetTable<DataTable.Weapon_Skin_Table>().GetDefaultSkinIndex((eUnitName)_heroIdx);

		SetHeroSpine(_heroIdx, _heroStarIdx, _heroPromotion, _heroWeapoinSkin);
		SetHeroLevelName(_heroIdx, _heroLevel);
		SetStar(_heroStarIdx);
		SetNickName(name);
		CreateGrid();
		SetTeamLevel(teamLevel);
		SetVipLv(vipLevel);
		// Must come after SetNickName, which stores the nickname width this method uses for its
		// offset.
		SetAuthIdx(_auth_Idx);
		SetFriendButton(_isFriend);
		SetOtherServer();
		DisableBtnSetting();
		SetGuildInfo(_guildNameValue);
		// Registered here and removed in Btn_ClickClose.
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Btn_ClickClose);
	}

	private void SetOtherServer()
	{
		var serverList = Singleton<GameServerChannelManager>._Instance._channeles;

		var serverName = string.Empty;
		// Scans the whole channel list; if no server matches, the label is left empty.
		foreach (var info in serverList)
		{
			if (info.server_idx == _server_Idx)
				serverName = info.server_name;
		}

		BLUtils.SetLabelText(_serverName, serverName);

		// Stars are hidden for players on another server, overriding SetStar, which ran earlier.
		if (_isOtherServer)
		{
			ClearStar();
		}
	}

	private void DisableBtnSetting()
	{
		// Shown when the player is on another server or is the local player.
		_disableBtn.SetActive(_server_Idx != QueryData._HeroInfo._MemberInfo.server_idx || _auth_Idx == QueryData._HeroInfo._MemberInfo.auth_idx);
		
		// activeInHierarchy also needs every parent to be active, so while the popup is inactive
		// the label is left unchanged.
		if (_disableBtn.activeInHierarchy)
		{
			string msg = string.Empty;
			// A different server takes precedence over the self check when choosing the message.
			if(_server_Idx != QueryData._HeroInfo._MemberInfo.server_idx)
			{
				msg = "user_info_server_error_message_string";
			}
			else if(_auth_Idx == QueryData._HeroInfo._MemberInfo.auth_idx)
			{
				msg = "User_Info_Mine_Error_Message_String";
			}
			_disableLabel.text = DataString.GetUIString(msg);
		}
	}


	private void ClearStar()
	{
		for (int j = 0; j < _starList.Length; j++)
		{
			_starList[j].SetActive(false);
		}
	}

	private void SetFriendButton(int isFriend)
	{
		BLUtils.SetGameObjectActive(_btnFriendSendRequest, isFriend == 0);
		// Shows the request button for 0 and the delete button for 1 or more, so a negative value
		// shows neither.
		BLUtils.SetGameObjectActive(_btnFriendDelete, isFriend >= 1);
	}

	private void CreateGrid()
	{
		// Builds three rows in a fixed order: main battle, PvP and raid.
		ArrayList rankGridList = new ArrayList();

		AnotherUserRankInfo mainBattle = new AnotherUserRankInfo();
		mainBattle._uiFlowIndex = (int)UIAnotherUserRank.UIFlowIndex.MainBattle;
		mainBattle._rank = _rankInfo.bp_rank;
		mainBattle._point = _rankInfo.bp_point;
		rankGridList.Add(mainBattle);

		AnotherUserRankInfo pvpRankInfo = new AnotherUserRankInfo();
		pvpRankInfo._uiFlowIndex = (int)UIAnotherUserRank.UIFlowIndex.Pvp;
		pvpRankInfo._rank = _rankInfo.best_pvp_rank;
		// The PvP row carries a fixed point of 1 instead of a packet value.
		pvpRankInfo._point = 1;
		rankGridList.Add(pvpRankInfo);

		AnotherUserRankInfo rpRankInfo = new AnotherUserRankInfo();
		rpRankInfo._uiFlowIndex = (int)UIAnotherUserRank.UIFlowIndex.Raid;
		rpRankInfo._rank = _rankInfo.rp_rank;
		rpRankInfo._point = _rankInfo.rp_point;
		rankGridList.Add(rpRankInfo);

		_rankGrid.SetData(rankGridList);
	}

	private void SetStar(int heroStarIdx)
	{
		ClearStar();

		Model.Hero_StarGrade_Base data = GameData.GetStarInfoTable().GetData(heroStarIdx);
		// Converts the star count to a zero-based index and clamps it at 0: Star 3 lights
		// _starList[2], and Star 0 lights _starList[0]. Only one star object is shown.
		int idx = Mathf.Max(0, data.Star - 1);

		_starList[idx].SetActive(true);
	}

	private void SetHeroSpine(int unitIdx, int starIdx, int grade, int heroWeapoinSkin)
	{
		QueryForm.HeroInfoData queryHeroInfo = new HeroInfoData();
		queryHeroInfo._heroInfo = new SubMemberHeroInfo();
		queryHeroInfo._heroInfo.hero_grade = grade;
		queryHeroInfo._heroInfo.hero_star = starIdx;
		queryHeroInfo._heroInfo.hero_seq = unitIdx;

		_uiHeroSpine.SetHeroSpine(_anchorHeroSpine, queryHeroInfo, heroWeapoinSkin, 1, eUnitAnimation.attack01);
		_uiHeroSpine.SetSortLayer(eSortingLayerType.Default.ToString());
	}

	private void SetHeroLevelName(int unitIdx, int level)
	{
		string unitName = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, unitIdx);
		// Players on another server get only the hero name; everyone else gets the level string,
		// with {0} as the comma-formatted level and {1} as the name.
		_heroName.text = _isOtherServer == false ? DataString.GetUIString("ui_level_info_string2", new string[] { "{0}", BLUtils.SetCommaString(level), "{1}", unitName }) : string.Format("{0}", unitName);
	}

	private float nameInfo;
	const float nameOffset = 5;

	private void SetAuthIdx(long authIdx)
	{
		_authIdx.text = string.Format("({0})", authIdx);
		Vector3 localPos = _authIdx.gameObject.transform.localPosition;
		// Moves the label right by the nickname width plus 5, relative to its current position, so
		// it sits after the name.
		localPos.x += (nameInfo + nameOffset);
		_authIdx.gameObject.transform.localPosition = localPos;
	}

	private void SetTeamLevel(int teamLevel)
	{
		_teamLv.text = DataString.GetUIString("ui_level_info_string", new string[] { "{0}", BLUtils.SetCommaString(teamLevel) });
	}

	private void SetNickName(string nickName)
	{
		_nickanme.text = nickName;
		// The width is read after the text is set and stored for SetAuthIdx.
		nameInfo = _nickanme.width;
	}

	private void SetGuildInfo(string guildName)
	{
		// A null, empty or "0" guild name is shown as no guild.
		bool isExist = !string.IsNullOrEmpty(guildName) && !guildName.Equals("0");
		_guildName.text = isExist == false ? DataString.GetUIString("PlayerInfo_NoGuildInfo") : GuildHelper.GetDisplayGuildName(guildName, _guildName);
	}

	private void SetVipLv(int vipLv)
	{
		// VIP level 0 hides the label.
		BLUtils.SetGameObjectActive(_vipLv.gameObject, vipLv != 0);
		_vipLv.text = string.Format("{0}", vipLv);
	}

	public void Btn_ClickSendPresent()
	{
	}

	public void Btn_ClickSendFriendRequest()
	{
		FriendControll._Instance.UseRecommendUser(_auth_Idx);
		FriendControll._Instance._FriendSystem.RequestFriendWaitAdd(_auth_Idx.ToString(), (result) =>
		{
			CreatePopNotice.FriendSendRequest();
		});

		// Assigns the handler rather than adding it, so it replaces any error handler already set
		// on the shared friend system.
		FriendControll._Instance._FriendSystem._OnError = (errorKey) =>
		{
			Singleton<NetWorkErrorManager>._Instance.CreateInstanceErroeMsg(errorKey);
		};
	}

	public void Btn_ClickInviteGuild()
	{
	}

	public void Btn_ClickWhisper()
	{
		// Calls the hook first and then closes this popup; Unity delays Destroy to the end of the
		// frame, so _auth_Idx and _nickName can still be read for RunWhisper.
		if (_OnWisper != null) _OnWisper();
		Btn_ClickClose();
		UIManager._Instance.RunWhisper(_auth_Idx.ToString(), _nickName);
	}

	public void Btn_ClickFriendDelete()
	{
		BLUtils.CreateDialoguePopQuestion(UIPopup.ePopLayer.Layer_2
			, DataString.GetUIString("ui_friend_delete_message"
				, new string[] { "{0}", _nickName })
				, DataString.GetUIString("ui_delete")
				, DataString.GetUIString("common_pop_button_cancel_button")
				, (isOk) =>
				{
					// After a successful delete, the buttons go back to the request state, and the
					// friend list popup is refreshed if it is on top of the popup stack.
					if (isOk)
					{
						FriendControll._Instance._FriendSystem.RequestFriendDel(_auth_Idx, (result) =>
						{
							SetFriendButton(0);
							UIPopUpStack.StackData current = UIPopUpStack.GetCurrent();
							if (null != current && null != current._targerGameobject)
							{
								var friendPop = current._targerGameobject.GetComponent<UIPopFriend>();
								if (null != friendPop)
								{
									friendPop.FriendDeleteAndRefresh();
								}
							}
						});
					}
				});
	}

	public void Btn_ClickClose()
	{
		UIManager._Instance.UserInfoClosed();
		// Removes the handler that Setup registered before Exit destroys the popup.
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Btn_ClickClose);
		Exit();
	}

	void FriendDeleteCallBack(List<MemberInfo> memberinfo, List<FriendList> list, List<FriendWaitList> list1, List<FriendRecommList> list2)
	{
		// Removes itself from the friend system's FriendDel callbacks when it runs; its arguments
		// are not read.
		FriendControll._Instance._FriendSystem.RemoveCallback(FriendSystem.CallbackName.FriendDel, FriendDeleteCallBack);
	}
}
