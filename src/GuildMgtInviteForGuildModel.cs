/*
 * Grid row for one recommended invite candidate. It shows level, name, face animation and VIP
 * info. It enables the invite toggle only when the candidate is neither a guild member nor flagged
 * as withdrawn. Clicking invite sends the request and, on success, disables the toggle and
 * notifies the owner.
 */
using System;
using UnityEngine;

public class GuildMgtInviteForGuildModel : UIDataModel.UIGridBaseItem
{
	public UILabel _lv;
	public UILabel _name;
	public UILabel _vipInfo;
	public GameObject _faceAni;
	public UIButtonToogle _toogleInvite;
	public PacketModel.GuildInviteRecommendList _info;
	public System.Action _OnInvite;

	private UIFaceAniManager _faceManager = new UIFaceAniManager();
	private const int _constCanNot = 1;
	private const int _constCan = 0;

	public long _uniqueKey
	{
		get;
		set;
	}

	public override long SetBaseGridData(object data)
	{
		base.SetBaseGridData(data);
		return this.SetData(data as PacketModel.GuildInviteRecommendList);
	}

	public long SetData(PacketModel.GuildInviteRecommendList info)
	{
		this._info = info;
		this._lv.text = BLUtils.GetLevelString(info.level);
		this._name.text = info.nickname;
		this._faceManager.Setup(this._faceAni, (eUnitName)info.delegate_hero_idx);
		this._uniqueKey = BLUtils.GetUniqueIndex();
		BLUtils.SetVipInfo(this._vipInfo, info.vip_level);
		// Both flags must be 0; a 1 in either disables the toggle.
		bool canInvite = info.guild_member_YN == 0 && info.withdraw_YN == 0;
		this._toogleInvite.Setup(canInvite, null);
		return this._uniqueKey;
	}

	/// <summary>
	/// The flags are checked again here, and each set flag shows its own notice instead of sending
	/// a request.
	/// </summary>
	public void OnClickInvite()
	{
		if (this._info.guild_member_YN == 1)
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_invite_notice_4"));
			return;
		}
		if (this._info.withdraw_YN == 1)
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_login_popup_notice_4"));
			return;
		}
		// The success callback greys out this row and then raises _OnInvite so the owning list can
		// react.
		Network.ServerControl._RealServer.GuildJoinInvite(delegate(string o)
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_invite_notice_1", new string[]
			{
				"<>value<>",
				this._info.nickname
			}));
			this.SetCantInvite();
			if (this._OnInvite != null)
			{
				this._OnInvite();
			}
		}, QueryData._Guild._guildInfo.guild_no, this._info.auth_idx);
	}

	public void OnClickMemberInfo()
	{
		GuildHelper.MemberInfo(this._info.auth_idx);
	}

	public void SetCantInvite()
	{
		this._toogleInvite.Setup(false, null);
	}
}
