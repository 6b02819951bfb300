/*
 * Spawns under-dungeon monsters. SetupMonsterCount maps placers in order to monster slots of the
 * wave's group, stopping at the group's Monster_Cnt. For each accepted placer it builds a
 * SpawnUnitInfo with the monster's level, skill level and enemy row, and tallies per-type counts.
 * It also counts the wave total, excluding disturb-type units. Spawned units are registered with
 * the battle UI, and skill levels apply only when the placer's index matches the unit's name.
 */
using System.Collections.Generic;
using DataForm;
using DataTable;
using System;
using UnityEngine;

public class MonsterSpawnerUnderDungeon : MonsterSpawnerBase
{
    public static MonsterSpawnerUnderDungeon Create(Transform parent)
    {
        var inst = ResourceManager.CreateGameObject("MonsterSpawner_UnderDungeon");
        inst.transform.parent = parent;
        return inst.GetComponent<MonsterSpawnerUnderDungeon>();
    }

    protected override List<int> GetMosterIndexList(int groupIndex)
    {
        var stageMonsterGroup = GameData.GetTable<DataTable.StageMonsterGroup>().GetData(groupIndex);

        var indexList = new List<int>();
        stageMonsterGroup.MonsterInfoList.ForEach(obj => indexList.Add(obj.Monster_Idx));
        return indexList;
    }

    protected override Dictionary<SpawnUnitInfo, int> SetupMonsterCount(BLMobPlacer[] placers,
                                                               int groupIdx, int waveNum)
    {
        // The total is reset on every call, so it reflects only the current wave.
        _waveMonsterTotal = 0;
        var spawnInfos = new Dictionary<SpawnUnitInfo, int>();
        var indexList = GetMosterIndexList(groupIdx);
        var group = GameData.GetTable<DataTable.StageMonsterGroup>().GetData(groupIdx);

        for (int index = 0; index < placers.Length; index++)
        {
            // The limit tests the placer index. With a Monster_Cnt of 4, only placers 0 to 3 are
            // examined, and a rejected placer still uses up one of those slots.
            if (group.Monster_Cnt <= index)
                break;

            var placer = placers[index];
            //	몬스터 종류 찾음
            if (!IsContainsName(placer))
                continue;

            int monsterOrder = GetMonsterOrder(placer);

            // Placers whose order points past the group's monster list are skipped.
            if (monsterOrder >= indexList.Count)
                continue;

            var monterName = GetMonsterIndex(indexList[monsterOrder]);
            var monsterLevel = GetMonsterLevel(groupIdx, monsterOrder);
            var monsterSkillLevel = GetMonsterSkillLevel(groupIdx, monsterOrder);
            var enemyInfo = GetEnemyinfoInHeroDungeon(groupIdx, monsterOrder);

            var spawnUnitInfo = CreateSpawnUnitInfo((eUnitName)monterName, monsterLevel, monsterSkillLevel, enemyInfo);
            // Placer setup comes before AddMonsterCount, which reads the placer's _spawnInfo.
            placer.Setup(spawnUnitInfo);
            //몬스터별 스폰수 체크
            AddMonsterCount(spawnInfos, placer._spawnInfo);

            //all monster count
            if (!Unit.AmIDisturb(Unit.FindUnitType(placer._name)))
                _waveMonsterTotal += 1;

            // The subclass hook runs once per accepted placer, after the counts are updated.
            DoSetupMonsterCount(waveNum, spawnInfos, spawnUnitInfo);
        }

        return spawnInfos;
    }

    protected override void SetUnitBase(Unit unit, SpawnUnitInfo placer, Vector3 pos, int wave,
        eAINonBattle aiStartMode, eTeamType teamType)
    {
        base.SetUnitBase(unit, placer, pos, wave, aiStartMode, teamType);
        var uiBattleInfo = BattleManager.GetUIBattleInfo();
        if (null != uiBattleInfo)
            uiBattleInfo.SetupMonsterUI(unit);
    }

    protected override void SetupSkillLevels(Unit unit, SpawnUnitInfo info)
    {
        if (info._mobIndex != unit._UnitName)
            return;

        unit._SkillManager.SetSkillLevelALL(info._mobSkillLevel);
    }

    private bool isNormalDungeon()
    {
        // Same four single-player stage types that the normal dungeon spawner checks.
        if (_stageInfo.Stage_Type_Idx == eStage_Type.Single_Destruction ||
                    _stageInfo.Stage_Type_Idx == eStage_Type.Single_Escort ||
                    _stageInfo.Stage_Type_Idx == eStage_Type.Single_BossRoom ||
                    _stageInfo.Stage_Type_Idx == eStage_Type.Single_Survive)
            return true;

        return false;
    }
}
