/*
 * Adds skill tooltips and skill icons to a model with three skill sprites. Awake builds a
 * UISkillToolTipControl from the tooltip prefab and anchor, and Start wires the press events of
 * sprites 0 to 2 to per-slot handlers that show or hide the tooltip for that slot index. SetSkills
 * fills the control from either the table defaults or the hero's own skill list, and each added
 * skill that gets a slot places its icon in that sprite.
 */
using DataTable;
using System.Collections.Generic;
using UnityEngine;

public class UIBaseModel_SkillInfo : UIBaseModel
{
    public GameObject _toolTipFrefab;
    public GameObject _toolTipAnchor;
    public UISprite[] _skillSprite;

    private UISkillToolTipControl _skillInfo;

    private void Awake()
    {
        _skillInfo = new UISkillToolTipControl();
        _skillInfo.Init(_toolTipFrefab, _toolTipAnchor);
    }

    void Start()
    {
        // Needs at least three entries in _skillSprite; indexes 0 to 2 match the slot indices that
        // GetSkillIndex returns.
        UIEventListener.Get(_skillSprite[0].gameObject).onPress += Click_Slot1;
        UIEventListener.Get(_skillSprite[1].gameObject).onPress += Click_Slot2;
        UIEventListener.Get(_skillSprite[2].gameObject).onPress += Click_Slot3;
    }

    public void Click_Slot1(GameObject obj, bool isPress)
    {
        SkillClick(isPress, GetSkillIndex(eSkillSlot.slot01));
    }

    public void Click_Slot2(GameObject obj, bool isPress)
    {
        SkillClick(isPress, GetSkillIndex(eSkillSlot.slot02));
    }

    public void Click_Slot3(GameObject obj, bool isPress)
    {
        SkillClick(isPress, GetSkillIndex(eSkillSlot.slot03));
    }

    private void SkillClick(bool isPress, int slotIdx)
    {
        _skillInfo.ShowSkillToolTip(isPress, slotIdx);
    }

    //스킬 id 그룹의 마지막 숫자가 슬롯번호. ex)스킬id가 '10401'이면 0번 슬롯. '10403'이면 2번 슬롯
    private int GetSkillIndex(eSkillSlot slot)
    {
        // slot01 gives 0; other slots give their enum distance from slot01.
        return (int)slot - (int)eSkillSlot.slot01;
    }

    protected void SetSkillSprite(int slotIdx, string sprite)
    {
        BLUtils.SetHeroSkillIconFromAssetBundle(_skillSprite[slotIdx], sprite);
    }

    protected void SetSkills(DataForm.BaseStats baseStats, QueryForm.HeroInfoData heroData, bool applyPassive)
    {
        // Earlier entries are cleared first so a reused model does not mix skills from two heroes.
        _skillInfo.ClearInfo();

        List<PacketModel.HeroSkill> heroSkillList = heroData._heroSkillList;

        // Ownership is checked by baseStats.Unit_Idx against the player's hero list, while the
        // skills themselves are read using heroData's hero_seq.
        var findHero = QueryData._HeroInfo._HeroInfoDataList.Find(obj => obj._heroInfo.hero_seq == (int)baseStats.Unit_Idx);
        // 보유하고 있지 않으면 기본 스킬 셋팅.
        if (null == findHero)
        {
            var activeSkillTable = GameData.GetTable<ActiveSkill>();
            List<DataForm.ActiveSkill> activeSkillDataList = activeSkillTable.GetDataList((eUnitName)heroData._heroInfo.hero_seq);
            List<DataForm.ActiveSkill> needHeroSkillDataList = new List<DataForm.ActiveSkill>();

            foreach (DataForm.ActiveSkill activeSkill in activeSkillDataList)
            {
                // Only skill-type attacks in slots slot01 to slot03 are kept, and each is shown at
                // level 1.
                if (activeSkill._Atk_Type_Idx == eAtkType.skill)
                {
                    eSkillSlot slot = activeSkill._Skill_Slot_Num;
                    if (slot >= eSkillSlot.slot01 && slot <= eSkillSlot.slot03)
                    {
                        needHeroSkillDataList.Add(activeSkill);
                    }
                }
            }

            foreach (DataForm.ActiveSkill heroSkillData in needHeroSkillDataList)
            {
                SetSkill((eUnitName)heroData._heroInfo.hero_seq, heroSkillData._ASkill_Idx, 1, heroData, applyPassive);
            }
        }
        else
        {
            for (int i = 0; i < heroSkillList.Count; i++)
            {
                // For an owned hero, each entry that passes IsActiveSkill is shown at its real
                // skill_level.
                if (BLUtils.IsActiveSkill(heroSkillList[i]))
                {
                    SetSkill((eUnitName)heroData._heroInfo.hero_seq,
                    heroSkillList[i].skill_index, heroSkillList[i].skill_level, heroData, applyPassive);
                }
            }
        }
    }

    private void SetSkill(eUnitName unitName, int skillIdx, int skillLV, QueryForm.HeroInfoData heroInfo, bool applyPassive)
    {
        int slotIdx = _skillInfo.AddInfo(unitName, skillIdx, skillLV, heroInfo, false, applyPassive);
        // A negative result means AddInfo gave the skill no slot, so no sprite is changed.
        if (slotIdx >= 0)
        {
            SetSkillSprite(slotIdx, _skillInfo.GetIconName(unitName, skillIdx));
        }
    }
}
