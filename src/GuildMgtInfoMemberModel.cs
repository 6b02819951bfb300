/*
 * Read-only grid row for a guild member: nickname, level, grade badge and last-login state. Online
 * status comes from matching the member's nickname against the cached online-user list.
 */
using System;
using UnityEngine;

public class GuildMgtInfoMemberModel : UIDataModel.UIGridBaseItem
{
	public UILabel _nickName;
	public UILabel _level;
	public GuildMemberGrade _grade;
	public GuildLoginTimeModel _lastestLoginTime;
	public PacketModel.GuildMemberInfoList _info;

	public long _uniqueKey
	{
		get;
		set;
	}

	public override long SetBaseGridData(object data)
	{
		base.SetBaseGridData(data);
		return this.SetData(data as PacketModel.GuildMemberInfoList);
	}

	public long SetData(PacketModel.GuildMemberInfoList info)
	{
		this._info = info;
		this._nickName.text = info.nickname;
		this._level.text = BLUtils.GetLevelString(info.level);
		this._grade.Set((eGuildMemberGrade)info.permission_idx);
		this._uniqueKey = BLUtils.GetUniqueIndex();
		// Stays 0 when the online list is null or empty, so the login model gets offline status.
		int onLine = 0;
		if (QueryData._Guild._onLineGuilderUserInfo != null && QueryData._Guild._onLineGuilderUserInfo.Count > 0)
		{
			onLine = QueryData._Guild._onLineGuilderUserInfo.Find((WebSocketChat.OnLineUserInfo o) => o.nick.Equals(info.nickname)).onLine;
		}
		this._lastestLoginTime.Set(info.last_update_play_time, onLine);
		return this._uniqueKey;
	}
}
