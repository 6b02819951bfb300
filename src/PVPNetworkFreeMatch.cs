/*
 * Sends the team registration request with the map info of the free-match attack-defense battle
 * mode.
 */
using UnityEngine;
using PVP;

public class PVPNetworkFreeMatch : PVPNetworkTeamMatch
{
    protected override void CQ_RegistTeam_OnlyRoomMaster()
    {
        SingletonMono<NetWorker>.Instance.CQ_RegisterTeam(GetMapInfo(eBattleModeType.Warrior_Hall_FreeMatch_AttDef));
    }
}
