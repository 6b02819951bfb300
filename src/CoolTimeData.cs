using UnityEngine;
using globalvar;

/// <summary>
/// Pairs one skill slot with its current status. Both default to none until the constructor sets
/// them.
/// </summary>
public class CoolTimeData
{
    public SkillDefine.eSkillSlot _skillSlotNum = SkillDefine.eSkillSlot.none;
    public SkillDefine.eSkillStatus _skillStatus = SkillDefine.eSkillStatus.none;
    public CoolTimeData(SkillDefine.eSkillSlot skillslotNum, SkillDefine.eSkillStatus skillStatus)
    {
        _skillSlotNum = skillslotNum;
        _skillStatus = skillStatus;
    }
}
