/*
 * Spawns and tracks monsters for wave-based stages. Init clears the pools, reads the map centre
 * and stage data. When a WaveTriggerControl is given, Init also sizes the pool per wave from the
 * stage monster groups, collects the scene's spawn placers and pre-creates the units.
 * PlaceMonsterWave places walls at once and spawns the wave's other placers on staggered coroutine
 * delays, counting them in _waveMonsterCount. DeadCallback lowers that count for normal monsters
 * and, at zero, runs the last-monster and clear callbacks; subclasses adjust levels, delays,
 * counts and buffs through the virtual hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DataTable;
using QueryForm;
using UnityEngine;
using UnityEngine.Assertions;
using UnitFactory;
using BalanceEnum = DataForm.Balance;

public class MonsterSpawnerBase : Spawner
{
  /// <summary>
  /// Placers accepted by CheckMobPlacer; GetWaveMonster and GetWaveMonsterNotWall filter them by
  /// wave.
  /// </summary>
  protected List<BLMobPlacer> _objectPlacer = new List<BLMobPlacer>();
  /// <summary>
  /// Holds one action only; a later DelayMethod call replaces it, and any delay still pending then
  /// runs the newer action.
  /// </summary>
  private Action _delayFunc;
  /// <summary>
  /// Units to pre-create per spawn info; across waves the largest count wins, so the pool covers
  /// the biggest wave rather than the sum.
  /// </summary>
  private Dictionary<SpawnUnitInfo, int> _spawnUnitInfos = new Dictionary<SpawnUnitInfo, int>();
  private Func<Unit, bool> _onLastMonsterDeadCallback;
  private Action _onMonsterDeadCallback;
  /// <summary>
  /// Live non-disturb monsters of the current wave, raised when PlaceMonsterWave schedules them
  /// rather than when they appear.
  /// </summary>
  protected int _waveMonsterCount = 0;
  /// <summary>
  /// Reset at the start of each per-wave SetupMonsterCount, so after Init it holds the non-disturb
  /// placer count of the last wave processed.
  /// </summary>
  public int _waveMonsterTotal { get; protected set; }
  protected DataForm.StageInfo _stageInfo;
  private Vector3 _mapCenter = Vector3.zero;
  

  /// <summary>
  /// Starts as a no-op so DeadCallback can call it without a null check.
  /// </summary>
  private Action _onClear = () => { };
  public void SetupClearWaveCallback(Action clear)
  {
    _onClear = clear;
  }


  public virtual void SetStageInfo(int stageIndex)
  {
    _stageInfo = GameData.GetTable<DataTable.StageInfo>().GetData(stageIndex);
  }

  public float GetStageTime()
  {
    return _stageInfo.Stage_Time;
  }

  public override void Init(int stageIndex = 0, WaveTriggerControl waveTriggerControl = null)
  {
    _waveMonsterCount = 0;
    _waveMonsterTotal = 0;

    // Must run before the counting below, because SetMonsterPoolCount merges into whatever
    // _spawnUnitInfos already holds.
    CreateMonsterPoolObjectAndClear();

    // Without an object tagged mapcenter the previous centre, initially Vector3.zero, is kept.
    GameObject mapcenter = GameObject.FindGameObjectWithTag("mapcenter");
    if (null != mapcenter)
    {
      _mapCenter = mapcenter.transform.position;
    }

    SetStageInfo(stageIndex);

    if (waveTriggerControl != null)
    {
      // Counting runs first so CreateMonsters, called at the end of SetupMonster, knows how many
      // of each unit to build.
      SetupMonsterCount(waveTriggerControl);     
      SetupMonster(waveTriggerControl);
    }
  }
  protected void CreateMonsters()
  {
    foreach (var entry in _spawnUnitInfos)
    {
      for (int i = 0; i < entry.Value; i++) CreateUnit(entry.Key);
    }
    _UnitCreator.PushQ();
  }

  private void SetupMonsterCount(WaveTriggerControl waveTriggerControl)
  {
    if (waveTriggerControl == null)
      return;

    for (int i = 0; i < waveTriggerControl._Count; i++)
    {
      int waveNum = i+1;
      var trigger = waveTriggerControl.Find(i+1);
      int groupIdx = trigger._monsterGroup;
      var placers = trigger.GetComponentsInChildren<BLMobPlacer>();
      var dic = SetupMonsterCount(placers, groupIdx, waveNum);

      SetMonsterPoolCount(dic);
    }
  }

  /// <summary>
  /// Keeps the larger count per key: wave 1 with A:3 followed by wave 2 with A:5 and B:2 leaves A:5
  /// and B:2.
  /// </summary>
  protected void SetMonsterPoolCount(Dictionary<SpawnUnitInfo, int> dic)
  {
    Dictionary<SpawnUnitInfo, int> currInfo = _spawnUnitInfos;
    foreach (KeyValuePair<SpawnUnitInfo, int> entry in dic)
    {
      if (currInfo.ContainsKey(entry.Key))
      {
        currInfo[entry.Key] = Mathf.Max(entry.Value, currInfo[entry.Key]);
      }
      else
      {
        currInfo.Add(entry.Key, entry.Value);
      }
    }
  }

  /// <summary>
  /// Maps each placer whose name contains the monster marker to an entry of the group's monster
  /// list, builds its spawn info and counts it per info. Placers without the marker, or whose order
  /// is past the list end, are skipped; disturb units enter the pool counts but not
  /// _waveMonsterTotal.
  /// </summary>
  protected virtual Dictionary<SpawnUnitInfo, int> SetupMonsterCount(BLMobPlacer[] placers, int groupIdx, int waveNum)
  {
    _waveMonsterTotal = 0;
    Dictionary<SpawnUnitInfo, int> dic = new Dictionary<SpawnUnitInfo, int>();

    List<int> monsterIndexList = GetMosterIndexList(groupIdx);
    for (int i = 0; i < placers.Length; i++)
    {
      BLMobPlacer placer = placers[i];
      if (!IsContainsName(placer)) continue;

      int order = GetMonsterOrder(placer);
      // With three monsters in the group, a placer numbered 4 gets order 3 and is skipped.
      if (order >= monsterIndexList.Count) continue;

      int monsterIndex = GetMonsterIndex(monsterIndexList[order]);
      int monsterLevel = GetMonsterLevel(groupIdx, order);
      int monsterSkillLevel = GetMonsterSkillLevel(groupIdx, order);
      Model.Hero_Dungeon_Enemy enemyInfo = GetEnemyinfoInHeroDungeon(groupIdx, order);
      SpawnUnitInfo newSpawnUnitInfo = CreateSpawnUnitInfo((eUnitName)monsterIndex, monsterLevel, monsterSkillLevel, enemyInfo);
      placer.Setup(newSpawnUnitInfo);
      AddMonsterCount(dic, placer._spawnInfo);
      if (!Unit.AmIDisturb(Unit.FindUnitType(placer._name)))
      {
        _waveMonsterTotal++;
      }
      // Called after the count is added, so an override can overwrite that entry.
      DoSetupMonsterCount(waveNum, dic, newSpawnUnitInfo);
    }
    return dic;
  }
  public void AddMonsterCount(Dictionary<SpawnUnitInfo, int> dic, SpawnUnitInfo key)
  {
    if (dic.ContainsKey(key))
    {
      dic[key] = dic[key] + 1;
    }
    else
    {
      dic.Add(key, 1);
    }
  }

  protected virtual void DoSetupMonsterCount(int waveNum, Dictionary<SpawnUnitInfo, int> dic, SpawnUnitInfo info)
  {

  }

  /// <summary>
  /// Strips the marker and parses the rest, which must be a plain integer or int.Parse throws;
  /// names count from 1, so number 3 gives order 2, and 0 or 1 both give 0.
  /// </summary>
  protected int GetMonsterOrder(BLMobPlacer placer)
  {
    int order = int.Parse(placer.gameObject.name.Replace(ConstValues.ObjectName._nameMonster, string.Empty));
    return Mathf.Max(0, order - 1);
  }

  /// <summary>
  /// Checked before GetMonsterOrder so names without the marker never reach its parse.
  /// </summary>
  protected bool IsContainsName(BLMobPlacer placer)
  {
    return placer.gameObject.name.Contains(ConstValues.ObjectName._nameMonster);
  }

  protected SpawnUnitInfo CreateSpawnUnitInfo(eUnitName index, int unitLevel, int skillLevel, Model.Hero_Dungeon_Enemy enemyInfo)
  {
    SpawnUnitInfo info = new SpawnUnitInfo();
    info._mobIndex = index;
    info._mobLevel = unitLevel;
    info._mobSkillLevel = skillLevel;
    info._heroDungeonEnemy = enemyInfo;
    info._teamColor = BLUtils.GetDefaultEnemyTeamColor();
    return info;
  }

  /// <summary>
  /// SetupMonsterCount reads Count on this result, so a subclass used with wave triggers has to
  /// override it.
  /// </summary>
  protected virtual List<int> GetMosterIndexList(int groupIndex)
  {
    return null;
  }

  protected virtual int GetMonsterLevel(int groupIndex, int order)
  {
    int difficultLevel = GetDifficultLevel(groupIndex, order);
    return difficultLevel;
  }

  private DataForm.StageMonsterGroup GetMonsterGroup(int groupIndex)
  {
    return GameData.GetTable<DataTable.StageMonsterGroup>().GetData(groupIndex);
  }

  private int GetDifficultLevel(int groupIndex, int order)
  {
    DataForm.StageMonsterGroup data = GetMonsterGroup(groupIndex);
    // order is in range here because SetupMonsterCount skips orders past the end of the same
    // group's list.
    return data.MonsterInfoList[order].Monster_Level;
  }

  protected virtual int GetMonsterSkillLevel(int groupIndex, int order)
  {
    DataForm.StageMonsterGroup data = GetMonsterGroup(groupIndex);
    return data.MonsterInfoList[order].Monster_Skill_Level;
  }

  protected virtual void SetupMonster(WaveTriggerControl waveTriggerControl)
  {
    // Searches every object in the scene with the mob-spawn tag, not only those under the wave
    // triggers.
    GameObject[] tagObjs = GameObject.FindGameObjectsWithTag(ConstValues.Tags._mobspawn);
    for (int i = 0; i < tagObjs.Length; i++)
    {
      BLMobPlacer placer = tagObjs[i].GetComponent<BLMobPlacer>();
      if (!CheckMobPlacer(placer))
      {
        continue;
      }
      AddMobPlacer(placer);
    }
    CreateMonsters();
  }

  protected virtual void AddMobPlacer(BLMobPlacer mobPlacer)
  {
    _objectPlacer.Add(mobPlacer);
  }

  /// <summary>
  /// Rejects tagged objects without a placer and accepts walls whatever their spawn info; any other
  /// placer whose mob index is zero or less has its GameObject destroyed and is rejected.
  /// </summary>
  private bool CheckMobPlacer(BLMobPlacer mobPlacer)
  {
    if (null == mobPlacer)
    {
      return false;
    }
    if (eUnitName.wall == mobPlacer._name)
    {
      return true;
    }

    if (mobPlacer._spawnInfo._mobIndex <= 0)
    {
      GameObject.Destroy(mobPlacer.gameObject);
      return false;
    }
    return true;
  }

  public virtual void CreateMonsterUseInfo()
  {
  }

  protected virtual Model.Hero_Dungeon_Enemy GetEnemyinfoInHeroDungeon(int groupIndex, int order)
  {
    return null;
  }

  public virtual void CreateHeroMobs(List<HeroInfoData> enemyList)
  {
  }

  protected int GetMonsterIndex(int monsterIdx)
  {
    return monsterIdx;
  }

  protected void CreateMonsterPoolObjectAndClear()
  {
    _objectPlacer.Clear();
    _pool.Clear();

    _spawnUnitInfos.Clear();

  }

  public void DelayMethod(Action method, float delay)
  {
    _delayFunc = method;

    // A delay of zero or less runs the action synchronously inside this call.
    if (delay > 0)
      this.StartSafeCoroutine(DelayMethodRunner(delay));
    else
      _delayFunc();
  }

  IEnumerator DelayMethodRunner(float delayTime)
  {
    yield return new WaitForSeconds(delayTime);
    _delayFunc();
    yield return null;
  }

  public List<BLMobPlacer> GetWaveMonster(int wave)
  {
    return _objectPlacer.FindAll(obj => obj._wave == wave);
  }

  public List<BLMobPlacer> GetWaveMonsterNotWall(int wave)
  {
    return _objectPlacer.FindAll(obj => obj._wave == wave && eUnitName.wall != obj._name);
  }

  /// <summary>
  /// Walls go to the block control with no delay. Each other placer waits spawnDelay, which starts
  /// at GetDelayMonsterProduce and grows by Monster_Spawn_Time per placer; disturb units spawn at
  /// once but still advance it. With a start of 0 and a step of 0.5, the sequence normal, disturb,
  /// normal waits 0, 0 and 1.0 seconds.
  /// </summary>
  public void PlaceMonsterWave(int wave, BlockControl blockControl, WaveData waveData, Transform controlPlayer)
  {
    List<BLMobPlacer> currWaveMonster = GetWaveMonster(wave);
    int wallCount = 0;
    float spawnDelay = GetDelayMonsterProduce();
    
    foreach (BLMobPlacer placer in currWaveMonster)
    {
      if (placer._name == eUnitName.wall)
      {
        // wall인경우.
        // swap blcok바로 처리하자. delay 없음.
        SetupWall(blockControl, ref wallCount, placer);
      }
      else
      {
        bool amIDisturb = Unit.AmIDisturb(Unit.FindUnitType(placer._name));
        StartCoroutine(CreateMonster(placer, wave, waveData, controlPlayer, amIDisturb ? 0f : spawnDelay));
        spawnDelay += GetDelaySpawnTime();
        if (!amIDisturb)
        {
          // Counted at scheduling, so the base IsAllMonsterDeadInWave stays false while delayed
          // monsters have not yet appeared.
          _waveMonsterCount++;
        }
      }
    }
  }

  protected virtual float GetDelayMonsterProduce()
  {
    return 0f;
  }

  private float GetDelaySpawnTime()
  {
    return GameData.GetBalanceTableValueByFloat(BalanceEnum.Monster_Spawn_Time);
  }

  public virtual void SetupWall(BlockControl blockControl, ref int wallCount, BLMobPlacer placer)
  {
    // wallCount selects the next block and is raised here; once it reaches the block count the
    // blocks swap positions.
    blockControl.SetActiveAndPositon(wallCount++, placer.transform.position);
    if (wallCount >= blockControl.GetBlockCount())
      blockControl.SwapPosition();
  }

  public void SetLastMonsterDeadCallback(Func<Unit, bool> callback)
  {
    _onLastMonsterDeadCallback = callback;
  }

  public void SetMonsterDeadCallback(Action callback)
  {
    _onMonsterDeadCallback = callback;
  }

  public virtual bool IsAllMonsterDeadInWave()
  {
    return GetLiveMonsterCountInWave() == 0;
  }

  public int GetLiveMonsterCountInWave()
  {
    return _waveMonsterCount;
  }

  public eUnitName[] GetRegistedMonsterNames()
  {
    List<eUnitName> names = new List<eUnitName>();
    foreach (KeyValuePair<SpawnUnitInfo, int> entry in _spawnUnitInfos)
    {
      names.Add(entry.Key._mobIndex);
    }
    return names.ToArray();
  }

  protected override void DeadCallback(Unit unit)
  {
    // Units the manager does not know as monsters are ignored entirely.
    Unit mob = _UnitManager.FindMonster(unit._EntityID);
    if (null == mob)
    {
      return;
    }

    // Disturb and summoned units never change the wave count, so their deaths cannot finish a
    // wave.
    bool amINormal = !unit.AmIDisturb() && !unit.AmISummoned();

    if (amINormal)
    {
      // Decrements, then clamps, so a count already at 0 stays 0.
      _waveMonsterCount = Mathf.Max(0, --_waveMonsterCount);
    }

    // Summoned units still fire the per-death callback; only disturb units skip it.
    if (!unit.AmIDisturb())
    {
      if (null != _onMonsterDeadCallback)
      {
        _onMonsterDeadCallback();
      }
    }

    RemoveUnit(mob);

    if (IsAllMonsterDeadInWave())
    {
      if (amINormal)
      {
        if (null != _onLastMonsterDeadCallback)
          _onLastMonsterDeadCallback(mob);
        _onClear();
      }
    }
  }

  protected void RemoveUnit(Unit unit)
  {
    _UnitManager.RemoveUnit(unit, true);
  }

  public IEnumerator CreateMonster(BLMobPlacer placer,
    int wave,
    WaveData waveData,
    Transform controlPlayer,
    float delay)
  {
    yield return new WaitForSeconds(delay);
    CreateUnit(placer, wave, waveData, controlPlayer);
  }

  protected void AddBuffMySelf(Unit unit, DataForm.StageInfo stageInfo)
  {
    // Applies both stage enemy buff slots; a slot with no buff is skipped by the overload below.
    AddBuffMySelf(unit, stageInfo.StageEnemyBuffIdx, stageInfo.StageEnemyBuffLevel);
    AddBuffMySelf(unit, stageInfo.StageEnemyBuffIdx2, stageInfo.StageEnemyBuffLevel2);
  }

  /// <summary>
  /// Buff ids of zero or less are skipped, and the level is raised to at least 1, so a level of 0
  /// is applied as 1.
  /// </summary>
  protected void AddBuffMySelf(Unit unit, int buffID, int buffLv = 1)
  {
    if (buffID <= 0)
      return;

    unit.AddBuffMySelf(buffID, Mathf.Max(1, buffLv), false, false);

  }


  protected override void SetupStageBuff(Unit unit)
  {
    // Needs _stageInfo, so SetStageInfo or Init must have run first.
    AddBuffMySelf(unit, _stageInfo);
  }

  /// <summary>
  /// Counts every non-wall placer in the scene straight into _spawnUnitInfos, summing counts
  /// instead of taking the per-wave maximum.
  /// </summary>
  private void SetupMonsterCountTestStage()
  {
    BLMobPlacer[] placers = Component.FindObjectsOfType<BLMobPlacer>();
    
    for (int i = 0; i < placers.Length; i++)
    {
      BLMobPlacer placer = placers[i];
      if (placer._name == eUnitName.wall)
      {
        continue;
      }
      AddMonsterCount(_spawnUnitInfos, placer._spawnInfo);
    }
  }
}
