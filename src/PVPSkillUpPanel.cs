/*
 * Holds a set of skill buttons and a label showing remaining grow points. It also stores the
 * attack and defence ability levels and the grow points that the buttons read. Setup binds each
 * button to the controllable player, and grow-point updates are pushed to every button.
 */
using UnityEngine;
using System.Collections.Generic;
using DataTable;

public class PvpSkillUpPanel : UIBaseModel
{
    public List<PvpSkillBtn> _skillList;
    public UILabel _labelBtnOpen;
    public GameObject _levelUPArrow;

    public int _AttackAbilityLevel
    {
        get;
        set;
    }

    public int _DefenceAbilityLevel
    {
        get;
        set;
    }

    public int _GrowPoint
    {
        get;
        set;
    }

    /// <summary>
    /// Buttons read _GrowPoint during Setup, so it should be assigned before this call.
    /// </summary>
    public void Setup()
    {
        SetLabelOpenBtn();
        SetPanel();
    }

    /// <summary>
    /// A player level-up only refreshes each button, while UpdateSkillLevelUp first passes through
    /// SetMineSkillLevelUp.
    /// </summary>
    public void SetPlayerLevelUp(int growPoint)
    {
        _GrowPoint = growPoint;

        SetLabelOpenBtn();

        _skillList.ForEach(obj =>
        {
            obj.UpdateGrowPoint(_GrowPoint);
        });
    }

    public void SetLevelUPArrowEffect(bool isActive)
    {
        if (_levelUPArrow != null)
            _levelUPArrow.SetActive(isActive);
    }

    public void UpdateSkillLevelUp(int growPoint)
    {
        _GrowPoint = growPoint;
        SetLabelOpenBtn();

        UpdateSkillBtns(growPoint);
    }

    void UpdateSkillBtns(int growPoint)
    {
        _skillList.ForEach(obj =>
        {
            // Each button receives the stored _GrowPoint, which equals growPoint after
            // UpdateSkillLevelUp.
            obj.SetMineSkillLevelUp(_GrowPoint);
        });
    }

    void SetPanel()
    {
        var unit = SingletonScene<UnitManager>.Instance._ControllablePlayer;

        for (int i = 0; i < _skillList.Count; i++)
        {
            var btn = _skillList[i];
            btn.Setup(unit, this);
        }
    }

    public void SetLabelOpenBtn()
    {
        _labelBtnOpen.text = string.Format("{0}", _GrowPoint);
    }
}
