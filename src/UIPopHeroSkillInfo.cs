/*
 * Shows one hero's skills on a page with an active tab and a passive tab: skill rows go into fixed
 * slot objects, and a side panel shows the chosen skill's description, cool time and point cost.
 * Setup stores the hero data, builds the filtered _skillList through SetData, wires the tab
 * buttons and sets the tab dots. Init wires grid clicks and presets the Active tab. CreateGrid
 * reads _skillList, so SetData has to run before SetUI or a tab toggle rebuilds the slots.
 * _selectSc carries the current selection through RefreshUI and SkillUpgrade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using SkillSystem;
using DataForm;
using StaticFunction;

public class UIPopHeroSkillInfo : UIContentPage
{
	/// <summary>
	/// none is the value before Init; any value other than Active makes GetContentList and
	/// CreateGrid use the passive side.
	/// </summary>
	public enum HeroSkillType { none = 0, Active, Passive }

	/// <summary>
	/// Holds passive skills plus active skills whose table row sits in slot01 to slot03. SetData
	/// rebuilds it from scratch.
	/// </summary>
	private List<PacketModel.HeroSkill> _skillList = new List<PacketModel.HeroSkill>();

	public UIBaseGrid _heroSkillGrid;
	public UILabel _skillLabel;
	public UILabel _skillCoolTimeLabel;
	public UILabel _skillPointLabel;
	public UILabel _labelWarPoint;

	public GameObject _activeContent;
	public GameObject _passiveContent;

	/// <summary>
	/// Last selected slot object. RefreshUI hands it to SetSelect, which calls into it, so a
	/// selection must already exist by then.
	/// </summary>
	private UIDataModel.UISkillListObject _selectSc;
	public List<UIDataModel.UISkillListObject> _activeList;
	public List<UIDataModel.UISkillListObject> _passiveList;
	/// <summary>
	/// SetTabNoti uses index 0 for the active-tab dot and index 1 for the passive-tab dot.
	/// </summary>
	public List<GameObject> _notiList;
	public List<GameObject> _tabList;

	public GameObject _coolTimeObj;
	public GameObject _spObj;
	
	// Data
	QueryForm.HeroInfoData _heroInfoData;
	/// <summary>
	/// _heroInfoData is assigned first because SetData, SetWarPoint and SetTabNoti all read it.
	/// </summary>
	public override void Setup(QueryForm.HeroInfoData heroInfoData, eItem_Parts_Idx parts)
	{
		_heroInfoData = heroInfoData;
		SetData();
		SetTabBtn();
	}

	#region Init Func

	/// <summary>
	/// Setting _onStartCheckToogleCb is what lets the tab toggle callbacks act; before Init they
	/// return at once.
	/// </summary>
	public override void Init(eHeroInfoContentPage page)
	{
		base.Init(page);
		InitGrid();

		_currentSkillType = HeroSkillType.Active;
		_onStartCheckToogleCb = true;

	}
	#endregion

	#region Setup
	/// <summary>
	/// Example: a passive skill P, an active A1 with table slot02 and an active A4 with slot04 give
	/// _skillList = [P, A1]. An active skill with no table row is skipped.
	/// </summary>
	private void SetData()
	{
		_skillList.Clear();

		SetWarPoint();

		for (int i = 0; i < _heroInfoData._heroSkillList.Count; i++)
		{
			var skillInfo = _heroInfoData._heroSkillList[i];
			// IsPassive가 false일경우 액티브스킬
			if (!QueryForm.HeroInfoData.IsActiveSkill(skillInfo))
			{
				_skillList.Add(skillInfo);
			}
			else
			{
				var skillData = GameData.GetTable<DataTable.ActiveSkill>().GetData(
					(eUnitName)_heroInfoData._heroInfo.hero_seq, skillInfo.skill_index);
				if (skillData == null)
				{
					continue;
				}

				if (skillData._Skill_Slot_Num == eSkillSlot.slot01 ||
					skillData._Skill_Slot_Num == eSkillSlot.slot02 ||
					skillData._Skill_Slot_Num == eSkillSlot.slot03)
				{
					_skillList.Add(skillInfo);
				}
			}
		}
	}

	/// <summary>
	/// Uses = rather than +=, so calling Setup again replaces the click handler instead of stacking
	/// it.
	/// </summary>
	private void SetTabBtn()
	{
		foreach (var tabObj in _tabList)
		{
			UIEventListener.Get(tabObj).onClick = Tab_Click;
		}
		SetTabNoti();
	}

	void Tab_Click(GameObject obj)
	{
	}

	/// <summary>
	/// Subscribes with +=, so each Init call adds one more OnClickSkill handler.
	/// </summary>
	public void InitGrid()
	{
		_heroSkillGrid._onClickActionGameObject += OnClickSkill;
	}

	/// <summary>
	/// The clicked object must carry a UISkillListObject; SetSelect clears the tab again before
	/// marking it.
	/// </summary>
	public void OnClickSkill(GameObject go)
	{
		ClearSeleted();
		_selectSc = go.GetComponent<UIDataModel.UISkillListObject>();
		SetSelect(_selectSc);
	}

	#endregion

	#region Set

	HeroSkillType _currentSkillType = HeroSkillType.none;
	public override void SetUI()
	{
		CreateGrid(_currentSkillType);
		FirstItemClick();
	}

	/// <summary>
	/// Keeps the current selection instead of jumping back to the slot-one skill.
	/// Btn_ClickSkillPointBuy hands this method to the purchase popup.
	/// </summary>
	public override void RefreshUI()
	{
		CreateGrid(_currentSkillType);
		SetSelect(_selectSc);
	}

	/// <summary>
	/// Only the visible tab's slots are refreshed, but SetTabNoti rechecks every skill for both
	/// dots.
	/// </summary>
	public override void UpdateGoldToRefreshUI()
	{
		if (_currentSkillType == HeroSkillType.Active)
		{
			_activeList.ForEach(obj => obj.UpdateUI());
		}
		else
		{
			_passiveList.ForEach(obj => obj.UpdateUI());
		}

		SetTabNoti();
	}

	/// <summary>
	/// A dot turns on if at least one skill in its group returns enable. Skills whose skill_slot
	/// value is above slot03 are ignored. The cost lookup is keyed by level, slot and passive flag.
	/// </summary>
	void SetTabNoti()
	{
		bool b = false;
		bool p = false;

		foreach (var el in _heroInfoData._heroSkillList)
		{
			if (el.skill_slot > (int)eSkillSlot.slot03) continue;
			int cost = GameData.GetTable<DataTable.SkillUpCost>()
				.GetData(el.skill_level, el.skill_slot, BLUtils.IsPassiveSkill(el));

			var result = UIContentChecker.CheckSkillLevelUpStatus(el.skill_level, _heroInfoData._heroInfo, cost);

			if (result == eCheckStatus.enable)
			{
				if (QueryForm.HeroInfoData.IsActiveSkill(el))
				{
					b = true;
				}
				else
				{
					p = true;
				}
			}
		}

		BLUtils.SetGameObjectActive(_notiList[0], b);
		BLUtils.SetGameObjectActive(_notiList[1], p);
	}

	/// <summary>
	/// Clears only the current tab's list, so a slot from the other tab stays marked.
	/// </summary>
	void SetSelect(UIDataModel.UISkillListObject obj)
	{
		ClearSeleted();
		obj.SetSelected(true);

		SetSKillInfo(obj);
	}

	/// <summary>
	/// Each slot object in the current tab is filled by position from the filtered list; slot
	/// objects past the end of the filtered list are not filled.
	/// </summary>
	public void CreateGrid(HeroSkillType eType)
	{
		// Stored first so that later GetContentList calls follow the new tab. With none, dataList
		// stays empty, both content roots hide and the else branch fills nothing.
		_currentSkillType = eType;

		ArrayList dataList = new ArrayList();
		_skillList.ForEach(obj =>
		{
			if (eType == HeroSkillType.Passive)
			{
				if (!QueryForm.HeroInfoData.IsActiveSkill(obj))
				{
					dataList.Add(obj);
				}
			}
			else if (eType == HeroSkillType.Active)
			{
				if (QueryForm.HeroInfoData.IsActiveSkill(obj))
				{
					dataList.Add(obj);
				}
			}
		});

		_activeContent.SetActive(eType == HeroSkillType.Active);
		_passiveContent.SetActive(eType == HeroSkillType.Passive);

		if (eType == HeroSkillType.Active)
		{
			// Example: with 3 active slots and 2 active skills, slots 0 and 1 get data and slot 2
			// is left as it was.
			for (int i = 0; i < _activeList.Count && i < dataList.Count; i++)
			{
				_activeList[i].SetData((PacketModel.HeroSkill)dataList[i]);
			}
			_coolTimeObj.SetActive(true);
			_spObj.SetActive(true);
		}
		else
		{
			for (int i = 0; i < _passiveList.Count && i < dataList.Count; i++)
			{
				_passiveList[i].SetData((PacketModel.HeroSkill)dataList[i]);
			}
			_coolTimeObj.SetActive(false);
			_spObj.SetActive(false);
		}
	}


	protected bool _onStartCheckToogleCb = false;
	/// <summary>
	/// Only checked = true rebuilds. The false event from the toggle being left is ignored, so each
	/// switch builds once.
	/// </summary>
	public void TabCbActiveSkill(bool inChecked)
	{
		if (!_onStartCheckToogleCb)
			return;

		if (inChecked)
		{
			CreateGrid(HeroSkillType.Active);
			FirstItemClick();
		}
	}

	public void TabCbPassiveSkill(bool inChecked)
	{
		if (!_onStartCheckToogleCb)
			return;

		if (inChecked)
		{
			CreateGrid(HeroSkillType.Passive);
			FirstItemClick();
		}
	}

	/// <summary>
	/// An active skill counts as first when its table UI slot is slot01, and a passive one when
	/// skill_slot is 1. The others are deselected. If nothing matches, _selectSc and the info panel
	/// keep their old values.
	/// </summary>
	void FirstItemClick()
	{
		var items = GetContentList();
		for (int i = 0; i < items.Count; i++)
		{
			var el = items[i];
			if (el.GetSkillData() == null)
			{
				continue;
			}

			var skillData = GameData.GetTable<DataTable.ActiveSkill>().GetData(
				(eUnitName)_heroInfoData._heroInfo.hero_seq, el.GetSkillData().skill_index);

			bool activeSkillSlot01 = skillData != null && skillData._UISkill_Slot_Num == eSkillSlot.slot01;

			bool passiveSkillSlot01 = el.GetSkillData().skill_slot == 1;

			var tIsFirstIndex =
				QueryForm.HeroInfoData.IsActiveSkill(el.GetSkillData()) ? activeSkillSlot01 : passiveSkillSlot01;

			if (tIsFirstIndex)
			{
				SetSKillInfo(el);
				_selectSc = el;
			}

			el.SetSelected(tIsFirstIndex);

			el.RegBtn(SkillUpgrade);
		}
	}

	/// <summary>
	/// Any type other than Active, none included, maps to the passive list.
	/// </summary>
	private List<UIDataModel.UISkillListObject> GetContentList()
	{
		return _currentSkillType == HeroSkillType.Active ? _activeList : _passiveList;
	}

	/// <summary>
	/// Returns early only when obj is already selected and needUIUpdate is false. Otherwise it
	/// refetches the hero by hero_no and swaps in the fresh skill entry with the same skill_index,
	/// so the panel and the slot show the new level.
	/// </summary>
	void SkillUpgrade(UIDataModel.UISkillListObject obj, bool needUIUpdate)
	{
		if (_selectSc == obj && !needUIUpdate) return;

		_heroInfoData = QueryData._HeroInfo.FindHero(_heroInfoData._heroInfo.hero_no);
		SetData();

		foreach (var skillInfo in _skillList)
		{
			if (skillInfo.skill_index == obj._HeroSkill.skill_index)
			{
				obj._HeroSkill = skillInfo;
			}
		}

		SetSelect(obj);
		_selectSc = obj;

		UIManager._Instance.UpdateTopMenu();

		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp, 1.0f);
	}

	/// <summary>
	/// Example: hero level 30 with skill level 29 gives true; 30 and 30 gives false.
	/// </summary>
	bool IsLevelUp(UIDataModel.UISkillListObject obj)
	{
		return _heroInfoData._heroInfo.hero_level > obj.GetSkillData().skill_level;
	}

	private void ClearSeleted()
	{
		var items = GetContentList();
		items.ForEach(o => o.SetSelected(false));
	}

	/// <summary>
	/// Reads the level from the slot's own _HeroSkill. A passive skill leaves cool time and cost at
	/// 0. An active skill is built at that level to read its total cool time and MP cost.
	/// </summary>
	void SetSKillInfo(UIDataModel.UISkillListObject skillDataObject)
	{
		string skillDesc = string.Empty;
		string[] skillTags = null;

		float coolTime = 0;
		float mpCost = 0;

		int skillLevel = skillDataObject._HeroSkill.skill_level;

		var isPassive = BLUtils.IsPassiveSkill(skillDataObject.GetSkillData());

		if (isPassive)
		{
			DataForm.PassiveSkill passiveData = skillDataObject.GetPassiveSkillData();
			skillDesc = passiveData.P_Skill_Exlplain;
			skillTags = BLUtils.CreatePassiveSkillDescTag(passiveData, skillLevel);
		}
		else
		{
			DataForm.ActiveSkill skillData = skillDataObject.GetActiveSkillData();
			skillDesc = skillData._SkillDec;
			SkillSystem.ActiveSkill activeSkill = BLUtils.CreateActiveSkill(_heroInfoData, skillData, skillLevel, false, true);

			skillTags =
				BLUtils.CreateActiveSkillDescTag((eUnitName)skillDataObject._HeroInfo._heroInfo.hero_seq,
				_heroInfoData, activeSkill, false);
			coolTime = activeSkill.GetTotalCoolTime();
			mpCost = activeSkill._MpCost;
		}

		string newDesc = BLUtils.SkillDescWithTag(skillDesc, skillTags);
		SetSkillDesc(newDesc);
		SetCoolTime(coolTime);
		SetSkillSpendPoint(mpCost);
	}

	void SetSkillDesc(string desc)
	{
		_skillLabel.text = desc;
	}

	void SetCoolTime(float value)
	{
		// "0.##" keeps up to two decimals: 8 shows "8", 12.5 shows "12.5", 3.456 shows "3.46".
		_skillCoolTimeLabel.text = string.Format("{0:0.##}", value);
	}

	void SetSkillSpendPoint(float value)
	{
		_skillPointLabel.text = string.Format("{0}", value);
	}

	public void Btn_ClickBack(GameObject obj)
	{
		UIPopUpStack.BackOrExitProc();
	}

	/// <summary>
	/// The popup is created under pop layer 1 and gets RefreshUI, so the page can redraw with the
	/// selection kept.
	/// </summary>
	public void Btn_ClickSkillPointBuy(GameObject obj)
	{
		GameObject go = BLUtils.CreateGameObjectWithParent(
			UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1), ConstValues.ResName._resSkillPointBuy);

		UIPopSkillPointBuy popSkillPointBuyUI = go.GetComponent<UIPopSkillPointBuy>();
		popSkillPointBuyUI.Create();
		popSkillPointBuyUI.Setup(RefreshUI);
	}

	// Set
	void CreateVIPDialogue()
	{
		var go = UI.UIHeroInfoController._current.gameObject;
		SingletonMono<UIVipManager>.Instance.MoveVip(go);
	}

	/// <summary>
	/// Looks the hero up again by hero_seq in QueryData instead of using the stored _heroInfoData.
	/// </summary>
	void SetWarPoint()
	{
		QueryForm.HeroInfoData newheroInfoData = QueryData._HeroInfo.FindHeroInfoUnitName(this._heroInfoData._heroInfo.hero_seq);
		_labelWarPoint.text = BLUtils.CalcWarPointCommaString(newheroInfoData);
	}

	#endregion
}
