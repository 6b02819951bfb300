/// <summary>
/// 바로가기 PVP
/// </summary>

using UnityEngine;

using PacketModel;

public class ShortCutPVP : IShortCut
{
	override public void ShortCut(GameObject objHid, eBattleModeType ebattleMode, int level)
	{
		// As in the PVE handler, a team level that is too low shows the close-content popup
		// instead.
		if (BLUtils.IsOpenContentsBaseTeamLevel(ebattleMode)) {
			Model.Pvp_Base	temp_pvp_base = null;
			PvpInfoList		temp_pvp_info = null;

			switch (ebattleMode)
			{
			case eBattleModeType.Warrior_Hall_Main:
				Destroy(objHid);
				UIManager._Instance.CreateUI(eUIPopUpContent.PVPHeroHall, (parentComp) => { });
				break;

			case eBattleModeType.Warrior_Hall_League_Main:
				Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Warrior_Hall_Main, delegate (string result) {
					Destroy(objHid);
					UIManager._Instance.CreateUI(eUIPopUpContent.PVPTeamMatchMapSelect, (parentComp) => { });
				});
				break;

			case eBattleModeType.Arena_DeathMatch:
				// Death match and tag match read PvpBase rows 530 and 540 before the request. The
				// callback then finds the live PVP info by that row's Pvp_Type_Idx.
				temp_pvp_base = GameData.GetTable<DataTable.PvpBase>().GetData(530);
				Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Arena_Main, delegate (string result) {
					Destroy(objHid);
					temp_pvp_info = QueryData._Pvp.FindPvpInfo(temp_pvp_base.Pvp_Type_Idx);
					// The remaining count passed is max_play_count minus contents_count. For
					// example, 5 and 2 give 3.
					UIManager._Instance.CreatePVPRankingLobby(null, eBattleModeType.Arena_DeathMatch, temp_pvp_info.max_play_count, temp_pvp_info.max_play_count - temp_pvp_info.contents_count, 530, (parentComp) => { });
				});
				break;

			case eBattleModeType.Arena_TagMatch:
				temp_pvp_base = GameData.GetTable<DataTable.PvpBase>().GetData(540);
				Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Arena_Main, delegate (string result) {
					Destroy(objHid);
					temp_pvp_info = QueryData._Pvp.FindPvpInfo(temp_pvp_base.Pvp_Type_Idx);
					UIManager._Instance.CreatePVPRankingLobby(null, eBattleModeType.Arena_TagMatch, temp_pvp_info.max_play_count, temp_pvp_info.max_play_count - temp_pvp_info.contents_count, 540, (parentComp) => { });
				});
				break;

			case eBattleModeType.Arena_Main:
				// All arena modes request Arena_Main info, whichever arena mode was chosen.
				Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Arena_Main, delegate (string result) {
					Destroy(objHid);
					UIManager._Instance.CreateUI(eUIPopUpContent.PVPArena, (parentComp) => { });
				});
				break;

			case eBattleModeType.Arena_Expert:
				Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Arena_Main, delegate (string result) {
					Destroy(objHid);
					UIManager._Instance.CreateUI(eUIPopUpContent.PVPArena, delegate (object parentComp) {
						// Once the arena UI exists, PVP info 510 is stored in GameData._PVPInfo.
						// The arena lobby is then created on the UIPopPvpAreanMainLobby object
						// found in the scene.
						GameData._PVPInfo = QueryData._Pvp.FindPvpInfo(510);		// base_table_idx = 510
						GameObject gameObj = UnityEngine.Object.FindObjectOfType<PVP.UIPopPvpAreanMainLobby>().gameObject;
						UIManager._Instance.CreatePVPArenaLobby(GameData._PVPInfo, gameObj);
					});
				});
				break;

			default:
				// Warrior hall league subtypes, free match modes and any other unhandled mode
				// reach DefaultException.
				DefaultException(objHid);
				break;
			}
		}
		else
		{
			BLUtils.CreateCloseContentPop(ebattleMode, () => { });
		}
	}
}
