/*
 * Adapts the hero select popup to picking a guild boss team that is saved, not played. The caller
 * passes in its own hero list through SetHeroSelected, which replaces the saved-file load. The
 * start button copies the three slots back into that same list, saves it and closes. Backing out
 * with changed slots asks whether to save first.
 */
using UnityEngine;
using Network;
using DataForm;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class UIPopGuildBossSelectHero : UIPopSelectHero
{
	/// <summary>
	/// Left empty so that Setup keeps the list given by SetHeroSelected, which therefore has to be
	/// called before Setup.
	/// </summary>
	protected override void SetHeroSlotToUserSaveData()
	{

	}

	protected override string GetSaveFileName()
	{
		return ConstValues.FileSave._file_save_select_guildBoss_Hero_Key;
	}

	protected override void SaveData()
	{
		SaveHeroSlot();
	}

	public override void Setup(StageInfo stageData = null)
	{
		base.Setup(stageData);

		SetBtnNameWithTitle();

		// The back button goes through QuestionOut, so changed slots are asked about before
		// closing.
		SetBtnPopUpBackReplace(QuestionOut);
	}

	protected override void SetStyle()
	{
		_component.SetAscedingSlotStyle();
	}

	/// <summary>
	/// Every hero is allowed, so none is saved as a placeholder or left unmarked.
	/// </summary>
	public override bool CanEnterStageHero(UnitSlotData data)
	{
		return true;
	}

	protected override void CheckStartBtnActive()
	{
		if (_component._startBtnToogle != null) {
			_component.SetStarBtnToogle(true);
		}
	}

	void SetBtnNameWithTitle()
	{
		_component.SetTitle(DataString.GetUIString("BHM_MSG_SelectHero"));
		_component.SetStartBtnName(DataString.GetUIString("BHM_UI_Save"));
	}
	
	/// <summary>
	/// Keeps the caller's list object itself, so the Clear and Add in SetupEnterHeroes change the
	/// caller's list too.
	/// </summary>
	public void SetHeroSelected(ref List<eUnitName> selectedHeroes)
	{
		_loadedUserDataList = selectedHeroes;
	}
	
	/// <summary>
	/// Unlike the base, this skips the selection marks and the slot restore, and only sorts and
	/// fills the grid.
	/// </summary>
	protected override void CreateGrid(eGridSortType eType)
	{
		var printArray = new ArrayList();
		current_grid_type = eType;
		
		UIUnitSorter.AddSaveSlotHeroSorter();
		UIUnitSorter.SortData(eUnitSort.WarPoint, ref _myTeamUnitList);

		SetGridSortType(ref printArray, eType);
		_heroGrid.SetData(printArray);
	}
	
	protected override void SetData()
	{
		_myTeamUnitList.Clear();
		_heroInfoList = QueryData._HeroInfo._HeroInfoDataList;

		_heroInfoList.ForEach(obj => {
			var heroData = new UIDataModel.UIUnitData();
			var isFind = _loadedUserDataList.Count > 0 && _loadedUserDataList.Contains((eUnitName)obj._heroInfo.hero_seq);
			heroData.CreateHeroSelectObject(obj, isFind, GetHeroStatus(obj), string.Empty, string.Empty);
			heroData._doNotDisplayEnterMark = true;
			_myTeamUnitList.Add(heroData);
		});

		UIUnitSorter.AddSaveSlotHeroSorter();
		UIUnitSorter.SortData(eUnitSort.WarPoint, ref _myTeamUnitList);
	}
	
	public override void BtnStartGame()
	{
		SetupEnterHeroes();
		SaveData();
		ClearBtnPopUpBackReplace();
		BtnPopUpBack();
	}

	void SetupEnterHeroes()
	{
		// Writes one entry per slot in slot order; an empty slot gives none.
		_loadedUserDataList.Clear();
		
		for (int i = 0; i < _slotList.Count; i++) {
			_loadedUserDataList.Add(_slotList[i]._currentSlotUnitName);
		}
	}
	
	bool IsChangeUnit()
	{
		bool ret = false;
		// Compares position by position against the slots; an empty loaded list counts as
		// unchanged.
		for (int i = 0; i < _loadedUserDataList.Count; i++) {
			if (_loadedUserDataList[i] != _slotList[i]._currentSlotUnitName) {
				ret = true;
				break;
			}
		}
		return ret;
	}

	void QuestionOut()
	{
		if (IsChangeUnit()) {
			CreatePopNotice.QuestionHeroSelectOut(result => {
				if (result) {
					BtnStartGame();
				} else {
					ClearBtnPopUpBackReplace();
					BtnPopUpBack();
				}
			});
		} else {
			ClearBtnPopUpBackReplace();
			BtnPopUpBack();
		}
	}

	/// <summary>
	/// The result is returned only because this class's EnableCheckGameStart calls its callback
	/// before returning.
	/// </summary>
	bool IsEnterAble()
	{
		var ret = false;
		EnableCheckGameStart(result => {
			ret = result;
		});
		return ret;
	}

	protected override void EnableCheckGameStart(System.Action<bool> enterAble)
	{
		var leader = FindSlotUnitData(eTeamSlotName.slot_1);
		if (leader == null || leader._unitData == null) {
			CreatePopNotice.NotSelectLeaderHero();
			enterAble(false);
			return;
		}

		var find = _slotList.Find(obj => obj._unitData == null);
		var isNull = find != null;

		// Unlike the base popup, an empty slot is a hard stop with a notice rather than a yes/no
		// question.
		if (isNull) {
			CreatePopNotice.LessArenaEnterHero();
			enterAble(false);
			return;
		}

		enterAble(true);
	}
}
