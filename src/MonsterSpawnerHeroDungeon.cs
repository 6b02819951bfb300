/*
 * Spawns hero-type enemies for a hero dungeon stage. Enemies are built through the player creator,
 * from HeroDungeonEnemy rows that give hero index, star, level and grade, plus the default weapon
 * skin. They always start in battle mode and have max HP scaled by a balance percent. SetupMonster
 * walks the waves and keeps only those whose monster group appears in the stage's enemy row. For
 * each kept wave it queues wall placers, then at most as many non-wall placers as the group has
 * monster entries, into _objectPlacer, then calls CreateMonsters. SetStageInfo must run before
 * SetupMonster, because IsStageGroup reads _stageEnemy.
 */
using System.Collections.Generic;
using DataForm;
using DataTable;
using System;
using UnityEngine;
using PacketModel;
using Weapon_Skin_Table = DataTable.Weapon_Skin_Table;
using Balance = DataForm.Balance;

public class MonsterSpawnerHeroDungeon : MonsterSpawnerBase
{
    /// <summary>
    /// Stage enemy row loaded by SetStageInfo. It lists the monster groups that belong to this
    /// stage.
    /// </summary>
    protected DataForm.StageEnemy _stageEnemy;

    void Awake()
    {
        // Hero enemies are created through the player unit creator.
        _UnitCreator = new UnitFactory.PlayerCreator();
    }

    public static MonsterSpawnerHeroDungeon Create(Transform parent)
    {
        var inst = ResourceManager.CreateGameObject("MonsterSpawner_HeroDungeon");
        inst.transform.parent = parent;
        return inst.GetComponent<MonsterSpawnerHeroDungeon>();
    }

    public override void SetStageInfo(int stageIndex)
    {
        base.SetStageInfo(stageIndex);
        _stageEnemy = GameData.GetTable<DataTable.StageEnemy>().GetData(stageIndex);
    }

    protected override eUnitName GetPlacerUnitName(SpawnUnitInfo placer)
    {
        // Pool and creation use the hero index from the dungeon enemy row, not _mobIndex.
        return (eUnitName)placer._heroDungeonEnemy.Hero_Idx;
    }

    protected override eAINonBattle GetAINonBattle()
    {
        // Overrides the wave's AI mode, so even wait-type waves spawn in battle mode.
        return eAINonBattle.battleMode;
    }

    protected override void SetupAddMaxHp(Unit unit)
    {
        var maxHpPer = GameData.GetBalanceTableValueByFloat(Balance.Hero_Dungeon_Enemy_HpPer);
        // The difference between the percent-scaled max and the current max is added to the base
        // stat slot. FullHP then fills HP to the new maximum.
        var maxHp = (int)BLUtils.GetPercentValue(unit._HPMax, maxHpPer) - unit._HPMax;
        unit._stat.AddStatValue(EnumStatSlot.base_slot, eProperty.MaxHp, maxHp);
        unit.FullHP();
    }

    protected override void SetupJumpInfo(Unit unit)
    {
        unit.SetupJumpInfoHero();
    }

    protected override void SetupSkillLevels(Unit unit, SpawnUnitInfo placer)
    {
        unit.SetSkillLevels(placer._heroDungeonEnemy);
        // A Hero_Maxhp_Per of 120 gives a scale of 1.2.
        unit._HPMaxScale = placer._heroDungeonEnemy.Hero_Maxhp_Per / 100f;
    }

    protected override void SetupUnitValues(Unit unit, SpawnUnitInfo placer)
    {
        var stats = unit.GetTableBaseStatsData();
        var unitStatus = SetupUnitStatus(placer);
        unit.SetValues(stats.UnitType, unitStatus, stats.Role_Idx, stats.Element);
    }

    // UnitFactoryCreator용
    protected override DataTypes.UnitStatus SetupUnitStatus(SpawnUnitInfo unitInfo)
    {
        // Enemies always carry the default weapon skin for their hero index.
        var defaultSkin = GameData.GetTable<Weapon_Skin_Table>().GetDefaultSkinIndex((eUnitName)unitInfo._heroDungeonEnemy.Hero_Idx);
        var stat = new DataTypes.UnitStatus();
        stat._starIndex = unitInfo._heroDungeonEnemy.Hero_Star;
        stat._level = unitInfo._heroDungeonEnemy.Hero_Lv;
        stat._unitName = (eUnitName)unitInfo._heroDungeonEnemy.Hero_Idx;
        stat._promotion = (ePromotion)unitInfo._heroDungeonEnemy.Hero_Grade_Idx;
        stat._weaponSkinIndex = defaultSkin;

        return stat;
    }

    protected override List<int> GetMosterIndexList(int groupIndex)
    {
        var groupList = GameData.GetTable<HeroDungeonEnemy>().GetDatas(groupIndex);

        var indexList = new List<int>();
        groupList.ForEach(obj => indexList.Add(obj.Hero_Idx));
        return indexList;
    }

    protected override Model.Hero_Dungeon_Enemy GetEnemyinfoInHeroDungeon(int groupIndex, int order)
    {
        var groupList = GameData.GetTable<HeroDungeonEnemy>().GetDatas(groupIndex);
        // Order indexes the group's rows directly, so it must be less than the group's row count.
        return groupList[order];
    }

    protected override void SetupMonster(WaveTriggerControl waveTriggerControl)
    {
        if (waveTriggerControl == null)
            return;

        var waveList = waveTriggerControl.GetWaves();

        for (int index = 0; index < waveList.Count; ++index)
        {
            // Waves whose group is not listed for this stage are skipped entirely.
            if (IsStageGroup(waveList[index]._monsterGroup) == false)
                continue;

            var placers = waveList[index].GetMobPlacers();
            // Walls are queued before monsters, so they come first in _objectPlacer.
            CreatePlacerWall(placers);
            CreatePlacerUnit(placers, waveList[index]._monsterGroup);
        }

        CreateMonsters();
    }

    private void CreatePlacerUnit(BLMobPlacer[] placers, int monsterGroup)
    {
        var group = GameData.GetTable<DataTable.StageMonsterGroup>().GetData(monsterGroup);
        var monsterPlacer = GetOnlyMonsterPlacer(placers, monsterGroup);
        for (int index = 0; index < monsterPlacer.Count; ++index)
        {
            // With 3 monster entries in the group and 5 non-wall placers, only the first 3 placers
            // are queued.
            if (index >= group.MonsterInfoList.Count)
                break;

            _objectPlacer.Add(monsterPlacer[index]);
        }
    }

    private List<BLMobPlacer> GetOnlyMonsterPlacer(BLMobPlacer[] placers, int monsterGroup)
    {
        var monsterPlacer = new List<BLMobPlacer>();

        for (int index = 0; index < placers.Length; ++index)
        {
            if (placers[index]._name != eUnitName.wall)
            {
                monsterPlacer.Add(placers[index]);
            }
        }

        return monsterPlacer;
    }


    private void CreatePlacerWall(BLMobPlacer[] placers)
    {
        for (int index = 0; index < placers.Length; ++index)
        {
            if (placers[index]._name == eUnitName.wall)
            {
                _objectPlacer.Add(placers[index]);
            }
        }
    }

    private bool IsStageGroup(int group)
    {
        // A group belongs to the stage when any entry in the stage enemy row has that group index.
        var groupList = _stageEnemy.MosterGroupIdxList.Find(obj => obj.Monster_Group_Idx == group);
        return groupList != null;
    }

    /// <summary>
    /// Empty override, so walls get no extra setup in this mode.
    /// </summary>
    public override void SetupWall(BlockControl blockControl, ref int wallCount, BLMobPlacer placer)
    {
    }
}
