/*
 * Fills a battle-tip view for the row's hero with its illustration, role icon, name, short info
 * and one randomly chosen active skill.
 */
using DataTable;
using PacketModel;
using Share.Standard.NGame.NLogic.NGroup;
using UnityEngine;

public class UI_LoadingBattle : UI_Loading
{
	/// <summary>
	/// Both arrays are indexed by eBattleLabel and eBattleSprite, so their inspector order must
	/// match those enums.
	/// </summary>
	public UILabel[] _lblBattle;
	public UISprite[] _sprBattle;

	public override void Setup()
	{
		if (_data == null) return;
		eUnitName unitName = (eUnitName)_data.Hero_Idx;
		DataForm.BaseStats stat = GameData.GetTable<Stats>().GetData(unitName);
		QueryForm.HeroInfoData heroInfo = QueryForm.HeroInfoData.CreateBasicHeroInfo(unitName);
		// Shuffling first makes the loop pick a random qualifying skill rather than always the
		// same one.
		BLUtils.ShuffleList<HeroSkill>(heroInfo._heroSkillList);

		DataForm.ActiveSkill activeSkill = null;
		for (int i = 0; i < heroInfo._heroSkillList.Count; i++)
		{
			HeroSkill basicSkill = heroInfo._heroSkillList[i];
			if (BLUtils.IsActiveSkill(basicSkill) == false) continue;
			DataForm.ActiveSkill curActiveSkill = GameData.GetTable<ActiveSkill>().GetData(unitName, basicSkill.skill_index);
			if (curActiveSkill._Atk_Type_Idx != eAtkType.skill) continue;
			// Only skills with attack type skill in slots 1 to 3 qualify, and the first match
			// after the shuffle wins.
			if ((int)curActiveSkill._Skill_Slot_Num < 1 || 3 < (int)curActiveSkill._Skill_Slot_Num) continue;
			activeSkill = curActiveSkill;
			break;
		}

		BLUtils.SetHeroIllustSprite(_sprBattle[(int)eBattleSprite.heroIllust], unitName);
		BLUtils.SetupHeroRoleIcon(_sprBattle[(int)eBattleSprite.heroType], stat.Role_Idx);
		if (activeSkill != null)
			BLUtils.SetHeroSkillIconFromAssetBundle(_sprBattle[(int)eBattleSprite.skillIcon], activeSkill._Icon_Resource);

		_lblBattle[(int)eBattleLabel.heroName].text = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, (int)unitName);		
		string heroInfoStr = DataString._BaseString.GetString(eStringTableName.String_Hero_info, (int)unitName);
		// Keeps the text between the first and second ']', e.g. "[A]B" shows "B". Text without ']'
		// is shown whole.
		string[] heroInfoStrArr = heroInfoStr.Split(']');
		if (heroInfoStrArr.Length > 1)
			heroInfoStr = heroInfoStrArr[1];
		_lblBattle[(int)eBattleLabel.heroInfo].text = heroInfoStr;

		// Without a qualifying skill, the skill icon, name and description keep their earlier
		// contents.
		if (activeSkill == null) return;
		_lblBattle[(int)eBattleLabel.skillName].text = DataString._BaseString.GetString(eStringTableName.String_Hero_SkillTitle, activeSkill._ASkill_Idx);
		string skillDesc = BLUtils.GetSkillDesc(heroInfo, activeSkill);
		_lblBattle[(int)eBattleLabel.skillInfo].text = skillDesc;
	}

	private enum eBattleLabel
	{
		heroName,
		heroInfo,
		skillName,
		skillInfo,
	}

	private enum eBattleSprite
	{
		heroType,
		heroIllust,
		skillIcon,
	}
}
