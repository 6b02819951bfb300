/*
 * Hero-dungeon version of the hero-select popup. It saves its slots under its own key and records
 * the game setup, then asks the server to start the stage and changes scenes when the reply
 * arrives.
 */
using System;
using UnityEngine;

public class UIPopHeroStageHeroSelect : UIPopSelectHero
{
    protected override string GetSaveFileName() => ConstValues.FileSave._file_save_select_Hero_Dungeon_Hero_Key;

    public override void BtnStartGame()
    {
    	// Slots are saved and the game info is set up before the server call, so both are already
    	// in place when the reply callback loads the scene.
    	SaveHeroSlot();

        GameData.SetupGameInfo(_stageInfo.Stage_Idx, GetLeaderHeroNo(), GetPlayerList());
        
        Network.ServerControl._RealServer.StageStart(_stageInfo.Stage_Idx, (Action <string> )(result =>
        {
            
            // Inside the reply the scene load comes first, then every popup is released and
            // cleared and the back key is reset.
            SceneLoader.LoadScene(eBLSceneName.HeroDungeon);
            UIManager._Instance.ReleasePops();
            UIPopUpStack.AllClearPopUps();
            SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
          }));
    }
}
