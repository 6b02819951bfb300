/*
 * Tag match PVP scene. It loads a fixed entry from the PVP map table, builds the scene through
 * InitScene and asks the TagMatch for the first player, which becomes the controllable player and
 * the UI's player. OnChangePlayer follows player swaps reported by the network and gives control
 * and position sending to the new unit only when it belongs to the local user.
 */
using DataForm;
using DataTable;
using Model;
using UnityEngine;


namespace PVP
{
    public class TagMatchScene : PVPScene
    {
        protected override void OnAwake()
        {
            Model.Pvp_MapInfo table = GameData.GetTable<DataTable.Pvp_MapInfo>().FindPVPMapInfo(540);

            MapResourceInfo mapResourceInfo = new MapResourceInfo();
            mapResourceInfo.mapBundleName = table.Map_Bundle_Name;
            mapResourceInfo.mapAssetName = table.Map_Resource;
            mapResourceInfo.bgBundleName = table.Bg_Bundle_Name;
            mapResourceInfo.bgAssetName = table.BG_Resource;
            InitScene(mapResourceInfo, eStage_Type.PVP_Tag);
            
            SingletonMono<NetWorker>.Instance._CallbackControl.Add(CallbackName.OnChangePlayer, OnChangePlayer);

            // The as cast yields null when the match is not a TagMatch, and the next line then
            // throws NullReferenceException.
            TagMatch tagMath = SingletonMono<NetWorker>.Instance._Match as TagMatch;
            Unit targetObj = tagMath.InitFirstPlayer();
            SingletonScene<BattleManager>.Instance.SetControlablePlayer(targetObj);

            BattleManager.GetUIBattleInfo().SetPlayer(targetObj);

            PlayBGM((eSoundID)table.Map_BGM);
            
            SetupCallback();   
        }

        private void SetupCallback()
        {
            BattleManager.GetUIBattleInfo().SetPreNetworkCall();
        }

        private void OnChangePlayer(object o)
        {
            NetworkPlayer np = o as NetworkPlayer;
            // Only a swap by the local user takes control; for other users the UI is still updated
            // below.
            if(SingletonMono<NetWorker>.Instance._Match._MyUID == np._UID){
                np.StartSendPosition();
                SingletonScene<BattleManager>.Instance.SetControlablePlayer(np._Unit);
            }
            BattleManager.GetUIBattleInfo().SetChangePlayer(np);
        }

        public override int GetUseTeamMatchStatsFlag()
        {
            return GameData.GetTable<PvpTagMatchRule>().GetValue(PvpTagMatchRule.eTagMatchRule.Use_Teammatch_Stats);
        }
    }
}
