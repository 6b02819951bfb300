/*
 * Declares the contract for tracking battle units. It covers adding and removing units, finding
 * players and monsters by entity ID, finding units, dead units and AI players by team, finding
 * enemies carrying a buff by action type or buff ID, and identifying the controllable player.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IUnitManager
{
    BossKnightLifeControl _GroupLife { get; }

    List<Unit> _Monsters { get; }
    void AddUnit(Unit unit);
    void RemoveUnit(Unit unit, bool addDeadUnit = true);
    Unit FindPlayer(int entityID);
    List<Unit> FindUnits(eTeamType team);
    List<Unit> FindDeadUnitsByTeam(eTeamType team);
    List<Unit> FindAIPlayers();
    Unit FindMonster(int entityID);
    List<Unit> GetUnits(eTeamType team, bool checkViewport = false);

    List<Unit> FindEnemysWithBuff(eActionType actionType, Unit caster);
    List<Unit> FindEnemysWithBuff(int buffID, Unit caster);

    bool IsControllablePlayer(int entityID);
    bool IsControllablePlayer(Actor actor);
    Unit GetControllablePlayer();
}
