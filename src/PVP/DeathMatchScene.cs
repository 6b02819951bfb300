/*
 * Sets up a PvP death-match scene. On awake it reads the map row for UIBattleInfoPvp._mapIndex,
 * copies its map and background bundle and asset names into a MapResourceInfo, initializes the
 * scene as PVP_Death and plays the map's BGM; the team-match stats flag is read from the
 * death-match rule table.
 */
using UnityEngine;
using DataTable;
using Model;

namespace PVP
{
	public class DeathMatchScene : PVPScene
	{
		protected override void OnAwake()
		{
			var mapInfoTable = GameData.GetTable<DataTable.Pvp_MapInfo>().GetData(UIBattleInfoPvp._mapIndex);

			MapResourceInfo resourceInfo = new MapResourceInfo();

			resourceInfo.mapBundleName = mapInfoTable.Map_Bundle_Name;
			resourceInfo.mapAssetName = mapInfoTable.Map_Resource;
			resourceInfo.bgBundleName = mapInfoTable.Bg_Bundle_Name;
			resourceInfo.bgAssetName = mapInfoTable.BG_Resource;

			InitScene(resourceInfo, eStage_Type.PVP_Death);
			PlayBGM((eSoundID)mapInfoTable.Map_BGM);
		}

		public override int GetUseTeamMatchStatsFlag()
		{
			var dataTable = GameData.GetTable<DataTable.PvpDeathMatchRule>();
			return dataTable.GetValue(DataTable.PvpDeathMatchRule.eDeathMatchRule.Use_Teammatch_Stats);
		}
	}
}
