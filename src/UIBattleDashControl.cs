/*
 * Holds dash state for one unit. Setup loads its dash cost and cooldown from the data table.
 * UseDash spends MP and starts the cooldown when allowed. Update advances the cooldown each frame.
 */
using DataTable;
using SkillSystem;
using UnityEngine;

public class UIBattleDashControl : MonoBehaviour {
    Unit _unit;
    Model.Hero_Dash _dashInfo;
    SkillCoolTime _coolTime;
    bool _isBlockDash;

    public void Setup(Unit unit)
    {
        _unit = unit;
        _dashInfo = GameData.GetTable<DataTable.HeroDash>().GetData(_unit._UnitName);
        _coolTime = new SkillCoolTime();
        _isBlockDash = false;

        _coolTime.Setup(_dashInfo.Dash_Cool);
    }

    void SetSliderBlock(UISlider slider) {
        slider.value = 1;
    }

    public bool IsCoolTimeRun(){
        return _coolTime._IsRuning;
    }


    public bool UseDash(){
        bool isUsed = false;
        if(CanUse()){
            _unit._MPCurrent -= _dashInfo.Dash_Cost;
            _coolTime.Start();
            isUsed = true;
        }
        return isUsed;
    }

    public bool EnoughtMP() {
        return _unit._MPCurrent >=_dashInfo.Dash_Cost;
    }

    public bool CanUse() {
        // Needs MP of at least the dash cost, no running cooldown, skill input allowed and no
        // block.
        return EnoughtMP()  && !IsCoolTimeRun() && _unit.CanUseSkillIput() && !_isBlockDash;
    }

    public void SetDashBlock(bool isBlock) {
        _isBlockDash = isBlock;
    }

    public void RunDash(eUnitDir dir){
        _unit.OnDash(dir == eUnitDir.right);
    }

    void Update(){
        // Update can run before Setup, when the cooldown does not exist yet.
        _coolTime?.Update( Time.deltaTime);
    }
}
