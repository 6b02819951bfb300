/*
 * Popup for handing guild leadership to another member. The player picks a member in a separate
 * selection popup. The choice is copied into a new member row under _selectedMemberAnchor, and
 * that copy supplies the target auth_idx for the hand-over request. On success the popup shows a
 * notice, closes itself and raises _OnGuildHandOver.
 */
using System;
using UnityEngine;

public class GuildMgtTransforMasterPopup : GuildPopBase
{
	/// <summary>
	/// Starts as an empty delegate, so invoking it without a subscriber is harmless.
	/// </summary>
	public System.Action _OnGuildHandOver = delegate()
	{
	};

	public GameObject _selectedMemberAnchor;

	private GuildMgtMemberModel _selectedMember;

	public void OnClickGuildHandOver()
	{
		// Without a selection, an error notice is shown and no request is sent.
		if (this._selectedMember == null)
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_master_chage_error_1"));
			return;
		}
		Network.ServerControl._RealServer.GuildHandover(delegate(string o)
		{
			string szMsg = DataString.GetUIString("guild_station_master_chage_notice_1", new string[]
			{
				"<>value<>",
				this._selectedMember._info.nickname
			});
			BLUtils.CreateDialoguePopInstance(szMsg);
			this.Exit();
			this._OnGuildHandOver();
		}, QueryData._Guild._guildInfo.guild_no, this._selectedMember._info.auth_idx);
	}

	public void OnClickGuildMemberSelect()
	{
		// Any previous choice is destroyed first, so at most one selected row exists under the
		// anchor.
		if (this._selectedMember != null)
		{
			UnityEngine.Object.Destroy(this._selectedMember.gameObject);
			this._selectedMember = null;
		}
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.Guild._uI_Pop_GuildAdmin_PeopleSelect);
		GuildMgtSelectMemberPopup component = gameObject.GetComponent<GuildMgtSelectMemberPopup>();
		// This popup hides while the selection popup is open, and the selection popup's close
		// callback shows it again.
		base.gameObject.SetActive(false);
		component.Create(delegate
		{
			base.gameObject.SetActive(true);
		});
		component.SetupGuildHandOverMemberList(delegate(GuildMgtMemberModel selected)
		{
			this.InsertSelectedMember(selected);
		});
	}

	/// <summary>
	/// The selected row is not moved; a new row is created and bound to the same member info, and
	/// that copy becomes _selectedMember.
	/// </summary>
	private void InsertSelectedMember(GuildMgtMemberModel model)
	{
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(this._selectedMemberAnchor, ConstValues.Guild._uI_Element_GuildAdmin_People_TransFor);
		gameObject.transform.localPosition = Vector3.zero;
		this._selectedMember = gameObject.GetComponent<GuildMgtMemberModel>();
		this._selectedMember.SetData(model._info);
	}
}
