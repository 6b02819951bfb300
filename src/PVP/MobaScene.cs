/*
 * PVP team scene that reads map and background bundle names for the map index held by
 * UIBattleInfoPvp, builds the scene through PVPScene.InitScene and plays that map's music. Whether
 * team match stats apply comes from the team match rule table.
 */
using DataForm;
using DataTable;
using Model;
using UnityEngine;
using PvpTeamMatchRule = DataTable.PvpTeamMatchRule;


namespace PVP
{
    public class MobaScene : PVPScene
    {
        protected override void OnAwake()
        {
            Init(eStage_Type.PVP_Team, eSoundID.Bgm_PVP_Moba);
        }

        protected void Init(eStage_Type stateType, eSoundID bgmID)
        {
            Model.Pvp_MapInfo table = GameData.GetTable<DataTable.Pvp_MapInfo>().GetData(UIBattleInfoPvp._mapIndex);

            MapResourceInfo mapResourceInfo = new MapResourceInfo();
            mapResourceInfo.mapBundleName = table.Map_Bundle_Name;
            mapResourceInfo.mapAssetName = table.Map_Resource;
            mapResourceInfo.bgBundleName = table.Bg_Bundle_Name;
            mapResourceInfo.bgAssetName = table.BG_Resource;
            InitScene(mapResourceInfo, stateType);
            // Map_BGM is a table number cast directly to eSoundID.
            PlayBGM((eSoundID)table.Map_BGM);
        }

        public override int GetUseTeamMatchStatsFlag()
        {
            return GameData.GetTable<PvpTeamMatchRule>().GetValue(PvpTeamMatchRule.eTeamMatchRule.Use_Teammatch_Stats);
        }

        protected override void LoadCommonProb()
        {
            base.LoadCommonProb();
            // Runs after the base method's two PVP bundles, so the MOBA effects load last.
            SingletonScene<EffectManager>.Instance.LoadAssetsAll("pvp_team_moba");
        }
    }
}
