/*
 * Contract for a unit's AI that is given a NodeCanvas FSM, a Unit and AI data. It offers run,
 * pause and stop with state queries, a non-battle start mode, and sight, target and wave-direction
 * settings.
 */
using System.Collections.Generic;
using NodeCanvas.StateMachines;
using UnityEngine;

public interface IUnitAINC
{
    eUnitDir _WaveDirection { get; set; }
    Vector2 _TargetRange { get; set; }
    Vector2 _SightRange { get; set; }

    void SetAIData(List<DataForm.UnitAi> data);
    void Run();
    void Pause();
    void Stop();
    bool IsRunning();
    bool IsPaused();
    void SetupStartMode(eAINonBattle mode);
    eAINonBattle GetAINonBattleMode();
    void Setup(Unit unit);
    void SetFSM(FSM fsm);
    void SetAwaken();
    void SetupMoveToNextWave();
}
