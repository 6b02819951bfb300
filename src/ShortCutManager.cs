/// <summary>
/// 바로가기(ShortCut) 관리 클래스
/// </summary>

using UnityEngine;

/// <summary>
/// Maps each battle mode to one of four shortcut groups and forwards the request to that group's
/// handler.
/// </summary>
public class ShortCutManager : SingletonScene<ShortCutManager>
{
	/// <summary>
	/// objHide and level pass through unchanged. Each handler decides whether to destroy, hide or
	/// reuse objHide, and whether level means a stage index, a store category or something else.
	/// </summary>
	public void ShortCut(eBattleModeType ebattleMode, GameObject objHide = null, int level = 0)
	{
		eShortCutType shortCutType = GetShortCutType(ebattleMode);		// 구분자

		IShortCut shortCutImpl = null;
		// A new handler object is created on every call, so no handler keeps state between
		// shortcuts.
		switch (shortCutType)
		{
		case eShortCutType.PVE: shortCutImpl = new ShortCutPVE(); break;
		case eShortCutType.PVP: shortCutImpl = new ShortCutPVP(); break;
		case eShortCutType.Quest: shortCutImpl = new ShortCutQuest(); break;
		case eShortCutType.Etc: shortCutImpl = new ShortCutEtc(); break;
		}

		// Modes that map to non leave the handler null, and the call then does nothing.
		if (shortCutImpl != null)
		{
			shortCutImpl.ShortCut(objHide, ebattleMode, level);
			shortCutImpl = null;
		}
	}

	// eBattleModeType를 기준으로 바로 가기 그룹을 선택한다
	eShortCutType GetShortCutType(eBattleModeType ebattleMode)
	{
		// non is the result for any mode not listed in the cases below.
		eShortCutType shortCutType = eShortCutType.non;

		switch (ebattleMode)
		{
		// Daily dungeon, tower, survival, undermaze, adventure, story and challenge modes are
		// routed to ShortCutPVE.
		case eBattleModeType.Daily_Dungeon_Main:
		case eBattleModeType.Daily_Dungeon_Destroyer:
		case eBattleModeType.Daily_Dungeon_Tower_Main:
		case eBattleModeType.Daily_Dungeon_Tower_Normal:
		case eBattleModeType.Daily_Dungeon_Tower_Hard:
		case eBattleModeType.Daily_Dungeon_Tower_VeryHard:
		case eBattleModeType.Daily_Dungeon_Tower_Hell:
		case eBattleModeType.Daily_Dungeon_DeathRoom:
		case eBattleModeType.Survival_Main:
		case eBattleModeType.Undermaze_Main:
		case eBattleModeType.Adventure:
		case eBattleModeType.Story_Normal:
		case eBattleModeType.Challenge_Main:
			shortCutType = eShortCutType.PVE;
			break;

		// Arena and warrior hall modes are routed to ShortCutPVP. Only some of them have their own
		// case there; the others reach its DefaultException.
		case eBattleModeType.Arena_Main:
		case eBattleModeType.Arena_Expert:
		case eBattleModeType.Arena_DeathMatch:
		case eBattleModeType.Arena_TagMatch:
		case eBattleModeType.Warrior_Hall_Main:
		case eBattleModeType.Warrior_Hall_League_Main:
		case eBattleModeType.Warrior_Hall_League_AttDef:
		case eBattleModeType.Warrior_Hall_League_Domin:
		case eBattleModeType.Warrior_Hall_FreeMatch_Main:
		case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
		case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
			shortCutType = eShortCutType.PVP;
			break;

		// The daily mission and the four achievement modes are routed to ShortCutQuest.
		case eBattleModeType.Mission_Daily:
		case eBattleModeType.Achievement_Adventure:
		case eBattleModeType.Achievement_Hero:
		case eBattleModeType.Achievement_PVP:
		case eBattleModeType.Achievement_Special:
			shortCutType = eShortCutType.Quest;
			break;

		// Every mode in this group has its own case in ShortCutEtc.ShortCut. A new mode added here
		// without one would reach that class's DefaultException.
		case eBattleModeType.Cash_Shop_Gem:
		case eBattleModeType.Normal_Shop_Package:
		case eBattleModeType.Cash_Shop_Gold:
		case eBattleModeType.Cash_Shop_Energy:
		case eBattleModeType.Charge_Shop_Event:
		case eBattleModeType.Shop:
		case eBattleModeType.Normal_Shop_Normal:
		case eBattleModeType.Mail:
		case eBattleModeType.Library_Main:
		case eBattleModeType.Library_Sub:
		case eBattleModeType.Hero_Dungeon_Book:
		case eBattleModeType.Rune_Main:
		case eBattleModeType.Rune_Compose:
		case eBattleModeType.Main_Lobby:
		case eBattleModeType.Hero_List:
		case eBattleModeType.Hero_List_Info:
		case eBattleModeType.Hero_Dungeon:
		case eBattleModeType.Hero_Get_Info:
		case eBattleModeType.Friend:
		case eBattleModeType.Friend_Invite:
		case eBattleModeType.Gacha_Main:
			shortCutType = eShortCutType.Etc;
			break;

		default:
			break;
		}
		return shortCutType;
	}
}
