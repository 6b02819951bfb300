/// <summary>
/// 바로가기 PVE
/// </summary>

using System;
using UnityEngine;

public class ShortCutPVE : IShortCut
{
	override public void ShortCut(GameObject objHid, eBattleModeType ebattleMode, int level)
	{
		// Nothing opens unless the team level unlocks the mode. Otherwise the close-content popup
		// is shown instead.
		if (BLUtils.IsOpenContentsBaseTeamLevel(ebattleMode)) {
			switch (ebattleMode)
			{
			case eBattleModeType.Adventure:
			case eBattleModeType.Story_Normal:
				// The hide callback is handed to ShortCutPVE_Stage, which either passes it to the
				// UI it creates or invokes it itself.
				ShortCutPVE_Stage(objHid, level, (parentComp) => {
					HideObject(objHid);
				});
				break;

			case eBattleModeType.Daily_Dungeon_Main:
			case eBattleModeType.Daily_Dungeon_Destroyer:
			case eBattleModeType.Daily_Dungeon_DeathRoom:
				UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeon, (parentComp) => {
					HideObject(objHid);
				});
				break;

			case eBattleModeType.Daily_Dungeon_Tower_Main:
			case eBattleModeType.Daily_Dungeon_Tower_Normal:
			case eBattleModeType.Daily_Dungeon_Tower_Hard:
			case eBattleModeType.Daily_Dungeon_Tower_VeryHard:
			case eBattleModeType.Daily_Dungeon_Tower_Hell:
				// Tower modes fetch the tower list from the server before the stage select UI is
				// created.
				Network.ServerControl._RealServer.DailyDungeon_TowerOfMarchList(delegate (string result) {
					UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeonTowerOfMarchStageSelect, (parentComp) => {
						HideObject(objHid);
					});
				});
				break;

			case eBattleModeType.Survival_Main: CreateSurvival(); break;
			case eBattleModeType.Challenge_Main: UIManager._Instance.CreateUI(eUIPopUpContent.ChallengeMain); break;

			case eBattleModeType.Undermaze_Main:
				Network.ServerControl._RealServer.UnderDungeonInfo(delegate (string result)
				{
					UIManager._Instance.CreateUI(eUIPopUpContent.UnderDungeon);
				});
				break;

			default:
				DefaultException(objHid);
				break;
			}
		}
		else
		{
			BLUtils.CreateCloseContentPop(ebattleMode, () => { });
		}
	}

	private void CreateSurvival()
	{
		// A null saved value means no first-play marker exists. In that case the survival state is
		// reset and the "play" marker is saved before survival info is loaded.
		string strCheckFirstPlay = BLUtils.LoadUserDataIndependence(ConstValues.FileSave._file_save_first_play_survival);

		if (strCheckFirstPlay == null)
		{
			Network.ServerControl._RealServer.SurvivalReset(delegate (string result)
			{
				BLUtils.SaveUserDataIndependence("play", ConstValues.FileSave._file_save_first_play_survival);

				Network.ServerControl._RealServer.SurvivalInfo(delegate (string result1)
				{
					UIManager._Instance.CreateUI(eUIPopUpContent.Survival);
				});
			});
		}
		else
		{
			Network.ServerControl._RealServer.SurvivalInfo(delegate (string result1)
			{
				UIManager._Instance.CreateUI(eUIPopUpContent.Survival);
			});
		}
	}

	private bool IsAdeventure_Lobby(int nStageIdx, out int nAreaIdx)
	{
		// A multiple of 100 is an area lobby and is returned unchanged. Any other index yields its
		// area by dividing by 100. For example, 1200 gives true with 1200, and 1203 gives false
		// with 12.
		if (nStageIdx % 100 == 0)
		{
			nAreaIdx = nStageIdx;
			return true;
		}

		nAreaIdx = nStageIdx / 100;
		return false;
	}

	private bool ShortCutPVE_Stage(GameObject objHid, int level, Action<object> actFinish)
	{
		int nStageIdx		= level;
		int nExploreIdx		= 0;

		// A level of 0 opens the explore UI with actFinish. Every path in this method returns
		// true.
		if (nStageIdx == 0)
		{
			UIManager._Instance.CreateUI(eUIPopUpContent.Explore, actFinish);
		}
		else
		{
			try
			{
				bool isLobby = IsAdeventure_Lobby(nStageIdx, out nExploreIdx);

				if (isLobby)
				{
					// For a lobby index such as 1200, both the entry check and the table lookup
					// use 1201, the index plus one.
					if (QueryData._StageInfo.IsAbleEnterStage(nExploreIdx + 1) == false)
					{
						// A locked target shows the error dialog and returns without calling
						// actFinish, so objHid is not hidden.
						BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("hero_upgrade_item_get_stage_error"), DataString.GetUIString("Dialogue_Confirm"), delegate (bool click)
						{

						});

						return true;
					}

					var table = GameData.GetTable<DataTable.StageInfo>().GetData(nExploreIdx + 1);
					UIManager._Instance.CreateExplore(table, actFinish);
				}
				else
				{
					if (IsClear(nStageIdx) == false)
					{
						BLUtils.CreateDialoguePopConfirm(UIPopup.ePopLayer.Layer_Error, DataString.GetUIString("hero_upgrade_item_get_stage_error"), DataString.GetUIString("Dialogue_Confirm"), delegate (bool click)
						{

						});

						return true;
					}

					var table = GameData.GetTable<DataTable.StageInfo>().GetData(nStageIdx);
					UIManager._Instance.CreatePveStageInfo(table);
					// CreatePveStageInfo takes no callback, so actFinish is invoked directly with
					// null afterwards.
					actFinish.Invoke(null);
				}
			}
			catch { }			
		}

		return true;
	}

	bool IsClear(int stageIdx)
	{
		if (IsHeroDungeon(stageIdx))
			return QueryData._HeroDungeonInfo.CheckClearStage(stageIdx);

		return QueryData._StageInfo.IsAbleEnterStage(stageIdx);
	}

	bool IsHeroDungeon(int stageIdx)
    {
		// Integer division by 1000 equals 5 for indexes 5000 through 5999. These are checked
		// against hero dungeon clear data; all others use stage entry rights.
		return 5 == (stageIdx / 1000);
    }

	private bool ShortCutPVE_Daily_Tower_Level(eBattleModeType ebattleMode)
	{
		Model.Daily_Base daily_base_table = GameData.GetTable<DataTable.Daily_Base>().FindToBattleModeTypeIdx((int)ebattleMode);

		// Tower_Main skips the cooldown check. Every other daily mode must have its cooldown
		// ended.
		bool isOpen = (daily_base_table.Battle_Mode_Type_Idx != (int)eBattleModeType.Daily_Dungeon_Tower_Main ? QueryData._DailyDungeon.isCoolTimeEnd(daily_base_table.Battle_Mode_Type_Idx) : true);

		if (isOpen == false)
		{
			string strDialog = DataString.GetUIString("Daily_Dungeon_Cooltime");
			// Only the text before the first period of the cooldown string is shown.
			var splitMsg = strDialog.Split('.');
			strDialog = splitMsg[0];

			BLUtils.CreateDialoguePopInstance(strDialog);

			return false;
		}

		// The team level must reach Daily_Open_TeamLv. For example, a requirement of 30 with level
		// 29 shows the level error, with the title and 30 substituted in.
		isOpen = (daily_base_table.Daily_Open_TeamLv <= QueryData._HeroInfo._MemberInfo.level);

		if (isOpen == false)
		{
			BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Tower_level_error", "<>value1<>", DataString.GetUIString(daily_base_table.Daily_Title_String_KeyValue), "<>value2<>", daily_base_table.Daily_Open_TeamLv.ToString()));

			return false;
		}

		UIManager._Instance.CreateTowerOfMarchHeroSelect(daily_base_table);

		return true;
	}
}
