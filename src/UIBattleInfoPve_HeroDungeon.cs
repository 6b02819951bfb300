/*
 * Builds the standard PvE battle interface for hero dungeons without wave information, and its
 * empty override shows nothing for the last wave.
 */
using System.Collections.Generic;
using DataForm;
using DataTable;

public class UIBattleInfoPve_HeroDungeon : UIBattleInfoPve
{
	public override void CreateBattleBaseUi(eStage_Type type, int stageIndex, Unit player, List<Unit> aiPlayers)
	{
		base.CreateBattleBaseUi(type, stageIndex, player, aiPlayers);
		HideWaveInfo();
	}

	public override void ShowLastWaveDirect(List<BaseStats> monList)
	{
	}
}
