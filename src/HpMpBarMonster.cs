/*
 * Monster HP bar whose widget depths start at 100. It shows the unit's level only when the PvP
 * rule table marks the unit as a team-match neutral mob.
 */
using UnityEngine;

public class HpMpBarMonster : HpMpBarBase {

	public UILabel _labelLevel;

	private int _monsterStartSortNo = 100;

	public override void Init(Unit unit, int sortOrder)
	{
		base.Init(unit, sortOrder);
		// Runs after base Init because it reads the unit stored there.
		CheckPVP_TeamNeutralMob();
	}

	public override void SetHpSlider(float value)
	{
		_hpSlider.value = value;
	}

	void CheckPVP_TeamNeutralMob()
	{
		if(GameData.GetTable<DataTable.PvpTeamMatchRule>().IsTeamMatchNeutralMob(_unit._UnitName))
		{
			SetLevel(_unit._UnitLevel);
		}
	}

	public override void SetLevel(int level)
	{
		if (_labelLevel != null)
		{
			_labelLevel.gameObject.SetActive(true);
			_labelLevel.text = level.ToString();
		}
	}

	protected override int GetStartSortNo()
	{
		return _monsterStartSortNo;
	}


}
