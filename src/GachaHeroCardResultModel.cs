/*
 * Fills the result panel for a hero drawn from the gacha. Setup resolves the hero from the drop
 * item and loads its stats and skill rows from the data tables. It keeps only active skills in
 * slots 1 to 3, writes one skill into each icon slot, and shows the piece panel when the drop is a
 * hero soul. Objects in _resetObjectList are hidden first, so nothing from an earlier result
 * remains.
 */
using System.Collections.Generic;
using UnityEngine;
using DataTable;
using DataForm;
using PacketModel;

/// <summary>
/// 영웅 카드 결과 모델
/// </summary>
public class GachaHeroCardResultModel : MonoBehaviour
{
	public UILabel _heroName;
	public UILabel _heroRoleText;
	public UISprite _heroRoleIcon;

	public UILabel[] _heroSkillName;
	public UILabel[] _heroSkillDesc;
	public UILabel[] _heroSkillCoolTime;
	public UILabel[] _heroSkillPoint;
	public UISprite[] _skillIcon;

	public List<GameObject> _starCount;

	public GameObject _heroPieceOffset;
	public UILabel _heroPeiecInfo;

	public List<GameObject> _resetObjectList;

	public UISprite _sprClassType;
	public UISprite _sprElement;
	public UISprite _sprTier;
	public UILabel _roleName;

	/// <summary>
	/// 셋업
	/// </summary>
	/// <param name="dropItem"></param>
	public void Setup(GachaDropItem dropItem)
	{
		_resetObjectList.ForEach(o => o.SetActive(false));

		// A converted drop uses change_item_index, and a value of zero or less falls back to
		// item_index, the same rule SetHeroPiece uses.
		eUnitName unitName = BLUtils.GetCompleteHeroName(dropItem.change_item_index <= 0 ? dropItem.item_index : dropItem.change_item_index);
		BaseStats unitInfoData = GameData.GetTable<DataTable.Stats>().GetData(unitName);
		BLUtils.SetLabelText(_heroName, unitInfoData._UnitName);
		BLUtils.SetLabelText(_heroRoleText, BLUtils.GetRoleString(unitName));
		BLUtils.SetupHeroRoleIcon(_heroRoleIcon, unitInfoData.Role_Idx);
		BLUtils.SetStarGrade(_starCount, unitInfoData.Hero_Star_Grade_Idx);

		List<DataForm.ActiveSkill> skillInfoList = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(unitName);
		List<DataForm.ActiveSkill> realSkillInfoList = new List<DataForm.ActiveSkill>();

		foreach (var skillInfo in skillInfoList)
		{
			// 평타가 아니어야 하며
			if (skillInfo._Atk_Type_Idx != eAtkType.skill)
				continue;

			// 1번 2번 3번이어야만 한다!!!
			var skillSlot = skillInfo._Skill_Slot_Num;
			if ((int)skillSlot >= 1 && (int)skillSlot <= 3)
				realSkillInfoList.Add(skillInfo);
		}

		// Skill descriptions are built against this basic hero info at the lowest promotion, not
		// the player's own hero.
		QueryForm.HeroInfoData heroInfo = QueryForm.HeroInfoData.CreateBasicHeroInfo(unitName, ePromotion.Lower);

		// The filtered list is indexed by icon slot, so the hero needs at least as many active
		// skills in slots 1 to 3 as there are icons.
		for (int i = 0; i < _skillIcon.Length; ++i)
		{
			DataForm.ActiveSkill skillInfo = realSkillInfoList[i];
			string skillDescUIString = BLUtils.GetSkillDesc(heroInfo, skillInfo, 1, false, false);


			BLUtils.SetLabelText(_heroSkillDesc[i], skillDescUIString);
			BLUtils.SetLabelText(_heroSkillName[i], skillInfo._SkillTitle);
			// 코스트 및 쿨타임
			BLUtils.SetLabelText(_heroSkillCoolTime[i], skillInfo.GetBaseCoolTime().ToString());
			BLUtils.SetLabelText(_heroSkillPoint[i], skillInfo.GetBaseMana().ToString());
			BLUtils.SetHeroSkillIconFromAssetBundle(_skillIcon[i], skillInfo._Icon_Resource);
		}
		SetHeroPiece(dropItem);

		BLUtils.SetupHeroRoleIcon(_sprClassType, unitInfoData.Role_Idx);
		BLUtils.SetupElementSpr(_sprElement, unitInfoData.Element);
		BLUtils.SetupTierSpr(_sprTier, unitInfoData.Tier);
		BLUtils.SetLabelText(_roleName, BLUtils.GetRoleString(unitName));
	}

	void SetHeroPiece(GachaDropItem dropItem)
	{
		var itemHeader = ItemHeader.GetItemHeader(dropItem.change_item_index <= 0 ? dropItem.item_index : dropItem.change_item_index);
		// Only hero soul items that belong in the piece inventory get the piece panel; for any
		// other item it stays hidden.
		var isPieceInvenHeroSoul = itemHeader.IsPieceInvenHeroSoul();

		_heroPieceOffset.SetActive(isPieceInvenHeroSoul);

		if (isPieceInvenHeroSoul)
		{
			// The count follows the same rule as the index: change_item_count when the drop was
			// converted, item_count otherwise.
			var tempInfo = DataString.GetUIString("Gacha_Result_Overlap_Info2", new string[] {
				"<>HeroName<>", itemHeader._Item_Name,
				"<>Value<>", BLUtils.SetCommaString(dropItem.change_item_index <= 0 ? dropItem.item_count : dropItem.change_item_count) });

			BLUtils.SetLabelText(_heroPeiecInfo, tempInfo);
		}
	}

}
