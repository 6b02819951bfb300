/*
 * Spawns normal dungeon monsters from StageMonsterGroup rows and registers each spawned unit with
 * the battle UI when it exists. For the four single-player stage types, it scales monster max HP
 * by the party's combat power relative to the stage's recommended value.
 */
using System.Collections.Generic;
using DataForm;
using DataTable;
using UnityEngine;

public class MonsterSpawnerNoramlDungeon : MonsterSpawnerBase
{
    public static MonsterSpawnerNoramlDungeon Create(Transform parent)
    {
        var inst = ResourceManager.CreateGameObject("MonsterSpawner_NoramlDungeon");
        inst.transform.parent = parent;
        return inst.GetComponent<MonsterSpawnerNoramlDungeon>();
    }

    protected override List<int> GetMosterIndexList(int groupIndex)
    {
        var stageMonsterGroup = GameData.GetTable<DataTable.StageMonsterGroup>().GetData(groupIndex);

        var indexList = new List<int>();
        stageMonsterGroup.MonsterInfoList.ForEach(obj => indexList.Add(obj.Monster_Idx));
        return indexList;
    }

    protected override void SetUnitBase(Unit unit, SpawnUnitInfo placer, Vector3 pos, int wave,
        eAINonBattle aiStartMode, eTeamType teamType)
    {
        base.SetUnitBase(unit, placer, pos, wave, aiStartMode, teamType);
        var uiBattleInfo = BattleManager.GetUIBattleInfo();
        if (null != uiBattleInfo)
            uiBattleInfo.SetupMonsterUI(unit);
    }

    /// <summary>
    /// Skill levels are applied only when the placer's index matches the unit's name.
    /// </summary>
    protected override void SetupSkillLevels(Unit unit, SpawnUnitInfo info)
    {
        if (info._mobIndex != unit._UnitName)
            return;

        unit._SkillManager.SetSkillLevelALL(info._mobSkillLevel);
    }

    protected override void SetupAddMaxHp(Unit unit)
    {
        if (isNormalDungeon())
        {
            float totalWarPoint = 0;
            _UnitManager._Players.ForEach(obj => totalWarPoint += obj._stat.CalcWarPoint());
            // A party total of 12000 against a recommendation of 10000 gives 1.2, which is passed
            // on as 120.
            var warPointPercent = totalWarPoint / _stageInfo.Recommend_Combatpw;
            var monsterHpPer = GameData.GetTable<Combatpw_Compare_Table>().GetMonsterHp_Per(warPointPercent*100);

            // Scale is set before FullHP, so the unit starts at the scaled maximum.
            unit._HpMaxWarPointScale = monsterHpPer;
            unit.FullHP();
        }
    }

    private bool isNormalDungeon()
    {
        // True for the destruction, escort, boss room and survive single-player stages.
        if (_stageInfo.Stage_Type_Idx == eStage_Type.Single_Destruction ||
                    _stageInfo.Stage_Type_Idx == eStage_Type.Single_Escort ||
                    _stageInfo.Stage_Type_Idx == eStage_Type.Single_BossRoom ||
                    _stageInfo.Stage_Type_Idx == eStage_Type.Single_Survive )
            return true;

        return false;
    }
}
