/*
 * Grid row for one join request. It displays the applicant's name, level, face and VIP info.
 * Accept and refuse do no server work here: they pass the stored request to the owner's callbacks,
 * which decide what happens. A click with no callback set does nothing.
 */
using System;
using UnityEngine;

public class GuildMgtJoinComfirmModel : UIDataModel.UIGridBaseItem
{
	public GameObject _faceAnchor;

	public UILabel _name;

	public UILabel _lv;

	public UILabel _vipInfo;

	private UIFaceAniManager _faceManager = new UIFaceAniManager();

	private PacketModel.GuildRequestList _info;

	public System.Action<PacketModel.GuildRequestList> _OnClickRefuse;

	public System.Action<PacketModel.GuildRequestList> _OnClickAccept;

	public long _uniqueKey
	{
		get;
		set;
	}

	public override long SetBaseGridData(object data)
	{
		base.SetBaseGridData(data);
		return this.SetData(data as PacketModel.GuildRequestList);
	}

	private long SetData(PacketModel.GuildRequestList info)
	{
		this._info = info;
		this._name.text = info.nickname;
		this._lv.text = BLUtils.GetLevelString(info.level);
		this._faceManager.Setup(this._faceAnchor, (eUnitName)info.delegate_hero_idx);
		BLUtils.SetVipInfo(this._vipInfo, info.vip_level);
		return this._uniqueKey;
	}

	public void OnClickRefuse()
	{
		if (this._OnClickRefuse != null)
		{
			this._OnClickRefuse(this._info);
		}
	}

	public void OnClickAccept()
	{
		if (this._OnClickAccept != null)
		{
			this._OnClickAccept(this._info);
		}
	}

	public void OnClickMemberInfo()
	{
		GuildHelper.MemberInfo(this._info.auth_idx);
	}
}
