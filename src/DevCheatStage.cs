/*
 * Static state for the stage-select cheat: an active flag and a recorded last stage that defaults
 * to -1. When the flag is active, SetupActiveStageAllOpen replaces the client's stage-clear list
 * with one entry per table stage, each with a remaining count of 99. SetupDeActiveStageAllOpen
 * requests the real stage list from the server and clears the flag in the reply callback before
 * calling onFinsh.
 */
using System;
using UnityEngine;
using DataForm;
using System.Collections.Generic;
using PacketModel;
using QueryForm;


public class DevCheatStage
{
    static bool _cheatActive = false;

    public static int _CheatLastStage = -1;
    public static void SetupLastPlayStage(int stage)
    {
        _CheatLastStage = stage;
    }

    public static bool IsActiveCheat() { return _cheatActive; }

    public static void ActiveCheat()
    {
        _cheatActive = true;        
    }

    public static void DeActiveCheat()
    {
        _cheatActive = false;
    }


    public static void SetupActiveStageAllOpen()
    {
        // Does nothing unless ActiveCheat was called first.
        if (IsActiveCheat())
        {
            List<StageInfo> allStageData = GameData.GetTable<DataTable.StageInfo>().GetAll();

            // The list is cleared first so existing entries are replaced rather than duplicated.
            QueryData._StageInfo._stageClearInfo.Clear();

            allStageData.ForEach(obj => {
                
                List<StageClearInfo> clearList = QueryData._StageInfo._stageClearInfo;
                
                clearList.Add(new StageClearInfo { Remainder_Count = 99, Stage_Idx = obj.Stage_Idx });

            });
        }
    }

    public static void SetupDeActiveStageAllOpen(Action onFinsh)
    {
        Network.ServerControl._RealServer.StageList((result) =>
        {
            // The flag is cleared inside the server reply, so onFinsh runs with the cheat already
            // inactive.
            DeActiveCheat();

            if(onFinsh != null)
            {
                onFinsh();
            }   
        });

        
    }

    public static void RePlaceLastMaptage(int stage)
    {
        _CheatLastStage = stage;
    }
}
