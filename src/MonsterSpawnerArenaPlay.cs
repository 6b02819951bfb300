/*
 * Spawns arena opponents from stored best-PvP data. Create instantiates the spawner prefab under a
 * parent. SetupUnitStatus builds each unit's status from the enemy hero whose index matches the
 * spawn entry.
 */
using System.Collections.Generic;
using DataTypes;
using PacketModel;
using QueryForm;
using UnityEngine;

public class MonsterSpawnerArenaPlay : HeroMonsterSpawnerBase
{
	public static MonsterSpawnerArenaPlay Create(Transform parent)
	{
		GameObject gameObject = ResourceManager.CreateGameObject("MonsterSpawner_ArenaPlay");
		gameObject.transform.parent = parent;
		return gameObject.GetComponent<MonsterSpawnerArenaPlay>();
	}

	protected override UnitStatus SetupUnitStatus(SpawnUnitInfo unitInfo)
	{
		HeroInfoData heroInfoData = null;
		eUnitName enemyName = eUnitName.player_min;
		List<AsyncBestPvpPlayerInfo> enemyHeroes = QueryData._BestHeroInfo.GetEnemyHeroes();
		// If no enemy hero matches, heroInfoData stays null and UnitStatus is built with
		// player_min as the name.
		AsyncBestPvpPlayerInfo asyncBestPvpPlayerInfo = enemyHeroes.Find((AsyncBestPvpPlayerInfo enemyData) => enemyData.hero_idx == unitInfo._heroDungeonEnemy.Hero_Idx);
		if (asyncBestPvpPlayerInfo != null)
		{
			enemyName = (eUnitName)asyncBestPvpPlayerInfo.hero_idx;
			heroInfoData = new HeroInfoData();
			heroInfoData.CreateEventChar(enemyName, (ePromotion)asyncBestPvpPlayerInfo.hero_grade, asyncBestPvpPlayerInfo.hero_star, asyncBestPvpPlayerInfo.level);
			// hero_no is copied from the local hero entry whose sequence equals the enemy hero
			// index, or set to 0 when there is no such entry.
			HeroInfoData heroInfoData2 = QueryData._HeroInfo._HeroInfoDataList.Find((HeroInfoData obj) => obj._heroInfo.hero_seq == (int)enemyName);
			heroInfoData._heroInfo.hero_no = ((heroInfoData2 != null) ? heroInfoData2._heroInfo.hero_no : 0);
			heroInfoData._Team = unitInfo._teamColor;
		}
		return new UnitStatus(heroInfoData, enemyName);
	}
}
