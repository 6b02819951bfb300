/// <summary>
/// 바로가기 Etc
/// </summary>

using System;
using UnityEngine;

public class ShortCutEtc : IShortCut
{
	public ShortCutEtc() { }

	override public void	ShortCut(GameObject objHid, eBattleModeType ebattleMode, int level)
	{
		switch (ebattleMode)
		{
		case eBattleModeType.Main_Lobby:
			// When the scene loader already targets the main lobby, only the lobby UI is shown.
			// Otherwise the main lobby scene is loaded.
			if (SingletonMono<SceneLoader>.Instance.GetTargetScene() == eBLSceneName.main_lobby)
				UIManager._Instance.ShowMainLobby();
			else
				SceneLoader.LoadScene(eBLSceneName.main_lobby);
			break;

		case eBattleModeType.Friend:
		case eBattleModeType.Friend_Invite:
			Destroy(objHid);
			UIManager._Instance.CreateFriendPopup();
			break;

		case eBattleModeType.Cash_Shop_Gold: UIManager._Instance._TopMenu.BtnAddGold(); break;
		case eBattleModeType.Cash_Shop_Energy: UIManager._Instance._TopMenu.BtnAddStmina(); break;

		case eBattleModeType.Gacha_Main:
			Destroy(objHid);
			UIManager._Instance.CreateUI(eUIPopUpContent.Gacha, null);
			break;

		case eBattleModeType.Rune_Main:
			// Rune_Main checks the team-level requirement for its own mode. If the team level is
			// too low, the low-level warning is shown and the SlateCrest UI is not created.
			if (BLUtils.IsOpenContentsBaseTeamLevel(ebattleMode) == false) BLUtils.CreateContentTeamLevelLowWarning(ebattleMode);
			else UIManager._Instance.CreateUI(eUIPopUpContent.SlateCrest, null);
			break;

		case eBattleModeType.Rune_Compose:
			// Rune_Compose is gated by the Rune_Main team-level requirement, not by its own mode,
			// so both shortcuts open at the same team level.
			if (BLUtils.IsOpenContentsBaseTeamLevel(eBattleModeType.Rune_Main) == false) BLUtils.CreateContentTeamLevelLowWarning(eBattleModeType.Rune_Main);
			else
			{
				Destroy(objHid);
				// The callback runs once the SlateCrest UI has been created. ShowCrestCombine can
				// then find that popup and switch it to crest combining.
				UIManager._Instance.CreateUI(eUIPopUpContent.SlateCrest, (parentComp) =>
				{
					ShowCrestCombine();
				});
			}
			break;

		case eBattleModeType.Library_Main:
		case eBattleModeType.Library_Sub:
			// The library UI is created only inside the server callback, so it opens after the
			// library info request returns. objHid is not destroyed for this mode.
			Network.ServerControl._RealServer.LibaryInfo(delegate(string result)
			{
				UIManager._Instance.CreateUI(eUIPopUpContent.Library, null);
			});
			break;

		case eBattleModeType.Mail:
			UIManager._Instance._TopMenu.BtnMail();
			break;

		case eBattleModeType.Charge_Shop_Event:
		case eBattleModeType.Cash_Shop_Gem:
			Destroy(objHid);
			// level is reused as the store category through a cast, so callers pass the category's
			// integer value rather than a stage or hero level.
			UIManager._Instance.CreateStorePopup(eStoreType.Charge, (eStoreCategory)level);
			break;

		case eBattleModeType.Normal_Shop_Package:
			// objHid is destroyed and the package store opens only after the package list request
			// (argument 2) returns. level is cast to the store category here as well.
			Network.ServerControl._RealServer.ShopPackageList(2, new Action<string>(delegate(string result)
			{
				Destroy(objHid);
				UIManager._Instance.CreateStorePopup(eStoreType.Shop_Menu_Package, (eStoreCategory)level);
			}));
			break;

		case eBattleModeType.Shop:
		case eBattleModeType.Normal_Shop_Normal:
			Network.ServerControl._RealServer.ShopDefaultList(1, new Action<string>(delegate(string result)
			{
				Destroy(objHid);
				// level is ignored here: the normal store always opens on the General category,
				// with an empty callback.
				UIManager._Instance.CreateStorePopup(eStoreType.Normal, eStoreCategory.General, () => { });
			}));
			break;

		case eBattleModeType.Hero_Get_Info:
			Network.ServerControl._RealServer.HeroDungeonInfo(delegate(string obj)
			{
				// level goes to CreateHeroStage only after the hero dungeon info has loaded.
				// objHid is left in place.
				UIManager._Instance.CreateHeroStage(level, UIManager._Instance._UIParent);
			});
			break;

		case eBattleModeType.Hero_Dungeon:
			Network.ServerControl._RealServer.HeroDungeonInfo(delegate(string obj)
			{
				Destroy(objHid);
				UIManager._Instance.CreateUI(eUIPopUpContent.HeroDungeonLobby, delegate(object parentComp)
				{
				});
			});
			break;

		case eBattleModeType.Hero_Dungeon_Book:
			Destroy(objHid);
			UIManager._Instance.CreateUI(eUIPopUpContent.HeroDungeonBookLobby, delegate(object parentComp)
			{
			});
			break;

		case eBattleModeType.Hero_List:
			Network.ServerControl._RealServer.HeroInfos(delegate(string result)
			{
				// StageList is requested only after HeroInfos returns, so the hero list UI opens
				// once both responses are in.
				Network.ServerControl._RealServer.StageList(delegate(string result2)
				{
					UIManager._Instance.CreateUI(eUIPopUpContent.HeroList, delegate(object parentComp)
					{
					});
				});
			});
			break;

		case eBattleModeType.Hero_List_Info:
			Network.ServerControl._RealServer.HeroInfos(delegate(string result)
			{
				Network.ServerControl._RealServer.StageList(delegate(string result2)
				{
					UIManager._Instance.CreateUI(eUIPopUpContent.HeroList, delegate(object parentComp)
					{
						// The cast requires the HeroList content to pass a UIPopHeroList as
						// parentComp. level is then passed to ClickHero_Tutorial to select the
						// hero.
						UIPopHeroList component = (UIPopHeroList)parentComp;
						component.ClickHero_Tutorial(level);
					});
				});
			});
			break;

		default:
			// Any mode without a case above is passed to DefaultException along with objHid.
			DefaultException(objHid);
			break;
		}
	}

	public void ShowCrestCombine()
	{
		// FindObjectOfType looks for an active UIPopSlate in the scene, so this depends on the
		// SlateCrest UI already existing, as it does inside the Rune_Compose callback.
		var comp = UnityEngine.Object.FindObjectOfType<UIPopSlate>();

		comp.onClickCrestCombine();
	}
}
