/*
 * Decides whether a hit's HUD popup is drawn and passes it on to the battle HUD. The
 * MakeHudDisplayPoint overloads chain from the battle info object to its HUD, drop the call when
 * there is no UI info, and let IsShowInfo gate the last step.
 */
using UnityEngine;

public class BattleInfoTextManager
{
	public enum eDamageShowType
	{
		MainPlayer,
		AllPlayer
	}

	private Unit _owner;

	public BattleInfoTextManager(Unit owner)
	{
		_owner = owner;
	}

	/// <summary>
	/// With no battle mode the text shows. In team PVP the stored preference decides, and otherwise
	/// the optimization flag does. If that is off, the text still shows when the owner or the
	/// attacker is the controllable player.
	/// </summary>
	private bool IsShowInfo(Actor attacker)
	{
		bool showInfo = true;
		BattleMode battleMode = BattleManager.GetBattleMode();
		if (battleMode != null)
		{
			if (battleMode.IsStageType(eStage_Type.PVP_Team))
			{
				// PVP도 동일하게 적용.
				showInfo = BLUtils.GetPlayerPrefsKeyByDefault(ePrefsKey.Game_DamageInfo_All);
			}
			else
			{
				showInfo = SingletonMono<BattleOptimization>.Instance.GetOptimizationFlag(eOptimizationFlagType.UI_NoMOBA_DamageText);
			}
		}
		if (showInfo)
		{
			return true;
		}
		return SingletonScene<BattleManager>.Instance.IsControllablePlayer(_owner) || SingletonScene<BattleManager>.Instance.IsControllablePlayer(attacker);
	}

	public void MakeHudDisplayPoint(eHudType type, Actor attacker, Transform followTarget, object option = null, bool extend = true)
	{
		MakeHudDisplayPoint(BattleManager.GetUIBattleInfo(), type, attacker, followTarget, option, extend);
	}

	public void MakeHudDisplayPoint(UIBattleInfo uiInfo, eHudType type, Actor attacker, Transform followTarget, object option = null, bool extend = true)
	{
		if (null != uiInfo)
		{
			MakeHudDisplayPoint(uiInfo._hud, type, attacker, followTarget, option, extend);
		}
	}

	public void MakeHudDisplayPoint(UIHUD uiHUD, eHudType type, Actor attacker, Transform followTarget, object option = null, bool extend = true)
	{
		if (IsShowInfo(attacker))
		{
			uiHUD.MakeHudDisplayPoint(type, followTarget, option, extend);
		}
	}
}
