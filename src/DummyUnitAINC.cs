/*
 * Fills the unit AI interface with no behaviour. Every action method does nothing, the queries
 * report not running, not paused and mode non, and the wave direction always reads none and
 * ignores writes.
 */
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas.StateMachines;
using DataForm;

public class DummyUnitAINC : IUnitAINC 
{
    public DummyUnitAINC() {}

    public eUnitDir _WaveDirection
    {
        set {}
        get { return eUnitDir.none; }
    }

    /// <summary>
    /// Both ranges are plain auto properties, so a value that is set is kept and read back
    /// unchanged.
    /// </summary>
    public Vector2 _TargetRange {get;set;}
    public Vector2 _SightRange {get;set;}
    public void SetAIData(List<DataForm.UnitAi> data) { }
    public void Run() { }
    public void Pause() { }
    public void Stop() { }

    public bool IsRunning() { return false; }
    public bool IsPaused() { return false; }
    public void SetupStartMode(eAINonBattle mode) { }
    public eAINonBattle GetAINonBattleMode() { return eAINonBattle.non; }
    public void Setup(Unit unit) { }
    public void SetFSM(FSM fsm) {}
    public void SetAwaken() { }
    public void SetupMoveToNextWave() { }
}
