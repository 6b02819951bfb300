/*
 * Runs the guild creation screen: it builds emblem picker grids for background, mark and colour,
 * and holds the name input, the open and join toggles and the creation cost, then sends the
 * creation request to the server. Creat resets the form, fills the grids the first time only,
 * shows the cost and picks a random emblem. Picker items report clicks back through SetSelected,
 * which moves the highlight and updates the preview. OnClickGuildCreate sends the indices held in
 * the preview's _dataModel once the name and cost checks pass, and the server reply leads on to
 * the lobby callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GuildCreat : GuildCreateBase
{
	public UIButtonToogle _toogleOpenType;
	public UIButtonToogle _toogleJoinType;
	public UIInput _inputGuildName;
	public GuildEmblem _emblemPreview;
	public UILabel _guildCreateCost;
	public GameObject _costTypeGold;
	public GameObject _costTypeJam;

	public List<GridModel> _gridList;
	/// <summary>
	/// Maps each emblem part to the picker items created for it. The map lives across Creat calls,
	/// so a non-empty map is what stops the grids from being built twice.
	/// </summary>
	private Dictionary<eEmblemElement, List<GuildCreateSelectModel>> _createList = new Dictionary<eEmblemElement, List<GuildCreateSelectModel>>();

	public override void Creat(System.Action onMoveGuildLobby)
	{
		base.Creat(onMoveGuildLobby);
		Init();
		// Later opens reuse the existing items, and Init has already unselected them.
		if (_createList.Count == 0)
		{
			CreateGrid(eEmblemElement.bg);
			CreateGrid(eEmblemElement.mark);
			CreateGrid(eEmblemElement.color);
		}
		SetGuildCrateCost();
		OnClickCreatRandomEmblem();
	}

	/// <summary>
	/// Returns the form to a blank state each time the tab opens: every picker item is unselected,
	/// the preview is emptied and both toggles go back through Setup(). The name is emptied and its
	/// character limit is read from the guild rules table.
	/// </summary>
	private void Init()
	{
		foreach (var item in _createList)
		{
			item.Value.ForEach(child => child.SetSelected(false));
		}
		_emblemPreview.SetEmpty();

		_toogleOpenType.Setup();
		_toogleJoinType.Setup();

		_inputGuildName.defaultText = DataString.GetUIString("guild_gong_guild_name_input");
		_inputGuildName.value = string.Empty;
		_inputGuildName.characterLimit = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Create_Name_Num);
	}

	/// <summary>
	/// Clones the grid's template element once for each emblem table row that has a positive index
	/// for this part. Each clone is wired to SetSelected and recorded under the part in
	/// _createList. A row whose index for this part is 0 adds no item. Reposition runs after the
	/// loop so the new children are laid out.
	/// </summary>
	private void CreateGrid(eEmblemElement type)
	{
		GridModel gridModel = _gridList.Find(o => o._gridType == type);

		DataTable.Guild_Emblem table = GameData.GetTable<DataTable.Guild_Emblem>();
		var emblemList = GameData.GetTable<DataTable.Guild_Emblem>().GetList();
		foreach (var data in emblemList)
		{
			int index = table.GetIndex(data, type); //없으면 0 리턴함.
			if (index > 0)
			{
				GameObject newItem = BLUtils.CopyGameObjectWithParent(gridModel._element, gridModel._grid.gameObject);
				GuildCreateSelectModel guildItem = newItem.GetComponent<GuildCreateSelectModel>();
				guildItem.Setup(gridModel._gridType, index, SetSelected);
				if (!_createList.ContainsKey(type))
				{
					_createList.Add(type, new List<GuildCreateSelectModel>());
				}
				_createList[type].Add(guildItem);
			}
		}
		gridModel._grid.Reposition();
	}

	private void SetGuildCrateCost()
	{
		// A rule value equal to 9020 shows the gold icon and any other value shows the gem icon.
		// The amount is formatted with thousands separators.
		bool paymentByGold = 9020 == (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Create_Cost_Type);
		_costTypeGold.SetActive(paymentByGold);
		_costTypeJam.SetActive(!paymentByGold);
		_guildCreateCost.text = BLUtils.SetCommaString((int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Create_Cost));
	}

	/// <summary>
	/// This is the callback given to every picker item. Within the clicked item's part, only items
	/// with the same index stay highlighted, and then the preview shows that index for the part.
	/// The other parts keep their selection.
	/// </summary>
	private void SetSelected(GuildCreateSelectModel target)
	{
		_createList[target._emblemType].ForEach(child => child.SetSelected(target._index == child._index));
		UpdatePreView(target._emblemType, target._index);
	}

	private void UpdatePreView(eEmblemElement type, int index)
	{
		_emblemPreview.SetEmblem(type, index);
	}

	public void OnClickJoinDirect()
	{
		_toogleJoinType.Setup();
	}

	public void OnClickJoinComfirm()
	{
		_toogleJoinType.Setup(false);
	}

	public void OnClickOpenTypePublic()
	{
		_toogleOpenType.Setup();
	}

	public void OnClickOpenTypePrivate()
	{
		_toogleOpenType.Setup(false);
	}

	/// <summary>
	/// Draws a colour only from rows with a non-zero Color_Idx, and a mark and a background from
	/// any row. It then highlights the matching item in each grid and draws all three together in
	/// the preview.
	/// </summary>
	public void OnClickCreatRandomEmblem()
	{
		var dataList = GameData.GetTable<DataTable.Guild_Emblem>().GetList();
		var tmpList = dataList.FindAll(o => o.Color_Idx != 0); //색상은 0번 다른 테이블 참조함. 나머진 모두 0 이 하안 채우기 있음.
		int colorIdx = tmpList[BLUtils._Random.Next(0, tmpList.Count - 1)].Color_Idx;
		int markIdx = dataList[BLUtils._Random.Next(0, dataList.Count - 1)].Emblem_Idx;
		int bgIdx = dataList[BLUtils._Random.Next(0, dataList.Count - 1)].Bg_Idx;

		_createList[eEmblemElement.bg].ForEach(child => child.SetSelected(child._index == bgIdx));
		_createList[eEmblemElement.color].ForEach(child => child.SetSelected(child._index == colorIdx));
		_createList[eEmblemElement.mark].ForEach(child => child.SetSelected(child._index == markIdx));
		_emblemPreview.SetEmblem(colorIdx, markIdx, bgIdx);
	}

	/// <summary>
	/// Stops at the first failed check, and each check shows its own popup, so nothing is sent
	/// unless both checks pass.
	/// </summary>
	public void OnClickGuildCreate()
	{
		if (!CanCreateGuildName())
		{
			return;
		}

		if (!EnoughtCreateCost())
		{
			return;
		}

		// A toggle that is on sends 1 and one that is off sends 0.
		int joinType = _toogleJoinType._isON ? 1 : 0;
		int openType = _toogleOpenType._isON ? 1 : 0;

		// The cleaned text is written back into the input, so the value shown matches the value
		// sent.
		_inputGuildName.value = BLUtils.CleanText(_inputGuildName.value); //스페이스바 등 공백제거 ( UnicodeCategory.SpaceSeparator 해당시 걸러냄 ) 설정 후 서버로 전송

		// On success the top menu is refreshed, and the OK button of the confirmation popup runs
		// OnMoveGuildLobby, which invokes the callback stored by Creat.
		Network.ServerControl._RealServer.GuildCreate((result) =>
		{
			UIManager._Instance.UpdateTopMenu();
			BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("guild_create_popup_notice_1"), ok => OnMoveGuildLobby());
		}, _inputGuildName.value
		, joinType
		, openType
		, _emblemPreview._dataModel[eEmblemElement.color]
		, _emblemPreview._dataModel[eEmblemElement.mark]
		, _emblemPreview._dataModel[eEmblemElement.bg]);
	}

	private bool CanCreateGuildName()
	{
		// Rejects a name that is empty, longer than eight characters, contains a space, is flagged
		// as a bad word or contains special text. For example, a nine-letter name fails on length
		// before the word checks run.
		int maxNameLenth = 8;

		if (string.IsNullOrEmpty(_inputGuildName.value)) //빈칸으로 입력 시
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_gong_guild_name_input"));
			return false;
		}
		else if (_inputGuildName.value.Length > maxNameLenth || _inputGuildName.value.Contains(" ")) //길이가 넘어가거나 중간에 공백 있을 경우.
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_gong_not_guild_name"));
			return false;
		}
		else if (ChattingBadWord.IsBadWord(_inputGuildName.value) || BLUtils.CheckSpecialText(_inputGuildName.value)) //특수문자 입력, 욕설체크 추가
		{
			//지원되지 않는 텍스트입니다, 특수문자 주의
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_gong_not_guild_name"));
			return false;
		}

		return true;
	}

	private bool EnoughtCreateCost()
	{
		// Uses the same 9020 test as SetGuildCrateCost, so the currency checked matches the icon
		// the player sees.
		bool paymentByGold = 9020 == (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Create_Cost_Type);
		var cost = (int)GameData.GetTable<DataTable.Guild_Rules>().GetValue(eGuildRulesType.Guild_Create_Cost);
		if (paymentByGold && !UIContentChecker.IsEnoughGold(cost))
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_login_popup_notice_7"));//골드가 부족합니다
			return false;
		}
		else if (!paymentByGold && !UIContentChecker.EnoughtGem(cost))
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("guild_login_popup_notice_7")); //잼이 부족합니다
			return false;
		}

		return true;
	}
	public override void Reflash()
	{
		base.Reflash();
	}

	public override void Exit()
	{
		base.Exit();
	}

	/// <summary>
	/// Pairs an emblem part, set in the inspector, with the grid that holds its items and the
	/// template each item is cloned from.
	/// </summary>
	[Serializable]
	public class GridModel
	{
		public eEmblemElement _gridType;
		public UIGrid _grid;
		public GameObject _element;
	}
}
