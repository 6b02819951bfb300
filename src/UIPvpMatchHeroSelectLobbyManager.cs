/*
 * Chooses and starts the hero-select module for a battle mode. It adds the matching subclass as a
 * component on this GameObject, then calls its Setup with this manager's model and the given match
 * data.
 */
using PVP;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPvpMatchHeroSelectLobbyManager : MonoBehaviour
{
    public UIPvpMatchHeroSelectLobbyModel _model;
    UIPvpMatchHeroSelectLobbyBase _module;

    public void Setup(PVPNetworkMatchBase networker, eBattleModeType battleMode
    , List<PlayerInfo> playerInfoList
    , PVP.ExperienceHeroList experienceHeroList
    , int remainSec
    , Action onAllLeaveUser)
    {
        // The seven Warrior Hall league, free-match and main modes share the team module. Tag
        // match and death match each have their own.
        switch (battleMode)
        {
            case eBattleModeType.Warrior_Hall_League_Main:
            case eBattleModeType.Warrior_Hall_League_AttDef:
            case eBattleModeType.Warrior_Hall_League_Domin:
            case eBattleModeType.Warrior_Hall_FreeMatch_Main:
            case eBattleModeType.Warrior_Hall_FreeMatch_AttDef:
            case eBattleModeType.Warrior_Hall_FreeMatch_Domin:
            case eBattleModeType.Warrior_Hall_Main:
                {
                    _module = gameObject.AddComponent<UIPvpMatchHeroSelectLobbyTeam>();
                }
                break;
            case eBattleModeType.Arena_TagMatch:
                {
                    _module = gameObject.AddComponent<UIPvpMatchHeroSelectLobbyTag>();
                }
                break;
            case eBattleModeType.Arena_DeathMatch:
                {
                    _module = gameObject.AddComponent<UIPvpMatchHeroSelectLobbyDeath>();
                }
                break;
        }

        _module.Setup(networker, _model, playerInfoList, experienceHeroList, remainSec, onAllLeaveUser);
    }
}
