/*
 * Grid row for a pending invitation the guild has sent. It shows the invitee's name, level, face,
 * VIP info and invite time. Cancel sends a request keyed by invite_idx and raises
 * _OnClickInviteCancel on success. The member-info button opens the invitee's profile by auth_idx.
 */
using System;
using UnityEngine;

public class GuildMgtInvitedModel : UIDataModel.UIGridBaseItem
{
	public UILabel _name;
	public UILabel _lv;
	public UILabel _inviteDate;
	public UILabel _vipInfo;
	public GameObject _faceAnchor;
	public System.Action _OnClickInviteCancel;

	private UIFaceAniManager _faceManager = new UIFaceAniManager();

	private PacketModel.GuildInviteListForGuild _info;

	public long _uniqueKey
	{
		get;
		set;
	}

	public override long SetBaseGridData(object data)
	{
		base.SetBaseGridData(data);
		return this.SetData(data as PacketModel.GuildInviteListForGuild);
	}

	/// <summary>
	/// Unlike the other rows, this does not draw a new unique key.
	/// </summary>
	private long SetData(PacketModel.GuildInviteListForGuild info)
	{
		this._info = info;
		this._name.text = info.nickname;
		this._lv.text = BLUtils.GetLevelString(info.level);
		this.SetDateTime(info);
		this._faceManager.Setup(this._faceAnchor, (eUnitName)info.delegate_hero_idx);
		BLUtils.SetVipInfo(this._vipInfo, info.vip_level);
		return this._uniqueKey;
	}

	/// <summary>
	/// The invite_time Unix timestamp is converted to local time. Its parts are printed without
	/// zero padding, so hour 9 and minute 5 appear as "9:5".
	/// </summary>
	private void SetDateTime(PacketModel.GuildInviteListForGuild info)
	{
		DateTime dateTime = BLUtils.UnixTimeStampToLocalDateTimeForDB(info.invite_time);
		string text = string.Format("{0}.{1}.{2} {3}:{4}", new object[]
		{
			dateTime.Year,
			dateTime.Month,
			dateTime.Day,
			dateTime.Hour,
			dateTime.Minute
		});
		this._inviteDate.text = text;
	}

	public void OnClickInviteCancel()
	{
		Network.ServerControl._RealServer.GuildJoinInviteCancel(delegate(string o)
		{
			if (this._OnClickInviteCancel != null)
			{
				this._OnClickInviteCancel();
			}
		}, QueryData._Guild._guildInfo.guild_no, this._info.invite_idx);
	}

	public void OnClickMemberInfo()
	{
		GuildHelper.MemberInfo(this._info.auth_idx);
	}
}
