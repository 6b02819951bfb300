/*
 * Drives the popup where the player fills three team slots from a grid of heroes and then starts a
 * stage. Setup runs a fixed order: store the stage, restore saved slots, build slots and hero
 * data, fill the grid, then put saved heroes back into slots, since FindUnitData searches the
 * grid. Tapping a grid hero fills the first empty slot, or empties its slot if it is already
 * slotted; tapping a slot view empties it. Starting checks the leader and empty slots, tells the
 * server, saves the slots and loads the battle scene.
 */
using UnityEngine;
using Network;
using DataForm;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class UIPopSelectHero : UIPopHeroSelecter {
	protected StageInfo _stageInfo;
	
	protected List<QueryForm.HeroInfoData> _heroInfoList = new List<QueryForm.HeroInfoData>();

    /// <summary>
    /// Sets the battle mode type before base.Create, then caches the component and its grid, which
    /// SetStyle and every later slot call read.
    /// </summary>
    public override void Create()
    {
        SetBattleModeType(eBattleModeType.Hero_Choice);
        base.Create();
        _component = base.gameObject.GetComponent<UIPopSeleHeroComponent>();
        _heroGrid = _component._heroGrid;
        SetStyle();
        _onStartCheckToogleCb = true;
    }
	
	/// <summary>
	/// Reads the stage passed to Setup, so Setup must have been given a stage.
	/// </summary>
	public eBattleModeType GetBattleType()
	{
		return _stageInfo.Battle_Mode_Type_Idx;
	}

	protected override void SetStyle()
	{
		_component.SetAscedingSlotStyle();
	}
	
	public virtual void Setup(StageInfo stageData = null)
    {
		_stageInfo = stageData;

		CreateAppearEffects();
		SetHeroSlotToUserSaveData();
		CreateSlot();

		// In a forced tutorial only the tutorial's listed heroes are offered, not the whole
		// roster.
		if (SingletonMono<TutorialManager>.Instance.IsPlayingForcedTutorial()) {
			SetData_Tutorial();
		} else {
			SetData();
		}

        // The grid is filled here because InsertSaveUserHero below looks heroes up in the grid's
        // data list.
        CreateGrid(current_grid_type);
        InitGrid();
		RegistBtn();

		SetBtnNameWithTitle();
		SetWarScoreTween();

		InsertSaveUserHero();
		SetLeaderSkill();

		// The top menu's bonus event is set only when a stage was given.
		if (_stageInfo != null) {
			UIManager._Instance._TopMenu.SetBonusEvent(_stageInfo.Battle_Mode_Type_Idx);
		}
	}

	protected override string GetSaveFileName()
	{
		return ConstValues.FileSave._file_save_select_Hero_Key;
	}
	
	protected override void InsertSaveUserHero()
	{
		// Saved entry i goes to slot i+1, and only the leader entry plays the sound; an entry with
		// no matching grid hero leaves its slot empty.
		for (int i = 0; i < _loadedUserDataList.Count; i++) {
			var data = FindUnitData(_loadedUserDataList[i]);
			if (data != null) {
				InsertPlayer((eTeamSlotName)(i + 1), data, i == 0);
			}
		}
		// Unity calls UpDateWarPoint by name half a second later, once, rather than after each
		// inserted hero.
		Invoke("UpDateWarPoint", 0.5f);
	}
	
	protected UIDataModel.UIUnitData FindUnitData(eUnitName name)
	{
		var gridList = _heroGrid.GetDataList();
		for (int i = 0; i < gridList.Count; i++) {
			var data = (UIDataModel.UIUnitData)gridList[i];
			// Entries with a unique index of 0 or less are skipped, so the first real grid hero
			// with the name is returned.
			if (data != null && data._unique_idx > 0 && data._name == name) {
				return data;
			}
		}
        return null;
	}
	
	protected eTeamSlotName FIndSlot(eUnitName name)
	{
		for (int i = 0; i < _slotList.Count; i++) {
			if (_slotList[i]._currentSlotUnitName == name) {
				return _slotList[i]._eTeamSlot;
			}
		}
		return eTeamSlotName.none;
	}
	
	public override void Exit()
	{
		_slotList.Clear();
		_myTeamUnitList.Clear();
		GameObject.Destroy(gameObject);
	}
	
	protected virtual void SetData()
	{
		_myTeamUnitList.Clear();
		_heroInfoList = QueryData._HeroInfo._HeroInfoDataList;

		_heroInfoList.ForEach(obj => {
			var unitName = (eUnitName)obj._heroInfo.hero_seq;
			var heroData = new UIDataModel.UIUnitData();
			var isFind = _loadedUserDataList.Count > 0 && _loadedUserDataList.Contains(unitName);
			heroData._doNotDisplayEnterMark = true;
			// Play type and difficulty come from the virtual hooks below, which return empty
			// strings here.
			heroData.CreateHeroSelectObject(obj, isFind, GetHeroStatus(obj), GetPlayType(unitName), GetDifficultyString(unitName));
			_myTeamUnitList.Add(heroData);
		});
	}
	
	protected virtual string GetPlayType(eUnitName unitName)
	{
		return string.Empty;
	}
	
	protected virtual string GetDifficultyString(eUnitName unitName)
	{
		return string.Empty;
	}
	
	protected virtual void SetData_Tutorial()
	{
		_myTeamUnitList.Clear();

		for (int i = 0; i < SingletonMono<TutorialManager>.Instance.popSelectHeroUnitnames.Length; i++) {
			var unitName = SingletonMono<TutorialManager>.Instance.popSelectHeroUnitnames[i];

			// Names with no hero info are skipped, so the list can be shorter than the tutorial
			// array; it keeps the array's order until CreateGrid sorts it.
			var find = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)unitName);
			if (find != null) {
				var data = new UIDataModel.UIUnitData();
				var isFind = _loadedUserDataList.Count > 0 && _loadedUserDataList.Contains((eUnitName)find._heroInfo.hero_seq);
				data._doNotDisplayEnterMark = true;
				data.CreateHeroSelectObject(find, isFind, GetHeroStatus(find), string.Empty, string.Empty);
				_myTeamUnitList.Add(data);
			}
		}
	}
	
	protected virtual eCollectStatus GetHeroStatus(QueryForm.HeroInfoData info)
	{
		return eCollectStatus.Summoned;
	}
	
	void PlayEffect(eTeamSlotName slot, List<GameObject> effects)
	{
		// Slots are one-based here, so slot_1 picks effects[0].
		var idx = (int)slot - 1;
		UIManager._Instance.PlayUIHeroEffect(effects[idx]);
	}
	
	protected override void CreateSlot()
	{
		_slotList = new List<UnitSlotData>();
        _slotList.Add(new UnitSlotData(eTeamSlotName.slot_1));
        _slotList.Add(new UnitSlotData(eTeamSlotName.slot_2));
        _slotList.Add(new UnitSlotData(eTeamSlotName.slot_3));

        SlotSetting(_slotList.Count);
    }
	
	protected virtual void SlotSetting(int maxSlotnum)
    {
		// Walks slot views 1 to 3; views above maxSlotnum show the closed object. With maxSlotnum
		// 2, view index 2 is closed and 0 and 1 open, and every view's name is cleared and level
		// reset to 0.
		for (int i = 1; i < 4; i++) {
			var index = i - 1;
			var active = i <= maxSlotnum;
			_component._slotModelList[index]._slotHeroName.text = string.Empty;
			_component._slotModelList[index]._slotHeroLv.text = BLUtils.GetLevelString(0);
			_component._slotModelList[index]._slotOpenObj.SetActive(active);
			_component._slotModelList[index]._slotCloseObj.SetActive(!active);
		}
    }
	
	UnitSlotData FindSlotData(eTeamSlotName teamSlot)
	{
		return _slotList.Find(obj => obj._eTeamSlot == teamSlot);
	}
	
	protected override void InitGrid()
	{
		base.InitGrid();
    }
	
	protected override void CreateGrid(eGridSortType eType)
	{
		var printArray = new ArrayList();
        current_grid_type = eType;

		_component._myTeamPop.SetActive(true);
		
		// Selection marks are set before sorting and before the grid gets the data, so the grid
		// shows which heroes are already slotted.
		TeamCheckSetSelected();
		
		UIUnitSorter.AddSaveSlotHeroSorter();
		UIUnitSorter.SortData(eUnitSort.WarPoint, ref _myTeamUnitList);
		
		SetGridSortType(ref printArray, eType);
		_component._heroGrid.SetData(printArray);
		
		SetupOriginalSlot();
    }
	
	protected virtual void TeamCheckSetSelected()
	{
		_myTeamUnitList.ForEach(obj => {
			obj._isSelected = IsIncludeSlot((eUnitName)obj._HeroData._heroInfo.hero_seq);
		});
	}
	
	/// <summary>
	/// With useStageInfo, a slotted hero the stage bars counts as not included and so is not marked
	/// selected.
	/// </summary>
	protected bool IsIncludeSlot(eUnitName slotUnitName, bool useStageInfo = true)
	{
		foreach (var slotUnit in _slotList) {
			if (slotUnit._currentSlotUnitName == slotUnitName) {
				if (useStageInfo) {
					var enterAble = CanEnterStageHero(slotUnit);
					if (enterAble) {
						return true;
					}
				} else {
					return true;
				}
			}
		}
		return false;
	}

	protected virtual void InsertPlayer(eTeamSlotName slot, UIDataModel.UIUnitData data, bool playSound)
	{
		if (playSound) {
			PlayInsertSound();
			UIUnitSound.PlaySound_Select(data._name);
		}
		
		// The unit is stored in the slot first, because the spine, SetLeaderSkill and later war
		// point sums read it from there.
		FindSlotUnitData(slot).SetSlotInfo(data._name, data);
		SetHeroSpine(FindSlotData(slot));

		PlayAppearEffect(slot);

		SetHeroInfo(slot, data._HeroData._heroInfo.hero_level, data._name);
		SetWarpoint(slot, (int)data._warPoint);
		SetHerosElement(slot, data._Element, true);
		SetLeaderSkill();
	}

	protected override void InsertTeamPlayer(GameObject go, bool isWarPointCount, bool playHeroSound)
	{
		var listObj = go.GetComponent<UIDataModel.UIHeroListObject>();
		// Tapping a hero that is already slotted empties its slot instead and stops here.
		if (IsSelectCheck(listObj._data._name)) {
			return;
		}
		
		var invalidSlot = true;
		// Fills the first empty slot in slot order; with all three full, a notice is shown and
		// nothing is inserted, but the war point and start button are still refreshed.
		for (int i = 0; i < _slotList.Count; i++) {
			var targetSlot = ((eTeamSlotName)(i + 1));
			if ((_slotList[i]._eTeamSlot == targetSlot) && (_slotList[i]._currentSlotUnitName == eUnitName.none)) {
				InsertPlayer(targetSlot, listObj._data, playHeroSound);
				listObj.SetSelected(true);
				invalidSlot = false;
				break;
			}
		}
		if (invalidSlot) {
			CreatePopNotice.HeroAllSelected();
		}
		
		if (isWarPointCount) {
			UpDateWarPoint();
		}

		CheckStartBtnActive();
	}
	
	protected override void InitInsertPlayer(UIDataModel.UIUnitData data, bool isWarPointCount, bool playHeroSound)
	{
		// Same first-empty-slot search as InsertTeamPlayer, but it doesn't mark the grid item or
		// warn when all slots are full.
		for (int i = 0; i < _slotList.Count; i++) {
			var targetSlot = ((eTeamSlotName)(i + 1));
			if ((_slotList[i]._eTeamSlot == targetSlot) && (_slotList[i]._currentSlotUnitName == eUnitName.none)) {
				InsertPlayer(targetSlot, data, playHeroSound);
				break;
			}
		}
		
		if (isWarPointCount) {
			UpDateWarPoint();
		}
	}
	
	protected void SetHeroInfo(eTeamSlotName slot, int lv, eUnitName unitName)
	{
		// Slot views are indexed by slot number minus one; the name comes from the hero name
		// string table keyed by unit id.
		_component._slotModelList[(int)slot - 1]._slotHeroName.text = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, (int)unitName);
		_component._slotModelList[(int)slot - 1]._slotHeroLv.text = BLUtils.GetLevelString(lv);
	}
	
	protected void SetWarpoint(eTeamSlotName slot, int warPoint)
	{
        _component._slotModelList[(int)slot - 1]._slotHeroWarPoint._IsComma = true;
        _component._slotModelList[(int)slot - 1]._slotHeroWarPoint.StartCounter(warPoint);
    }
	
	void SetHerosElement(eTeamSlotName slot, eUnitElement element, bool isAdd)
	{
		BLUtils.SetupElementSpr(_component._slotModelList[(int)slot - 1]._element, element);
		_component._slotModelList[(int)slot - 1]._element.gameObject.SetGameObjectActive(isAdd);
	}
	
	bool IsSelectCheck(eUnitName name)
	{
		// Besides answering, this empties the slot that holds the hero.
		for (int i = 0; i < _slotList.Count; i++) {
			if (_slotList[i]._currentSlotUnitName == name) {
				DeleteSlot(_slotList[i]._eTeamSlot);
				return true;
			}
		}
		return false;
	}
	
	protected virtual bool IsFullSlot()
	{
		foreach (var slotData in _slotList) {
			if (slotData._currentSlotUnitName == eUnitName.none) {
				return false;
			}
		}
		return true;
	}
	
	protected override void RegistBtn()
	{
		_component._OnClickStartGame = BtnStartGame;
		// The three slot views' buttons empty slot_1, slot_2 and slot_3 in that order.
		UIEventListener.Get(_component._slotModelList[0]._slotBtn).onClick += DeleteSlotLeader;
		UIEventListener.Get(_component._slotModelList[1]._slotBtn).onClick += DeleteSlot1;
		UIEventListener.Get(_component._slotModelList[2]._slotBtn).onClick += DeleteSlot2;
		base.RegistBtn();
	}

    public virtual void BtnStartGame()
    {
		// The stage starts only on a true result, which may come later from a dialog answer.
		EnableCheckGameStart(result => { 
			if (result) {
				StartStage(); }
		});
    }

	protected override void EnableCheckGameStart(System.Action<bool> enterAble)
	{
		var leader = FindSlotUnitData(eTeamSlotName.slot_1);
		// A missing leader always blocks starting.
		if (leader == null || leader._unitData == null) {
			CreatePopNotice.NotSelectLeaderHero();
			enterAble(false);
			return;
		}

		var find = _slotList.Find(obj => obj._unitData == null);
		var isNull = find != null;

		// If any other slot is empty, the player is asked, and the answer becomes the result.
		if (isNull) {
			BLUtils.CreateDialoguePopQuestion(DataString.GetUIString("adventure_battle_not_hero_cnt"), question => { 
				enterAble(question); });
			return;
		}

		enterAble(true);
	}
	
	void StartStage()
	{
		// The server result isn't inspected; the callback always moves to the battle scene.
		ServerControl._RealServer.StageStart(_stageInfo.Stage_Idx, result => {
			MoveScene();
		});
	}
	
	protected virtual void MoveScene()
	{
		// Slots are saved before the battle scene loads; afterwards pops, the popup stack and back
		// key handlers are cleared.
		SaveData();
		LoadBattleField(_stageInfo.Battle_Mode_Type_Idx, _stageInfo.Stage_Idx, GetLeaderHeroNo(), GetPlayerList());
        UIManager._Instance.ReleasePops();
		UIPopUpStack.AllClearPopUps();
		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
    }
	
	void LoadBattleField(eBattleModeType mode, int stageIdx, long playerNo, List<QueryForm.HeroInfoData> startPlayerInfoList)
    {
		GameData.SetupGameInfo(stageIdx, playerNo, startPlayerInfoList);

		// The scenario start is hooked to the loading finish before the scene load begins.
		if (SingletonScene<ScenarioController>.Instance.IsUseScenario()) {
			NormalLoading._OnLoadFinsh = SingletonScene<ScenarioController>.Instance.PlayScenario_Begin;
		}

        SceneLoader.LoadScene(UIManager._Instance.GetBattleScene(mode));
    }
	
	protected long GetLeaderHeroNo()
	{
		var find = FindSlotUnitData(eTeamSlotName.slot_1);
		// Assumes the leader slot is filled, which EnableCheckGameStart checks before starting.
		return find._unitData._HeroData._heroInfo.hero_no;
	}
	
	protected List<QueryForm.HeroInfoData> GetPlayerList()
	{
		var slot1 = FindSlotUnitData(eTeamSlotName.slot_1);
		var slot2 = FindSlotUnitData(eTeamSlotName.slot_2);
		var slot3 = FindSlotUnitData(eTeamSlotName.slot_3);
		
		// Leader first, then slots 2 and 3 with empty ones skipped: with slot 2 empty the list is
		// leader, then slot 3.
		var ret = new List<QueryForm.HeroInfoData>();
		ret.Add(slot1._unitData._HeroData);
		if (slot2 != null && slot2._unitData != null) {
			ret.Add(slot2._unitData._HeroData);
		}
		if (slot3 != null && slot3._unitData != null) {
			ret.Add(slot3._unitData._HeroData);
		}
		return ret;
	}

	protected virtual void SaveData()
	{
		SaveHeroSlot();
	}
	
	protected override void SaveHeroSlot()
    {
		var saveUnitList = new List<eUnitName>();
       
		// One entry per slot in slot order; an empty slot or a barred hero is saved as player_min,
		// keeping later heroes at their slot positions, so [A, empty, C] saves [A, player_min, C].
		_slotList.ForEach(obj => {
			if ((obj._unitData != null) && (CanEnterStageHero(obj))) {
				saveUnitList.Add(obj._unitData._name);
			} else {
				saveUnitList.Add(eUnitName.player_min);
			}
		});

		BLUtils.SaveUnitList(saveUnitList, GetSaveFileName());
    }
	
	public virtual bool CanEnterStageHero(UnitSlotData data)
	{
		// The slot must hold a unit; its hero seq is compared with the stage's Not_Entry_Hero_Idx.
		return _stageInfo.Not_Entry_Hero_Idx != data._unitData._HeroData._heroInfo.hero_seq;
    }
	
	void SetWarScoreTween()
	{
		_tweenScore = _component._labelWarPoint.GetComponent<UITweenScore>();
		_tweenScore.Init();
        _tweenScore._IsComma = true;
    }
	
	protected override void  UpDateWarPoint()
	{
		// War points are summed as floats and rounded once, so 1200.4 and 800.3 show as 2001.
		var total_war_point = 0f;
		_slotList.ForEach(obj => {
			if (obj._unitData != null) {
				total_war_point += obj._unitData._warPoint;
			}
		});
		_tweenScore._IsComma = true;
		_tweenScore.StartCounter(Mathf.RoundToInt(total_war_point));
    }

	protected virtual void DeleteSlot(eTeamSlotName slot)
	{
		var unitSlot = FindSlotUnitData(slot);
		// Emptying an already empty slot does nothing.
		if (unitSlot._currentSlotUnitName != eUnitName.none) {
			// Element, spine and grid selection are cleared while the slot still holds its unit,
			// since SetSlotInfo below wipes it.
			SetHerosElement(slot, unitSlot._unitData._Element, false);
			
			DeleteHeroSpine(unitSlot);
			UnSelectItem(unitSlot._currentSlotUnitName);
			unitSlot._unitData._isSelected = false;
			unitSlot.SetSlotInfo(eUnitName.none, null);
            
			UpDateWarPoint();
			PlayReleaseSound();
			
			// By here the slot's name is none, so the label is set for none at level 0.
			SetHeroInfo(slot, 0, unitSlot._currentSlotUnitName);
			SetWarpoint(slot, 0);

			CheckStartBtnActive();
		}
	}
	
	public void DeleteSlotLeader(GameObject ob)
	{
		PrvCheckDeleteSlot(eTeamSlotName.slot_1);
	}
	
	public void DeleteSlot1(GameObject ob)
	{
		PrvCheckDeleteSlot(eTeamSlotName.slot_2);
	}
	
	public void DeleteSlot2(GameObject ob)
	{
		PrvCheckDeleteSlot(eTeamSlotName.slot_3);
	}
	
	/// <summary>
	/// Virtual hook between the slot buttons and DeleteSlot.
	/// </summary>
	protected virtual void PrvCheckDeleteSlot(eTeamSlotName name)
	{
		DeleteSlot(name);
	}
	
	void UnSelectItem(eUnitName name)
	{
		var itemList = _component._heroGrid.GetAllItemObject();
		for (int i = 0; i < itemList.Count; i++) {
			var item = itemList[i].GetComponent<UIDataModel.UIHeroListObject>();
			if (item._data != null) {
				// Only the first grid item with a real unique index and this name is unselected.
				if (item._data._unique_idx > 0 && item._data._name == name) {
					item.SetSelected(false);
					break;
				}
			}
		}

		// The leader skill is reset with -1, whichever slot was emptied.
		SetLeaderSkill(true);
	}
	
	void SetBtnNameWithTitle()
	{
		_component.SetTitle(DataString.GetUIString("hero_select_start_adventure"));
		_component.SetStartBtnName(DataString.GetUIString("hero_select_start_ui_string"));
    }
	
	public void SetLeaderSkill(bool isDelete = false)
	{
		var leader = FindSlotUnitData(eTeamSlotName.slot_1);
		// isDelete sends -1 instead of the leader's unit; otherwise an empty leader slot sends its
		// current name.
		var unitName = (eUnitName)(isDelete ? -1 : (int)leader._currentSlotUnitName);
		_component.SetLeaderSkill(unitName);
	}
}
