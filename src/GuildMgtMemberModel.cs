/*
 * Grid row for a guild member on the management screen. SetData fills labels, the grade badge,
 * online state, contribution, face and VIP info. It then decides which actions this row offers by
 * comparing the row's member with the local player from QueryData. Grade change and kick need the
 * matching permission flag on the row, a table permission for the player's grade, and a target of
 * higher grade value. Withdraw is offered only on the player's own row. Popups opened from the row
 * call RefreshUI when done, which forwards to _OnUpdateUI.
 */
using System;
using UnityEngine;

public class GuildMgtMemberModel : UIDataModel.UIGridBaseItem
{
	/// <summary>
	/// Set per prefab; when false, the grade-change toggle stays disabled whatever the player's
	/// rank.
	/// </summary>
	public bool _checkPermissionGradeChange;
	/// <summary>
	/// Set per prefab; when false, the kick button stays hidden whatever the player's rank.
	/// </summary>
	public bool _checkPermissionGuildKick;
	public UILabel _nickName;
	public UILabel _level;
	public UILabel _giveCount;
	public UILabel _vipInfo;
	public GuildMemberGrade _grade;
	public GuildLoginTimeModel _lastestLoginTime;
	public UIButtonToogle _toogleGradeChange;
	public GameObject _btnMemberKick;
	public GameObject _btnMemberWithDraw;
	public GameObject _faceAniAnchor;
	public System.Action _OnUpdateUI;
	private UIFaceAniManager _faceAniManager = new UIFaceAniManager();

	public long _uniqueKey
	{
		get;
		set;
	}

	public PacketModel.GuildMemberInfoList _info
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
		// _info must be stored before the permission steps below, because IsMine reads
		// _info.auth_idx.
		this._info = info;
		this._nickName.text = info.nickname;
		this._level.text = BLUtils.GetLevelString(info.level);
		this._grade.Set((eGuildMemberGrade)info.permission_idx);
		this._uniqueKey = BLUtils.GetUniqueIndex();
		// Stays 0 (offline) when the online list is null or empty; otherwise the entry with a
		// matching nickname supplies the value.
		int onLine = 0;
		if (QueryData._Guild._onLineGuilderUserInfo != null && QueryData._Guild._onLineGuilderUserInfo.Count > 0)
		{
			onLine = QueryData._Guild._onLineGuilderUserInfo.Find((WebSocketChat.OnLineUserInfo o) => o.nick.Equals(info.nickname)).onLine;
		}
		this._lastestLoginTime.Set(info.last_update_play_time, onLine);
		this._giveCount.text = GuildHelper.GetContribution(info.total_contribution);
		this._faceAniManager.Setup(this._faceAniAnchor, (eUnitName)info.delegate_hero_idx);
		BLUtils.SetVipInfo(this._vipInfo, this._info.vip_level);
		this.SetPermissionGradeChange();
		this.SetPermissionGuildKick();
		this.SetWithDraw();
		return this._uniqueKey;
	}

	/// <summary>
	/// Compares the enum values numerically: with mine = 2 and target = 3 it returns true, and with
	/// equal grades it returns false.
	/// </summary>
	private bool IsUpGuildMemberGradeByMine(eGuildMemberGrade mine, eGuildMemberGrade target)
	{
		return target > mine;
	}

	private void SetPermissionGradeChange()
	{
		// The player's own row never offers a grade change.
		if (this.IsMine())
		{
			this._toogleGradeChange.Setup(false, null);
			return;
		}
		if (this._checkPermissionGradeChange)
		{
			eGuildMemberGrade myGrade = (eGuildMemberGrade)QueryData._Guild.GetMyMemberInfo().permission_idx;
			bool havePermission = GameData.GetTable<DataTable.Guild_Member_Position>().HavePermission(eGuildPermissionType.Appointment, myGrade);
			bool isHigherGrade = this.IsUpGuildMemberGradeByMine(myGrade, (eGuildMemberGrade)this._info.permission_idx);

			// Both conditions must hold: holding Appointment permission, and a target whose grade
			// value is higher than the player's.
			this._toogleGradeChange.Setup(havePermission && isHigherGrade, null);
		}
		else
		{
			this._toogleGradeChange.Setup(false, null);
		}
	}

	private void SetPermissionGuildKick()
	{
		// The kick button is hidden on the player's own row.
		if (this.IsMine())
		{
			this._btnMemberKick.SetActive(false);
			return;
		}
		if (this._checkPermissionGuildKick)
		{
			eGuildMemberGrade myGrade = (eGuildMemberGrade)QueryData._Guild.GetMyMemberInfo().permission_idx;
			bool havePermission = GameData.GetTable<DataTable.Guild_Member_Position>().HavePermission(eGuildPermissionType.Exile, myGrade);
			bool isHigherGrade = this.IsUpGuildMemberGradeByMine(myGrade, (eGuildMemberGrade)this._info.permission_idx);

			// Needs Exile permission for the player's grade and a target whose grade value is
			// higher than the player's.
			this._btnMemberKick.SetActive(havePermission && isHigherGrade);
		}
		else
		{
			this._btnMemberKick.SetActive(false);
		}
	}

	private void SetWithDraw()
	{
		if (this.IsMine())
		{
			// On the player's own row the button shows unless the player's permission_idx is 1.
			this._btnMemberWithDraw.SetActive(QueryData._Guild.GetMyMemberInfo().permission_idx != 1);
		}
		else
		{
			this._btnMemberWithDraw.SetActive(false);
		}
	}

	private bool IsMine()
	{
		return QueryData._Guild.GetMyMemberInfo().auth_idx == this._info.auth_idx;
	}

	public void OnClickMemberInfo()
	{
		GuildHelper.MemberInfo(this._info.auth_idx);
	}

	/// <summary>
	/// The popup goes on layer 2 and calls back into RefreshUI after the grade change, so the owner
	/// can rebuild the list.
	/// </summary>
	public void OnClickChangeGrade()
	{
		GameObject popLayerObject = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2);
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(popLayerObject, ConstValues.Guild._uI_Pop_GradeChange);
		GuildMgtChangePermissionPopup component = gameObject.GetComponent<GuildMgtChangePermissionPopup>();
		component.Create(this._info, delegate
		{
			this.RefreshUI();
		});
	}

	/// <summary>
	/// Same flow as the grade change, using the kick popup.
	/// </summary>
	public void OnClickKick()
	{
		GameObject popLayerObject = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2);
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(popLayerObject, ConstValues.Guild._uI_Pop_Guild_Kick);
		GuildMgtKickMemberPopup component = gameObject.GetComponent<GuildMgtKickMemberPopup>();
		component.Create(this._info, delegate
		{
			this.RefreshUI();
		});
	}

	/// <summary>
	/// The completion callback is empty, so this row does not trigger a refresh itself.
	/// </summary>
	public void OnClickWithDraw()
	{
		GameObject popLayerObject = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2);
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(popLayerObject, ConstValues.Guild._uI_Pop_Guild_Member_Withdraw);
		GuildMgtMemberWithDrawPopup component = gameObject.GetComponent<GuildMgtMemberWithDrawPopup>();
		component.Create(this._info, delegate
		{
		});
	}

	public override void RefreshUI()
	{
		if (this._OnUpdateUI != null)
		{
			this._OnUpdateUI();
		}
	}
}
