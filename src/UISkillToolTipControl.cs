/*
 * Caches per-slot skill text and drives one shared skill tooltip. Init, or ClearInfo followed by
 * CreateToolTip, must come first. AddInfo is then called once per skill to fill four dictionaries
 * keyed by UI slot index, and ShowSkillToolTip reads them back by slot. ShowLeaderSkillToolTip
 * uses no cache and builds its text from the unit name.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkillToolTipControl
{
    UIPVPMatch_SkillToolTip _skillToolTip = null;
    /// <summary>
    /// All four dictionaries share the same keys, because AddInfoData writes them together.
    /// </summary>
    Dictionary<int, string> _skillName = new Dictionary<int, string>();
    Dictionary<int, string> _skillDesc = new Dictionary<int, string>();
    Dictionary<int, string> _skillCoolTime = new Dictionary<int, string>();
    Dictionary<int, string> _skillPoint = new Dictionary<int, string>();

    public void Init(GameObject prefab, GameObject parent)
    {
        ClearInfo();
        CreateToolTip(prefab, parent);
    }

    public void ClearInfo()
    {
        _skillName.Clear();
        _skillDesc.Clear();
        _skillCoolTime.Clear();
        _skillPoint.Clear();
    }

    DataForm.ActiveSkill GetDataTable(eUnitName unitName, int skillID)
    {
        return GameData.GetTable<DataTable.ActiveSkill>().GetData(unitName, skillID);
    }

    
    public string GetIconName(eUnitName unitName, int skillID)
    {
        var skillDataTable = GetDataTable(unitName, skillID);
        return skillDataTable._Icon_Resource;
    }

    /// <summary>
    /// Returns the slot index used as the key, or -1 when the skill is not displayed; in that case
    /// nothing is stored.
    /// </summary>
    public int AddInfo(eUnitName unitName, int skillID, int skillLevel, QueryForm.HeroInfoData heroInfoData, bool isMoba, bool applyPassive)
    {
        var skillData = GetDataTable(unitName, skillID);

        int slotIdx = this.GetSlotIndex(skillData);

        if (slotIdx < 0)
            return slotIdx;

        // The description and the built skill both take the same level, mode and passive flags.
        var skillDesc = BLUtils.GetSkillDesc(heroInfoData, skillData, skillLevel, isMoba, applyPassive);
        SkillSystem.ActiveSkill skill = BLUtils.CreateActiveSkill(heroInfoData, skillData, skillLevel, isMoba, applyPassive);
        
        float coolTimeValue = skill.GetTotalCoolTime();
        float skillPointValue = skill._MpCost;

        this.AddInfoData(slotIdx, skillData._SkillTitle, skillDesc, coolTimeValue, skillPointValue);

        return slotIdx;
    }

    int GetSlotIndex(DataForm.ActiveSkill skillData)
    {
        if (!BLUtils.IsDispalySkill(skillData._Atk_Type_Idx, skillData._Skill_Slot_Num))
        {
            return -1;
        }

        // UI slot numbers start at 1 and keys start at 0, so a _UISkill_Slot_Num of 3 gives key 2.
        return (int)skillData._UISkill_Slot_Num - 1;
    }

    void AddInfoData(int slotIdx, string unitName, string skillDesc, float coolTimeValue, float skillPointValue)
    {
        // Dictionary.Add throws on a key that is already present, so filling the same slot twice
        // needs ClearInfo in between.
        _skillName.Add(slotIdx, unitName);
        _skillDesc.Add(slotIdx, skillDesc);
        // Keeps up to two decimals: 12.5 gives "12.5", 3.0 gives "3" and 1.256 gives "1.26".
        _skillCoolTime.Add(slotIdx, string.Format("{0:0.##}", coolTimeValue));
        _skillPoint.Add(slotIdx, string.Format("{0}", skillPointValue));
    }

    public void CreateToolTip(GameObject prefab, GameObject parent)
    {
        // With a missing prefab or parent, the previous _skillToolTip is kept unchanged.
        if (prefab == null || parent == null)
            return;

        // A tooltip already under parent is reused rather than copied again. A new copy starts
        // hidden.
        var skillToolTip = parent.GetComponentInChildren<UIPVPMatch_SkillToolTip>();

        //이미 toolTip 프리팹 생성해놓은거 지우지 않고 활용.
        if (skillToolTip)
        {
            _skillToolTip = skillToolTip;
            return;
        }

        GameObject go = BLUtils.CopyGameObjectWithParent(prefab, parent);
        _skillToolTip = go.GetComponent<UIPVPMatch_SkillToolTip>();

        _skillToolTip.Hide();
    }

    public void ShowSkillToolTip(bool show, int slot, int panelDepth = 0)
    {
        _skillToolTip.SetVisibleEtcObject(true);

        if (show)
        {
            if(_skillToolTip != null)
            {
                // The slot must have been added through AddInfo, or the lookup throws
                // KeyNotFoundException.
                _skillToolTip.SetSkillLabel(_skillName[slot], _skillDesc[slot]);
                _skillToolTip.SetSkillCoolTime(_skillCoolTime[slot]);
                _skillToolTip.SetSkillPoint(_skillPoint[slot]);
                // A panelDepth of 0 leaves the panel's current depth as it is.
                if (panelDepth != 0)
                {
                    _skillToolTip.SetPanelDepth(panelDepth);
                }
                _skillToolTip.Show();
            }
        }
        else
        {
            _skillToolTip.Hide();
        }
    }

    public void ShowLeaderSkillToolTip(eUnitName unitName, bool show, int panelDepth = 0)
    {
        // The extra object is hidden here and shown again by ShowSkillToolTip, so both kinds of
        // tooltip can share one instance.
        _skillToolTip.SetVisibleEtcObject(false);

        if (show)
        {
            if (_skillToolTip != null)
            {
                _skillToolTip.SetSkillLabel(BLUtils.GetLeaderSkillName(unitName, true), BLUtils.GetLeaderSkillDesc(unitName, true));
                if (panelDepth != 0)
                {
                    _skillToolTip.SetPanelDepth(panelDepth);
                }
                _skillToolTip.Show();
            }
        }
        else
        {
            _skillToolTip.Hide();
        }
    }
}
