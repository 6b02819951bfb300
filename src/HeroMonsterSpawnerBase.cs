/*
 * Spawns enemy heroes from a list of HeroInfoData, using the wave-spawner base for pooling.
 * CreateHeroMobs turns each hero into a SpawnUnitInfo with a pool count of one. It merges those
 * counts into the base pool, pre-creates the pooled units and keeps each info in _heroMonsterInfo.
 * CreateMonsterUseInfo later places one unit per kept info on consecutive spawn points as the away
 * team. The overrides take unit names and skill levels from the per-hero enemy record instead of
 * the stage tables.
 */
using System.Collections.Generic;
using BalanceEnum = DataForm.Balance;
using UnitFactory;
using DataTable;
using QueryForm;
using Model;

public class HeroMonsterSpawnerBase : MonsterSpawnerBase
{
  /// <summary>
  /// Filled by CreateSpawnUnitInfo and not cleared in this class, so each CreateHeroMobs call adds
  /// to what CreateMonsterUseInfo spawns.
  /// </summary>
  protected List<SpawnUnitInfo> _heroMonsterInfo = new List<SpawnUnitInfo>();

  private void Awake()
  {
    _UnitCreator = new PlayerCreator();
  }

  public override void Init(int stageIndex = 0, WaveTriggerControl waveTriggerControl = null)
  {
    // Only the stage index is forwarded, so the base skips its wave-trigger counting and placer
    // setup.
    base.Init(stageIndex);

  }

  public override void CreateMonsterUseInfo()
  {
    // Spawn points are taken from index 2 upward: three heroes use points 2, 3 and 4 and raise
    // _waveMonsterCount by three.
    int idx = 2;
    foreach (SpawnUnitInfo info in _heroMonsterInfo)
    {
      // 팀설정.
      Unit unit= CreateUnit(info, SpawnPointControl.GetSpawnPoint(idx), 0, eAINonBattle.battleMode,
          eTeamType.away);
      _waveMonsterCount++;
      idx++;
    }
  }

  public override void CreateHeroMobs(List<HeroInfoData> enemyList)
  {
    RegisterHeroMobs(enemyList);
    CreateMonsters();
  }

  protected void RegisterHeroMobs(List<HeroInfoData> enemyList)
  {
    Dictionary<SpawnUnitInfo, int> dic = new Dictionary<SpawnUnitInfo, int>();

    foreach (HeroInfoData infoData in enemyList)
    {
      SpawnUnitInfo info = CreateSpawnUnitInfo(infoData);
      dic.Add(info, 1);
    }

    SetMonsterPoolCount(dic);
  }

  private SpawnUnitInfo CreateSpawnUnitInfo(HeroInfoData heroInfoData)
  {
    eUnitName index = (eUnitName)heroInfoData._heroInfo.hero_seq;
    int unitLevel = heroInfoData._heroInfo.hero_level;
    int skillLevel = 1;
    Hero_Dungeon_Enemy enemyInfo = CreateEnemyInfo((int)index, heroInfoData);
    SpawnUnitInfo info = CreateSpawnUnitInfo(index, unitLevel, skillLevel, enemyInfo);
    // Overwrites the default enemy team colour that the base CreateSpawnUnitInfo assigns.
    info._teamColor = heroInfoData._Team;
    _heroMonsterInfo.Add(info);

    return info;
  }

  private Hero_Dungeon_Enemy CreateEnemyInfo(int index, HeroInfoData player)
  {
    Hero_Dungeon_Enemy info = new Hero_Dungeon_Enemy();
    info.Hero_Idx = index;
    info.Hero_Lv = player._heroInfo.hero_level;
    info.Hero_Star = player._heroInfo.hero_star;
    info.Monster_Group_Idx = 0;
    info.Hero_Grade_Idx = (byte)player._heroInfo.hero_grade;
    return info;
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

  private Unit GetPlayer()
  {
    return _UnitManager._ControllablePlayer;
  }

  protected override eUnitName GetPlacerUnitName(SpawnUnitInfo placer)
  {
    // Reads Hero_Idx, so the info must carry a _heroDungeonEnemy record, as every info built by
    // this class does.
    return (eUnitName)placer._heroDungeonEnemy.Hero_Idx;
  }


  protected override eAINonBattle GetAINonBattle()
  {
    return eAINonBattle.battleMode;
  }

  protected override void SetupJumpInfo(Unit unit)
  {
    unit.SetupJumpInfoHero();
  }


  protected override void SetupSkillLevels(Unit unit, SpawnUnitInfo placer)
  {
    unit.SetSkillLevels(placer._heroDungeonEnemy);
  }
}
