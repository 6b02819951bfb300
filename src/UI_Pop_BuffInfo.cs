/*
 * Skill info popup whose labels show a skill's name, description, cool time and points as text
 * supplied by the caller. Show and Hide toggle the whole GameObject, and SetPanelDepth sets the
 * panel's depth so the popup can be layered against other panels.
 */
using UnityEngine;

public class UI_Pop_BuffInfo : MonoBehaviour
{
    public UILabel _skillName;
    public UILabel _skillDesc;
    public UILabel _skillCoolTime;
    public UILabel _skillPoint;
    public UIPanel _panel;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetSkillLabel(string name, string desc)
    {
        BLUtils.SetLabelText(_skillName, name);
        BLUtils.SetLabelText(_skillDesc, desc);
    }

    public void SetSkillCoolTime(string coolTimeValue)
    {
        BLUtils.SetLabelText(_skillCoolTime, coolTimeValue);
    }

    public void SetSkillPoint(string PointValue)
    {
        BLUtils.SetLabelText(_skillPoint, PointValue);
    }

    public void SetPanelDepth(int depth)
    {
        _panel.depth = depth;
    }
}
