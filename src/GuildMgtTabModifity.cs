/*
 * Management tab for guild settings. SetupUI fills the level, master name, guild name, open/join
 * types, notice and introduction inputs, emblem and permission buttons from the cached guild info.
 * Click handlers open popups on layer 2; the emblem and open/join popups call back to refresh the
 * affected part of this tab. Notice and introduction edits are rejected when they contain a banned
 * word, otherwise cleaned and sent to the server. SetupUI must run before any click handler, since
 * it caches the popup parent they use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildMgtTabModifity : GuildMgtTabBase
{
	public UILabel _guildLv;
	public UILabel _guildMasterName;
	public UILabel _guildName;
	public UIButtonToogle _toogleJoinType;
	public UIButtonToogle _toogleOpenType;
	public GuildEmblem _emblem;
	public List<GuildMgtPermissionButton> _permissionBtnList;
	public UIInput _noticeInput;
	public UIInput _introduceInput;
	public UIToggle _guildInfoTab;

	private GameObject _popupParent;

	public override void Create()
	{
		this.Setup();
	}

	protected override void SetupUI()
	{
		// The popup layer is cached before base setup so every later popup spawns under it.
		this._popupParent = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_2);
		base.SetupUI();
		this.SetBaseInfo();
		this.SetEmblem();
		this.SetPermissionButton();
	}

	private void SetPermissionButton()
	{
		// Each permission button gets the local player's grade so it can set its own state.
		PacketModel.GuildMemberInfoList mine = QueryData._Guild.GetMyMemberInfo();
		this._permissionBtnList.ForEach(delegate(GuildMgtPermissionButton o)
		{
			o.Setup((eGuildMemberGrade)mine.permission_idx);
		});
	}

	private void SetEmblem()
	{
		this._emblem.SetEmblem(QueryData._Guild._guildInfo.color_idx, QueryData._Guild._guildInfo.emblem_idx, QueryData._Guild._guildInfo.bg_idx);
	}

	private void SetBaseInfo()
	{
		PacketModel.GuildInfoList guildInfo = QueryData._Guild._guildInfo;
		this._guildLv.text = BLUtils.GetLevelString(guildInfo.level);
		this._guildMasterName.text = guildInfo.leader_name;
		// The display name is derived using the label itself.
		this._guildName.text = GuildHelper.GetDisplayGuildName(guildInfo.name, this._guildName);
		this.SetOpenWithJoinType(this._toogleOpenType, this._toogleJoinType);
		// Character limits come from the Guild_Rules table and are set before the current text is
		// assigned.
		this.SetInputText(this._noticeInput, guildInfo.notice, (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Notice_Text_Num));
		this.SetInputText(this._introduceInput, guildInfo.introduce, (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Introduce_Name_Num));
	}

	private void SetInputText(UIInput input, string text, int limitLength)
	{
		input.characterLimit = limitLength;
		input.value = text;
	}

	public void OnClickEmblem()
	{
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(this._popupParent, ConstValues.Guild._uI_Pop_GuildAdmin_MarkChange);
		GuildMgtEmblemModifityPopup component = gameObject.GetComponent<GuildMgtEmblemModifityPopup>();
		// The emblem is redrawn from the cached guild info when the popup reports completion.
		component.Create(new Action(this.SetEmblem));
	}

	public void OnClickOpenType()
	{
		GuildMgtJoinOpenTypePopup guildMgtJoinOpenTypePopup = this.CreateJoinOpenPopup();
		guildMgtJoinOpenTypePopup.Setup(eGuildMgtOpenTypeJoinTypePopup.OpenType, QueryData._Guild._guildInfo.open_type);
	}

	public void OnClickJoinType()
	{
		GuildMgtJoinOpenTypePopup guildMgtJoinOpenTypePopup = this.CreateJoinOpenPopup();
		guildMgtJoinOpenTypePopup.Setup(eGuildMgtOpenTypeJoinTypePopup.JoinType, QueryData._Guild._guildInfo.join_type);
	}

	/// <summary>
	/// Both open-type and join-type editing share one popup prefab. Its callback reruns
	/// SetBaseInfo, so both toggles and all text fields refresh after either change.
	/// </summary>
	private GuildMgtJoinOpenTypePopup CreateJoinOpenPopup()
	{
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(this._popupParent, ConstValues.Guild._uI_Pop_GuildAdmin_Setting);
		GuildMgtJoinOpenTypePopup component = gameObject.GetComponent<GuildMgtJoinOpenTypePopup>();
		component.Create(delegate
		{
			this.SetBaseInfo();
		});
		return component;
	}

	public void OnClickGuildTransfor()
	{
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(this._popupParent, ConstValues.Guild._uI_Pop_GuildAdmin_Pass);
		GuildMgtTransforMasterPopup component = gameObject.GetComponent<GuildMgtTransforMasterPopup>();
		component.Create(delegate
		{
		});
		// After a successful hand-over the popup calls OnGuildHandOver, which switches back to the
		// guild info tab.
		component._OnGuildHandOver = new Action(this.OnGuildHandOver);
	}

	private void OnGuildHandOver()
	{
		// Turns the info tab toggle on, moving the UI off this settings tab.
		this._guildInfoTab.Set(true, true);
	}

	public void OnClickGuildWithDraw()
	{
		GameObject gameObject = BLUtils.CreateGameObjectWithParent(this._popupParent, ConstValues.Guild._uI_Pop_GuildAdmin_WithDraw);
		GuildMgtDissolutionPopup component = gameObject.GetComponent<GuildMgtDissolutionPopup>();
		component.Create(delegate
		{
		});
	}

	/// <summary>
	/// A banned word shows a warning and sends nothing. The server callback is empty, so the cached
	/// _guildInfo.notice is not updated here.
	/// </summary>
	public void OnSubmitNotice(string text)
	{
		if (this.CheckBadWord(text))
		{
			return;
		}
		text = BLUtils.CleanText(text);
		Network.ServerControl._RealServer.GuildInfoModifyNotice(delegate(string o)
		{
		}, QueryData._Guild._guildInfo.guild_no, text);
	}

	/// <summary>
	/// Same flow as OnSubmitNotice, for the introduction text.
	/// </summary>
	public void OnSubmitIntroduce(string text)
	{
		if (this.CheckBadWord(text))
		{
			return;
		}
		text = BLUtils.CleanText(text);
		Network.ServerControl._RealServer.GuildInfoModifyIntroduce(delegate(string o)
		{
		}, QueryData._Guild._guildInfo.guild_no, text);
	}

	private bool CheckBadWord(string text)
	{
		if (ChattingBadWord.IsBadWord(text))
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_text_warning"));
			return true;
		}
		return false;
	}

	/// <summary>
	/// The permission type is ignored; every type shows the same notice.
	/// </summary>
	public void OnClickNoHavePermission(eGuildPermissionType type)
	{
		BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_station_Permission_null"));
	}

	public override void Exit()
	{
	}
}
