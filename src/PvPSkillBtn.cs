/*
 * One skill-upgrade button, for an active skill slot or for the attack or defend ability. It reads
 * a level scale and a max level from the rule table and works out the displayed level: ability
 * levels come from the panel, and active skills use the unit's skill level divided by the scale.
 * The up button shows only below max and when current points cover the next level's cost. Pressing
 * it hides the panel's arrow and sends a skill-up request for the slot.
 */
using UnityEngine;
using DataTable;
public class PvpSkillBtn : MonoBehaviour
{
    public UILabel _labelSkillLevel;
    public GameObject _btnSkillUp;
    public UIButton _btnSkillUpComp;
    public PvpTeamMatchSkillup.SkillSlotMoba _skillSlot;

    /// <summary>
    /// Last grow-point total pushed in, compared against the next level's cost.
    /// </summary>
    int _currentPoint;

    Unit _unit;
    int _skillScale;
    int _skillLevelMax;
    PvpSkillUpPanel _skillupPanel;

    DataForm.ActiveSkill _activeSkillData;

    public void Setup(Unit unit, PvpSkillUpPanel manager)
    {
        _skillScale = GetRuleValue(PvpTeamMatchRule.eTeamMatchRule.Skill_Up_Scale);
        _skillLevelMax = GetRuleValue(PvpTeamMatchRule.eTeamMatchRule.Max_Skill_Level);

        _skillupPanel = manager;

        _currentPoint = _skillupPanel._GrowPoint;
        _unit = unit;

        // Must run before the label and status, which read _activeSkillData for active slots.
        GetActiveSkillData();

        SetLabelSkillLevel();
        SetSkillStatus();
    }

    void GetActiveSkillData()
    {
        // Ability slots have no active skill, so _activeSkillData is left unset for them and never
        // read.
        if (IsAttackAbility() || IsDefendAbility())
            return;

        _activeSkillData = _unit._SkillManager.GetActiveSkillData(
           eAtkType.skill,
          (eSkillSlot)_skillSlot
        );
    }

    private int GetRuleValue(PvpTeamMatchRule.eTeamMatchRule key)
    {
        return GameData.GetTable<PvpTeamMatchRule>().GetValue(key);
    }

    private int GetSkillUpCost(int skillLevel)
    {
        return GameData.GetTable<PvpTeamMatchSkillup>().GetSkillUpCost(skillLevel, _skillSlot);
    }

    public void UpdateGrowPoint(int growPoint)
    {
        BaseUpdate(growPoint);
    }

    public void SetMineSkillLevelUp(int growPoint)
    {
        // SetSkillStatus in BaseUpdate then sets the button's visibility in every branch, so the
        // final state follows the points and level.
        SetSkillUpAble();
        BaseUpdate(growPoint);
    }

    void BaseUpdate(int growPoint)
    {
        _currentPoint = growPoint;

        SetLabelSkillLevel();
        SetSkillStatus();
    }

    void SetLabelSkillLevel()
    {
        _labelSkillLevel.text = IsSkillMaxLevel() ? DataString.GetUIString("ui_string_max_info_data") : DataString.GetUIString("ui_level_info_string", "{0}", BLUtils.SetCommaString(GetCurrentSkillLevel()));
    }

    int GetCurrentSkillLevel()
    {
        if (IsAttackAbility())
        {
            return _skillupPanel._AttackAbilityLevel;
        }

        if (IsDefendAbility())
        {
            return _skillupPanel._DefenceAbilityLevel;
        }

        var skill = _unit._SkillManager.GetSkill(_activeSkillData._ASkill_Idx);
        // The unit's raw skill level is scaled down to the displayed level.
        return GetCalcSkillLevel(skill._Level);
    }

    int GetSkillNextLevel()
    {
        return GetCurrentSkillLevel() + 1;
    }

    bool IsAttackAbility()
    {
        return _skillSlot == PvpTeamMatchSkillup.SkillSlotMoba.attack;
    }

    bool IsDefendAbility()
    {
        return _skillSlot == PvpTeamMatchSkillup.SkillSlotMoba.defend;
    }

    bool IsEnoughtSkillPoint(int skillLevel)
    {
        // The cost is looked up for the target level. At displayed level 2, the cost of level 3 is
        // compared with _currentPoint.
        return _currentPoint >= GetSkillUpCost(skillLevel);
    }

    bool IsSkillMaxLevel()
    {
        return GetCurrentSkillLevel() >= _skillLevelMax;
    }

    int GetCalcSkillLevel(int skillLevel)
    {
        // Integer division: with a scale of 3, raw level 7 displays as 2. A scale of 0 or less
        // leaves the level unscaled.
        return _skillScale <= 0f ? skillLevel : skillLevel / _skillScale;
    }

    void SetSkillStatus()
    {
        // Max level takes precedence over points, so at max the button hides even with spare
        // points.
        if (IsSkillMaxLevel())
        {
            SetMaxLevel();
        }
        else if (IsEnoughtSkillPoint(GetSkillNextLevel()))
        {
            SetSkillUpAble();
        }
        else
        {
            SetSkillNoUp();
        }
    }

    void SetMaxLevel()
    {
        _btnSkillUp.SetActive(false);
        SetLabelSkillLevel();
    }

    public void SetSkillUpAble()
    {
        _btnSkillUp.SetActive(true);
    }

    public void SetSkillNoUp()
    {
        _btnSkillUp.SetActive(false);
    }

    public void BtnLevelUp()
    {
        _skillupPanel.SetLevelUPArrowEffect(false);
        // Sends the slot as a byte. Levels and points are not changed here; the panel's update
        // methods refresh the buttons afterward.
        SingletonMono<PVP.NetWorker>.Instance.CQ_SkillUp((byte)_skillSlot);
    }
}
