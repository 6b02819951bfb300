/*
 * Contract for the object that places and tracks monsters for waves. Init receives a
 * WaveTriggerControl, and PlaceMonsterWave and the CreateMonster enumerator build a wave's
 * monsters. Setters register callbacks for a monster's death, the last monster's death and
 * clearing, while queries report the live count, whether all are dead and the registered names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataForm;
using NodeCanvas.StateMachines;
using UnityEngine;


public interface IMonsterSpawner
{
    void Init(WaveTriggerControl waveTriggerControl);
    void AddMonsterCount(Dictionary<SpawnUnitInfo, int> dic, SpawnUnitInfo key);
    List<BLMobPlacer> GetWaveMonster(int wave);
    void PlaceMonsterWave(int wave, BlockControl blockControl, WaveData waveData, Transform controlPlayer);
    void SetLastMonsterDeadCallback(Func<Unit, bool> onDeadCallback);
    void SetMonsterDeadCallback(System.Action callback);
    bool IsAllMonsterDead();
    int GetLiveMonsterCount();
    void DelayMethod(Action method, float delay);
    eUnitName[] GetRegistedMonsterNames();
    IEnumerator CreateMonster(BLMobPlacer placer, int wave, WaveData waveData, Transform controlPlayer, float delay);
    void SetupClearCallback(Action clear);
    void LoadResources();
    void SetStageInfo(int stageIndex);
}
