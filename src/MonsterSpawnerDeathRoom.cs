/*
 * Runs a room where slain monsters come back. Each created unit gets a RegenInfo keyed by entity
 * ID, holding its spawn info, level, position and wave. On death the named or normal kill counter
 * rises. After the revival time, if the live count is under the cap, a unit is rebuilt from that
 * record at the death position one level higher. Monster levels follow the controlled player's
 * level plus a balance offset, and pool counts for waves after the first are fixed per named or
 * normal monster.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnitFactory;
using BalanceEnum = DataForm.Balance;

public class MonsterSpawnerDeathRoom : MonsterSpawnerBase
{
  /// <summary>
  /// A death counts as named only for dr_deathroad_F; every other unit name counts as normal.
  /// </summary>
  public int _killNamedMonsterCount;
  public int _killNormalMonsterCount;
  private int _namedMonsterCount = 6;
  private int _normalMonstCount = 15;

  private float _revivalTime = 0;
  private int _maxMobCount = 0;
  private Vector3 _mapCenter = Vector3.zero;
  private Dictionary<int, RegenInfo> _regenDic = new Dictionary<int, RegenInfo>();

  protected override void OnAwake()
  {
    _revivalTime = GameData.GetBalanceTableValueByFloat(BalanceEnum.DeathRoom_Monster_Revival_Time);
    // The balance value is read as a float and truncated to an int.
    _maxMobCount = (int)GameData.GetBalanceTableValueByFloat(BalanceEnum.DeathRoom_Max_Monster);
  }

  public static MonsterSpawnerDeathRoom Create(Transform parent)
  {
    GameObject spawnerDeathRoom = ResourceManager.CreateGameObject("MonsterSpawner_DeathRoom");

    spawnerDeathRoom.transform.parent = parent;

    return spawnerDeathRoom.GetComponent<MonsterSpawnerDeathRoom>();
  }

  protected override void DeadCallback(Unit unit)
  {
    // The base runs first, lowering the wave count and removing the unit, before the regen is
    // scheduled.
    base.DeadCallback(unit);
    
    // 죽는 몬스터 숫자를 처리한다..
    if (unit._UnitName == eUnitName.dr_deathroad_F)
    {
      _killNamedMonsterCount++;
    }
    else
    {
      _killNormalMonsterCount++;
    }


    StartCoroutine(_coMonsterRegen(unit, unit._Position));
  }

  private IEnumerator _coMonsterRegen(Unit unit, Vector3 pos)
  {
    yield return new WaitForSeconds(_revivalTime);

    // When the room is at the cap this regen is dropped, not retried.
    if (_waveMonsterCount < _maxMobCount)
    {
      RegenInfo info = FindRegenInfo(unit._EntityID);
      // Captured before the new unit is created; with a recorded level of 7 the respawn becomes
      // level 8.
      int recordedLevel = info._level;
      Unit spawnUnit = CreateUnit(info._info, pos, info._wave, eAINonBattle.battleMode, eTeamType.away);
      spawnUnit.OnRegen(0, false, false);
      OnLevelUpMonster(spawnUnit, recordedLevel + 1);
      _waveMonsterCount++;
    }
  }

  public void OnLevelUpMonster(Unit unit, int unitLevel)
  {
    unit.OnLevelUp(unitLevel, 0, 0, true);
    unit.PlayLevelUpEffect();

    RegenInfo info = FindRegenInfo(unit._EntityID);
    // Stores the level the unit actually has after levelling, so the next respawn counts up from
    // it.
    info._level = unit._UnitLevel;
  }

  protected override void DoSetupMonsterCount(int waveNum, Dictionary<SpawnUnitInfo, int> spawnInfos, 
    SpawnUnitInfo unitInfo)
  {
    // Wave 1 keeps the per-placer counts; the entries of later waves are overwritten.
    if (waveNum > 1)
    {
      SetMonsetCount(spawnInfos, unitInfo);
    }
  }

  private void SetMonsetCount(Dictionary<SpawnUnitInfo, int> dic, SpawnUnitInfo info)
  {
    // Assigns rather than adds: the named monster gets 6 and every other info 15, however many
    // placers share it.
    dic[info] = ((int)info._mobIndex) == (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.DeathRoom_NamedMob_Monster_Idx) ?
        _namedMonsterCount : _normalMonstCount;
  }

  protected override List<int> GetMosterIndexList(int groupIndex)
  {
    DataForm.StageMonsterGroup data = GameData.GetTable<DataTable.StageMonsterGroup>().GetData(groupIndex);
    List<int> indexList = new List<int>();
    data.MonsterInfoList.ForEach(obj =>
    {
      indexList.Add(obj.Monster_Idx);
    });
    return indexList;
  }

  protected override float GetRandomPos(Unit mob, Transform controlPlayer, WaveData waveData)
  {
    float half = GameData.GetBalanceTableValueByFloat(BalanceEnum.DeathRoom_Map_HalfSize);
    float minPosX = _mapCenter.x - half;
    float maxPosX = _mapCenter.x + half;

    // With a centre x of 0 and a half size of 5, x is picked between -5 and 5.
    float randomPosX = UnityEngine.Random.Range(minPosX, maxPosX);
    return randomPosX;
  }

  protected override float GetLandPosHeight()
  {
    return 3.6f;
  }

  protected override int GetMonsterLevel(int groupIndex, int order)
  {
    int playerUnitLevel = _UnitManager._ControllablePlayer._UnitLevel;
    int startLevel = GameData.GetBalanceTableValueByInt(BalanceEnum.DeathRoom_Monster_StartLevel);
    // Player level 10 with an offset of -3 gives 7; player level 2 with an offset of -5 is raised
    // to 1.
    return Mathf.Max(1, playerUnitLevel + startLevel);
  }

  protected override void SetupStageBuff(Unit unit)
  {
    // Replaces the base stage buffs: only the named monster gets a buff, at level 1, and other
    // units get none.
    if (((int)unit._UnitName) != GameData.GetBalanceTableValueByInt(BalanceEnum.DeathRoom_NamedMob_Monster_Idx))
    {
      return;
    }
    unit.AddBuffMySelf(GameData.GetBalanceTableValueByInt(BalanceEnum.DeathRoom_NamedMob_Buff_Idx), 1, false, false);
  }

  protected override void SetUnitBase(Unit unit, SpawnUnitInfo placer, Vector3 pos, int wave, eAINonBattle aiStartMode,
     eTeamType teamType)
  {
    base.SetUnitBase(unit, placer, pos, wave, aiStartMode, teamType);

    unit._Effector.StopLoopingEffect(ConstValues.EffectCommon._effMonDead);

    int nextLevel = CalcNextLevel();
    unit.OnLevelUp(nextLevel, 0, 0, true);
    unit._ShowCemetery = true;
    unit._ReusedDelayTime = _revivalTime;

    // An existing record for the entity ID is reused and overwritten; otherwise a new one is
    // stored.
    RegenInfo info = _regenDic.ContainsKey(unit._EntityID) ? _regenDic[unit._EntityID] : new RegenInfo();
    info._info = placer;
    info._level = nextLevel;
    info._pos = pos;
    info._wave = wave;
    _regenDic[unit._EntityID] = info;
  }

  protected override void SetupSkillLevels(Unit unit, SpawnUnitInfo info)
  {
    // Skill levels are set only when the spawn info's mob index matches the created unit's name.
    if(info._mobIndex != unit._UnitName)
    {
      return;
    }
    unit._SkillManager.SetSkillLevelALL(info._mobSkillLevel);
  }

  private int CalcNextLevel()
  {
    int myPlayerLevel = _UnitManager._ControllablePlayer._UnitLevel;
    // Same formula as GetMonsterLevel, but the offset is read as a float and truncated.
    int nextLevel = myPlayerLevel + (int)GameData.GetBalanceTableValueByFloat(BalanceEnum.DeathRoom_Monster_StartLevel);

    return Mathf.Max(nextLevel, 1);
  }

  private RegenInfo FindRegenInfo(int entityID)
  {
    if (_regenDic.ContainsKey(entityID))
    {
      return _regenDic[entityID];
    }
    // Callers use the result's fields directly, so the entity ID must already have a record.
    return null;
  }

  public class RegenInfo
  {
    public int _level = 0;
    public int _wave = 0;
    public Vector3 _pos = Vector3.zero;
    public SpawnUnitInfo _info = null;
  }
}
