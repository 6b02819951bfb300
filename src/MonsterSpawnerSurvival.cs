/*
 * Spawns survival enemies, taking each one's unit status from the current survival info by hero
 * index.
 */
using DataForm;

public class MonsterSpawnerSurvival : HeroMonsterSpawnerBase
{
    public static MonsterSpawnerSurvival Create(UnityEngine.Transform parent)
    {
        var inst = ResourceManager.CreateGameObject("MonsterSpawner_Survival");
        inst.transform.parent = parent;
        return inst.GetComponent<MonsterSpawnerSurvival>();
    }

    protected override DataTypes.UnitStatus SetupUnitStatus(SpawnUnitInfo unitInfo)
    {
        return QueryData._SurvivalInfo.GetEnemyStatus((eUnitName)unitInfo._heroDungeonEnemy.Hero_Idx);
    }
}
