/*
 * Fills one skill row on the upgrade page, showing either a passive skill that a grade unlocks or
 * the hero's leader skill. Both setups load the skill row and pass it to SetData, which writes the
 * icon, the name and a description. SetNotice then picks the frame and decides whether the open or
 * up label shows.
 */
using DataTable;
using UnityEngine;
using UnityEngine.UI;
using DataForm;

public class UIHeroGradeSkilll : MonoBehaviour {

    /// 패시브 스킬 아이콘
    public UISprite _SkillIcon;
    /// 스킬 이름
    public UILabel _skillName;
    /// 스킬 설명
    public UILabel _skillExplain;
    /// 리더 스킬 프레임
    public GameObject _leaderFrame;
    /// 패시브 스킬 프레임
    public GameObject _passiveFrame;
    /// 스킬 개방 표시
    public UILabel _openText;
    /// 스킬 업 표시
    public UILabel _upText;

    public void SetupPassive(eUnitName unitName, eSkillSlot skillSlot)
    {
        DataForm.PassiveSkill passive = GameData.GetTable<DataTable.PassiveSkill>().GetData(unitName, skillSlot);

        SetData(passive, true);
        SetNotice(true, true, false);
    }

    public void SetupLeaderSkill(eUnitName unitName, int skillIndex, int star)
    {
        DataForm.PassiveSkill passive = GameData.GetTable<DataTable.PassiveSkill>().GetData(skillIndex);

        SetData(passive, false);

        
        // The leader skill counts as newly opened only at the first star that grants it, and at
        // any other star the up label shows. If the first star is 3, star 3 shows open and star 4
        // shows up.
        int findStar = GameData.GetTable<Leader_Skill_Table>().GetFirstPSkillByStar(unitName);
        SetNotice(false, star == findStar, star != findStar);
    }

    void SetData(DataForm.PassiveSkill info, bool isPassive)
    {
        // The description is always built for level 1 of the skill.
        int skillStep = 1;
        /// 스킬 아이콘 설정.
        BLUtils.SetHeroSkillIconFromAssetBundle(_SkillIcon, info.Icon_Resource);

        /// 스킬 이름
        if(isPassive)
            _skillName.text = DataString.GetUIString("ui_hero_evolution_passive", "<>value<>", info.P_Skill_Name);
        else
            _skillName.text = DataString.GetUIString("ui_hero_evolution_leaderskill", "<>value<>", info.P_Skill_Name);

        /// 스킬 설명
        _skillExplain.text = BLUtils.SkillDescWithTag(info.P_Skill_Exlplain, BLUtils.CreatePassiveSkillDescTag(info, skillStep));
        gameObject.SetActive(true);
    }

    void SetNotice(bool isPassive, bool isFirstOpen, bool isUpgrade)
    {
        _leaderFrame.SetActive(!isPassive);
        // In passive rows the up label is always hidden, and in leader rows it follows isUpgrade.
        _upText.gameObject.SetActive((isPassive == false) ? isUpgrade : false);
        _passiveFrame.SetActive(isPassive);
        // Passive rows always show the open label, while leader rows show it only when isFirstOpen
        // is set.
        _openText.gameObject.SetActive(isPassive ? true : isFirstOpen);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
