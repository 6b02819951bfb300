/*
 * Domination variant that only swaps in the UIBattleInfoPvp_Moba_Domin UI.
 */
using UnityEngine;

public class PvpDominationMode : PVPMode
{
	public PvpDominationMode(eStage_Type type) : base(type)
	{
	}

	protected override void SetUIInfoCompont()
	{
		_UIInfo = Object.FindObjectOfType<UIBattleInfoPvp_Moba_Domin>();
	}
}
