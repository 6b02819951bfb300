/*
 * Battle HUD for the arena replay. It only initialises the HUD and hides each unit's HP and MP
 * bar, and it turns the HP display, HP warning, bar sorting and UI updates off.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattleArenaPVP : UIBattleInfo
{
	public override void CreateBattleBaseUi(eStage_Type type, int stageIndex, Unit player, List<Unit> aiPlayers)
	{
		InitHud();
	}

	protected override void ShowHpMpBar(Unit unit) { }
	protected override void HideHpMpBar(List<Unit> units) { }
	protected override void HideHpMpBar(Unit unit) { }

	public override void SetupUnitHUD(Unit unit)
	{
		_hud.HideHpMpBar(unit);
	}

	public override bool IsUpdateUI()
	{
		return false;
	}

	protected override void UpdateHpWarning() { }
	public override void SortHpBarPosition() { }
}
