/*
 * Runs a popup in which the player picks heroes into team slots. Setup copies the caller's team
 * list reference, builds one UIUnitData per owned hero and hooks grid clicks. The grid itself is
 * filled only when ChangeTab runs. Each accepted click writes the hero into the current slot,
 * clears the hero it replaced, and advances the slot. Once the pick quota is reached, the callback
 * fires after half a second with the same list object.
 */
using System.Collections.Generic;
using UIDataModel;
using UnityEngine;

public class UIPopSimpleHeroSelect : MonoBehaviour
{
	private UIPopSimpleHeroSelectComponent _component;
	protected eTeamSlotName _changeSlot;
	protected eTeamSlotName _CurrentChangeSlot;
	protected List<UIUnitData> _myTeamUnitList = new List<UIUnitData>();
	private List<eUnitName> _changeTeamList = new List<eUnitName>();
	protected int _changeCount;
	protected int _changeMaxCount;
	protected System.Action<List<eUnitName>> _selectComplete;

	public void Setup(eTeamSlotName changeSlot, List<eUnitName> originTeamList, System.Action<List<eUnitName>> selectCallBack, string title)
	{
		// The caller's list is stored by reference, so every slot change also changes the caller's
		// list.
		_changeTeamList = originTeamList;
		_changeSlot = changeSlot;
		_selectComplete = selectCallBack;
		SetChangeMaxCount();
		// SetData reads _changeTeamList through isIncludeTeam and FIndSlot, so it must run after
		// the list is assigned. SetComponent must have been called before Setup, because InitGrid
		// and SetTitle use _component.
		SetData();
		InitGrid();
		SetTitle(title);
	}

	private void OnDisable()
	{
		// Stopping coroutines here means that closing the popup within the 0.5 s delay skips the
		// completion callback.
		StopAllCoroutines();
	}

	public void SetComponent(UIPopSimpleHeroSelectComponent component)
	{
		_component = component;
	}

	protected virtual void SetChangeMaxCount()
	{
		_changeMaxCount = 1;
	}

	private void SetTitle(string titleName)
	{
		_component._topLabel.text = titleName;
	}

	protected virtual void InitGrid()
	{
		_component._heroGrid._onClickActionGameObject += MyTeamitemClicked;
	}

	protected virtual void MyTeamitemClicked(GameObject go)
	{
		UISimpleHeroSelectItem item = go.GetComponent<UISimpleHeroSelectItem>();
		if (PrvClickCheck(item) == false)
		{
			return;
		}
		item.IsSelect(true);
		item._data._teamSlotName = _changeSlot;
		item.SetSlotImg(_changeSlot);

		// Slot value n is written to list index n-1. The write happens only when the list already
		// has at least n entries.
		if (_changeTeamList.Count >= (int)_changeSlot)
		{
			var originData = FindUIUnitData(_changeTeamList[(int)_changeSlot - 1]);
			if (originData != null)
			{
				originData._teamSlotName = eTeamSlotName.none;
				var originUI = FIndDataToObj(originData);
				if (originUI != null)
				{
					originUI.IsSelect(false);
					originUI.SetSlotImg(originData._teamSlotName);
				}
			}

			_changeTeamList[(int)_changeSlot - 1] = (eUnitName)item._data._HeroData._heroInfo.hero_seq;

			// The slot advances after each pick and wraps to slot_1 on reaching max, so the next
			// pick fills the following slot.
			_changeSlot += 1;
			_changeCount++;
			if (_changeSlot >= eTeamSlotName.max)
			{
				_changeSlot = eTeamSlotName.slot_1;
			}
			if (_changeCount >= _changeMaxCount)
			{
				StartCoroutine("_coSelectComplete");
			}	
		}
	}

	protected virtual bool PrvClickCheck(UISimpleHeroSelectItem item)
	{
		// Once the quota is used up, all further clicks are refused, which also keeps the
		// completion coroutine from starting twice.
		if (_changeCount >= _changeMaxCount)
		{
			return false;
		}
		if (isIncludeTeam((eUnitName)item._data._HeroData._heroInfo.hero_seq))
		{
			return false;
		}
		// Heroes at zero HP cannot be picked in this mode.
		if (item._data._currentHp == 0)
		{
			return false;
		}
		return true;
	}

	private System.Collections.IEnumerator _coSelectComplete()
	{
		yield return new WaitForSeconds(0.5f);
		{
			if (_selectComplete != null)
			{
				_selectComplete(_changeTeamList);
			}
		}
	}

	protected virtual void SetData()
	{
		_myTeamUnitList.Clear();
		var heroInfos = QueryData._HeroInfo._HeroInfoDataList;

		heroInfos.ForEach(obj =>
		{
			UIUnitData unitData = new UIUnitData();
			bool isIncludeTeam = this.isIncludeTeam((eUnitName)obj._heroInfo.hero_seq);
			unitData.CreateHeroSelectObject(obj, isIncludeTeam, GetHeroStatus(obj), string.Empty, string.Empty);
			unitData._teamSlotName = FIndSlot((eUnitName)obj._heroInfo.hero_seq);
			unitData._showCurrentHpMpGague = true;
			var survivalInfo = QueryData._SurvivalInfo.FindHeroInfo((int)unitData._name);
			if (survivalInfo != null)
			{
				// On first use the gauges start full, at the total MaxHp/MaxMp. Otherwise they
				// take the saved survival HP/MP.
				unitData._currentHp = survivalInfo.IsFirstUse() ? unitData._stat.GetTotalStatValue(eProperty.MaxHp) : survivalInfo._hp;
				unitData._currentMp = survivalInfo.IsFirstUse() ? unitData._stat.GetTotalStatValue(eProperty.MaxMp) : survivalInfo._mp;
				unitData._isDead = unitData._currentHp == 0f;
			}
			unitData._collectedStatus = eCollectStatus.Summoned;
			_myTeamUnitList.Add(unitData);
		});
	}

	protected virtual eCollectStatus GetHeroStatus(QueryForm.HeroInfoData info)
	{
		return eCollectStatus.Summoned;
	}

	// 정렬 타입에 따라, 그리드 리스트 데이터를 넣어줍니다.
	protected virtual void CreateGrid(eGridSortType eType)
	{
		System.Collections.ArrayList dataList = new System.Collections.ArrayList();

		UIUnitSorter.AddDeadStatusSorter();
		UIUnitSorter.AddSaveSlotHeroSorter();

		// Units are sorted by slot before filtering, and each unit's slot and selection are reset
		// from current team membership, so members removed from the list lose their badge.
		UIUnitSorter.SortData(eUnitSort.Slot, ref _myTeamUnitList);
		_myTeamUnitList.ForEach(obj =>
		{
			obj._teamSlotName = !isIncludeTeam(obj._name) ? eTeamSlotName.none : obj._teamSlotName;
			obj._isSelected = isIncludeTeam(obj._name) ? true : false;
			// Only eGridSortType.all shows every unit. The role tabs keep just the units whose
			// Role_Idx matches.
			if (eType == eGridSortType.all)
			{
				dataList.Add(obj);
			}
			else if (eType == eGridSortType.Tanker && obj._baseUnitData.Role_Idx == eUnitRole.tanker)
			{
				dataList.Add(obj);
			}
			else if (eType == eGridSortType.DameageDealer && obj._baseUnitData.Role_Idx == eUnitRole.dealer)
			{
				dataList.Add(obj);
			}
			else if (eType == eGridSortType.Support && obj._baseUnitData.Role_Idx == eUnitRole.supporter)
			{
				dataList.Add(obj);
			}
		});
		_component._heroGrid.SetData(dataList);
	}

	public virtual void ChangeTab(eGridSortType eType)
	{
		CreateGrid(eType);
	}

	public System.Collections.Generic.List<eUnitName> GetChangeTeamList()
	{
		return _changeTeamList;
	}

	protected bool isIncludeTeam(eUnitName name)
	{
		if (_changeTeamList != null && _changeTeamList.Contains(name) == true)
		{
			return true;
		}
		return false;
	}

	protected eTeamSlotName FIndSlot(eUnitName name)
	{
		for (int i = 0; i < _changeTeamList.Count; i++)
		{
			if (_changeTeamList[i] == name)
			{
				return (eTeamSlotName)(i+1);
			}
		}

		return eTeamSlotName.none;
	}

	//Unit 원본 데이터 찾기
	private UIUnitData FindUIUnitData(eUnitName name)
	{
		var origin = _component._heroGrid.GetDataList();
		for (int i = 0; i < origin.Count; i++)
		{
			var data = (UIDataModel.UIUnitData)origin[i];
			// Searches the grid's data list, not _myTeamUnitList, so it finds the object the cells
			// actually hold.
			if (data != null && data._HeroData._heroInfo.hero_seq == (int)name)
			{
				return data;
			}
		}
		return null;
	}

	private UISimpleHeroSelectItem FIndDataToObj(UIUnitData data)
	{
		foreach (var item in _component._heroGrid.GetAllItemObject())
		{
			var change = item.GetComponent<UISimpleHeroSelectItem>();
			// Matches the cell through its bound data with Equals, which lets the replaced hero's
			// cell be refreshed.
			if (change != null && change._data.Equals(data))
			{
				return change;
			}
		}

		return null;
	}
}
