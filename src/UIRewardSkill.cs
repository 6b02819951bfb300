/*
 * A skill reward view. It shows the icon, the name and the description of a passive skill found by
 * unit and slot.
 */
using UnityEngine;
using System;
using DataForm;

public class UIRewardSkill : UIRewardBase
{
    public UISprite _skillIcon;
    public UILabel _skillName;
    public UILabel _skillExplain;

    public override void Setup(Action callBack)
    {
        base.Setup(callBack);
    }

    protected override string GetBtnString()
    {
        return DataString.GetUIString("common_pop_button_ok_button");
    }

    public override void OnClick()
    {
        base.OnClick();
    }

    public override void SetSkill(eUnitName unitName, eSkillSlot skillSlot)
    {
        // The name prefix and the description tags are both built for level 1.
        const int level = 1;
        // The row is looked up by unit and skill slot, and its fields are then read without
        // further checks.
        PassiveSkill skillInfo = GameData.GetTable<DataTable.PassiveSkill>().GetData(unitName, skillSlot);
        BLUtils.SetHeroSkillIconFromAssetBundle(_skillIcon, skillInfo.Icon_Resource);
        _skillName.text = string.Format("{0} {1}", BLUtils.GetLevelString(level), skillInfo.P_Skill_Name);
        _skillExplain.text = BLUtils.SkillDescWithTag(skillInfo.P_Skill_Exlplain, BLUtils.CreatePassiveSkillDescTag(skillInfo, level));
    }
}
