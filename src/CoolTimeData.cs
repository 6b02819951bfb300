/*
 * Pairs a skill slot with its skill status; both default to none and the constructor sets them.
 */
using UnityEngine;

public class CoolTimeData
{
    public eSkillSlot _skillSlotNum = eSkillSlot.none;
    public eSkillStatus _skillStatus = eSkillStatus.none;
    public CoolTimeData(eSkillSlot skillslotNum, eSkillStatus skillStatus)
    {
        _skillSlotNum = skillslotNum;
        _skillStatus = skillStatus;
    }
}
