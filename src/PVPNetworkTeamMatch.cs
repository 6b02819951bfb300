/*
 * Team-match network session built on PVPNetworkMatchBase. After a successful join, the room
 * master registers a team with the first Warrior_Hall_League_AttDef map, and other players join
 * the inviter's team. A join failure shows an error dialog whose confirm closes the network, loads
 * the Loading scene and shortcuts to Warrior_Hall_Main. It also sends matching start, ready and
 * map-setting requests, mapping the friendship random mode to the league mode for the server.
 */
using System;
using PVP;
using UnityEngine;
using Model;

public class PVPNetworkTeamMatch : PVPNetworkMatchBase
{
    public Action _OnMatchStartFail = () => { };
    public Action<int> _OnMatchingStartForJoinPlayer = (o) => { };

    private eBattleModeType ServerBattleMode(eBattleModeType battleMode)
    {
        // Warrior_Hall_Friendship_Random is sent as Warrior_Hall_League; every other mode passes
        // through unchanged.
        return battleMode == eBattleModeType.Warrior_Hall_Friendship_Random ? eBattleModeType.Warrior_Hall_League : battleMode;
    }

    public override void CloseNet()
    {
        // The base teardown releases the network before the UI is cleared and the scene changes.
        base.CloseNet();
        UIManager._Instance.ReleaseAll();
        SceneLoader.LoadScene(eBLSceneName.Loading);
        SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Warrior_Hall_Main);
    }
    protected virtual void CQ_RegistTeam_OnlyRoomMaster()
    {
        // Registers with this mode's first map whatever mode is selected. The method is virtual so
        // a subclass can pick another.
        var registTeamInfo = GetMapInfo(eBattleModeType.Warrior_Hall_League_AttDef);

        SingletonMono<NetWorker>.Instance.CQ_RegisterTeam(registTeamInfo);
    }

    protected void CQ_JoinTeam_OnlyInvitedPlayer()
    {
        SingletonMono<NetWorker>.Instance.CQ_JoinTeam(PVPNetworkMatchBase._CallUserAuthIndex);
    }

    public void CQ_MatchingStart()
    {
        SingletonMono<NetWorker>.Instance.CQ_MatchingStart();
    }

    public void CN_MatchingReady()
    {
        SingletonMono<NetWorker>.Instance.CN_MatchingReady();
    }

    public void CQ_MapSetting(eBattleModeType targetMode, int mapIndex)
    {
        // The server mode is computed from targetMode, but the map lookup below uses targetMode
        // itself.
        ushort svBattleMode = (ushort)ServerBattleMode(targetMode);

        // Only when switching modes is the passed mapIndex replaced, by the target mode's first
        // map or 0 if it has none. A mapIndex of 3 for the current mode is sent as 3.
        if (targetMode != UIBattleInfoPvp._PvPModeIndex)
        {
            var mapTable = GameData.GetTable<DataTable.Pvp_MapInfo>().GetDataList((int)targetMode);
            if (mapTable == null || mapTable.Count == 0)
            {
                mapIndex = 0;
            }
            else
            {
                mapIndex = mapTable[0].Map_Index;
            }
        }

        SingletonMono<NetWorker>.Instance.CN_MapInfoSetting(svBattleMode, (uint)mapIndex);
    }

    public void CQ_Team(bool isRoomMaster)
    {
        if (isRoomMaster)
        {
            CQ_RegistTeam_OnlyRoomMaster();//방장이 팀을 구성 할경우
        }
        else
        {
            CQ_JoinTeam_OnlyInvitedPlayer();//방장이 아닌 사람이 팀을 구성 할경우
        }

    }

    protected void OnJoin()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnJoin, (object o) =>
        {
            // The quick-matching popup is cleared on both success and failure.
            PVPInviteLobbyManager.ClearQuickMatchingPopup();

            int cmdResult = Convert.ToInt32(o);

            if (cmdResult != 0)
            {
                BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Pvp_contents_Friendly_JoinError"), (result) =>
                {
                    CloseNet();
                });
                return;
            }

            // On success, registers or joins depending on the room-master flag stored in Setup.
            CQ_Team(_IsRoomMaster);
        });
    }

    protected void OnJoinTeam()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnJoinTeam, (object o) =>
        {
            int cmdResult = Convert.ToInt32(o);

            // Success needs nothing further here; only a failure clears the popup and shows the
            // error.
            if (cmdResult == 0)
            {
                return;
            }

            PVPInviteLobbyManager.ClearQuickMatchingPopup();

            BLUtils.CreateDialoguePopConfirm(DataString.GetUIString("Pvp_contents_Friendly_JoinError"), (result) =>
            {
                CloseNet();
            });
        });
    }

    void OnMatchStartForJoinPlayer()
    {
        SingletonMono<NetWorker>.Instance._CallbackControl.Set(CallbackName.OnMatchingStart, (object o) =>
        {
            // The payload must be a boxed uint or this unboxing cast throws.
            uint cmdResult = (uint)o;

            _OnMatchingStartForJoinPlayer((int)cmdResult);
        });
    }

    public override void SetBaseCallbacks()
    {
        // Base registrations run first, then the three team-specific handlers are added.
        base.SetBaseCallbacks();

        OnJoinTeam();
        OnJoin();
        OnMatchStartForJoinPlayer();
    }

    public override void OnMoveMatchMainLobby()
    {
        // Leaving for the main lobby goes through the overridden CloseNet, which also resets the
        // UI and scene.
        CloseNet();
    }
}
