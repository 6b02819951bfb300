/*
 * Fills a popup for one hero with its icon, role text and up to three active skills, each with
 * icon, name, description, cool time and point cost. Setup has to run first, since SetHeroSpine
 * and Btn_Ok read _HeroData. Setup registers Btn_Ok as the back-key action and Btn_Ok removes it.
 * On confirm, the popup destroys itself and then either runs the caller's callback or plays the
 * lobby BGM and opens the hero info screen.
 */
using System;
using System.Collections.Generic;
using DataForm;
using DataTable;
using StaticFunction;
using UnityEngine;

public class UIPopHeroSummon : MonoBehaviour
{
	public UIHeroSpine _uiHeroSpine;
	public GameObject _anchorHeroSpine;
	public UIDataModel.UnitIconModelBase _heroIconInfo;
	public UILabel _heroRole;
	public UISprite[] _skillSprite;
	public UILabel[] _skillName;
	public UILabel[] _skillInfo;
	public UILabel[] _skillCoolTime;
	public UILabel[] _skillPoint;

	Action _onComfirm;

	QueryForm.HeroInfoData _HeroData { get; set; }
	BaseStats _BaseStatsInfo { get; set; }

	BaseStats GetTableBaseStat(eUnitName name)
	{
		return GameData.GetTable<DataTable.Stats>().GetData(name);
	}

	/// <summary>
	/// _BaseStatsInfo is set before SetSkills because SetSkills matches heroes by its Unit_Idx.
	/// </summary>
	public void Setup(QueryForm.HeroInfoData data, Action onComfirm = null, string title = "")
	{
		_onComfirm = onComfirm;
		_HeroData = data;

		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_EvloutionUpgrade, 1.0f);

		_BaseStatsInfo = GetTableBaseStat((eUnitName)_HeroData._heroInfo.hero_seq);
		SetupUnitIconInfos();
		SetupHeroRoleName();
		SetSkills();

		// The back key runs the same Btn_Ok path as the button.
		SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Btn_Ok);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	private void SetupUnitIconInfos()
	{
		_heroIconInfo.Setup(_HeroData, 0);
		_heroIconInfo.SetHeroFaceAni((eUnitName)_HeroData._heroInfo.hero_seq, true);
	}

	private void SetupHeroRoleName()
	{
		BLUtils.SetLabelText(_heroRole, BLUtils.GetRoleString((eUnitName)_HeroData._heroInfo.hero_seq));
	}

	public void SetHeroSpine()
	{
		_uiHeroSpine.SetHeroSpine(_anchorHeroSpine, _HeroData,
			_HeroData.GetUseWeaponSkinIndex(), 0, eUnitAnimation.attack01);
		UIUnitSound.PlaySound_Select((eUnitName)_HeroData._heroInfo.hero_seq);
	}

	/// <summary>
	/// If no owned hero matches the unit index, it shows the table's skill-type rows in slots 1 to
	/// 3 at level 1. Otherwise it uses the hero's own active skills at their current levels.
	/// </summary>
	private void SetSkills()
	{
		var data = _HeroData._heroSkillList;
		var tHeroInfo = QueryData._HeroInfo._HeroInfoDataList.Find(obj =>
			obj._heroInfo.hero_seq == (int)_BaseStatsInfo.Unit_Idx);

		if (tHeroInfo == null)
		{
			var skillDatas = GameData.GetTable<DataTable.ActiveSkill>().GetDataList((eUnitName)_HeroData._heroInfo.hero_seq);

			var activeSkillDatas = new List<DataForm.ActiveSkill>();
			foreach (var el in skillDatas)
			{
				// 일반 스킬인지
				if (el._Atk_Type_Idx != eAtkType.skill)
				{
					continue;
				}

				var idx = el._Skill_Slot_Num;
				// This range check relies on slot01 to slot03 being consecutive enum values.
				if (idx >= eSkillSlot.slot01 && idx <= eSkillSlot.slot03)
				{
					activeSkillDatas.Add(el);
				}
			}

			foreach (var el in activeSkillDatas)
			{
				SetSkill((eUnitName)_HeroData._heroInfo.hero_seq, el._ASkill_Idx, 1, _HeroData);
			}
		}
		else
		{
			for (int i = 0; i < data.Count; i++)
			{
				if (!BLUtils.IsActiveSkill(data[i]))
				{
					continue;
				}

				SetSkill((eUnitName)_HeroData._heroInfo.hero_seq, data[i].skill_index, data[i].skill_level, _HeroData);
			}
		}
	}

	/// <summary>
	/// The table row must exist, since el is used without a null check. The numeric UI slot value
	/// minus one indexes all five arrays, so two skills in the same UI slot overwrite each other.
	/// </summary>
	private void SetSkill(eUnitName unitName, int skillIdx, int skillLV, QueryForm.HeroInfoData heroInfoData)
	{
		var el = GameData.GetTable<DataTable.ActiveSkill>().GetData(unitName, skillIdx);
		if (!BLUtils.IsDispalySkill(el._Atk_Type_Idx, el._Skill_Slot_Num))
			return;

		int slotIdx = (int)el._UISkill_Slot_Num - 1;

		BLUtils.SetHeroSkillIconFromAssetBundle(_skillSprite[slotIdx], el._Icon_Resource);

		string skillInfo = BLUtils.GetSkillDesc(heroInfoData, el, skillLV, false, true);
		_skillInfo[slotIdx].text = skillInfo;

		float skillCooltime = StatMath.CalcValuePerLevel(el.GetBaseCoolTime(false),
			el.GetBaseUpCoolTime(false), skillLV);
		_skillCoolTime[slotIdx].text = string.Format("{0}", skillCooltime);

		float skillPoint = StatMath.CalcValuePerLevel(el.GetBaseMana(false),
			el.GetBaseUpMana(false), skillLV);
		_skillPoint[slotIdx].text = string.Format("{0}", skillPoint);

		_skillName[slotIdx].text = el._SkillTitle;
	}

	/// <summary>
	/// The back key is removed first so it cannot fire again. Unity's Destroy takes effect later,
	/// so the code after it can still read _HeroData and _onComfirm.
	/// </summary>
	public void Btn_Ok()
	{
		SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Btn_Ok);

		SingletonMono<BLAudioPlayer>.Instance.StopSound(eSoundType.effect);
		Destroy(gameObject);

		if (_onComfirm != null)
		{
			_onComfirm.Invoke();
		}
		else
		{
			// 기존 사운드로 되돌리고 상세 페이지로 넘어간다
			SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby, 1.0f);
			UIManager._Instance.CreateHeroInfo(_HeroData);
		}
	}
}
