/*
 * Runs the daily death-room dungeon, where extra waves are placed as the kill count grows. Each
 * monster death bumps the count. While live monsters stay under a balance-table maximum, a normal
 * wave is triggered at every multiple of one balance value, and wave 4 at every multiple of
 * another. SetupResult reports named and normal kills from the death-room spawner and returns the
 * daily dungeon result scene.
 */
using System;
using DataTable;
using UnityEngine;
using Network;

/// <summary>
/// eStage_Type Mode Object
/// </summary>
public class DailyDeathRoomMode : PVEMode
{
    int _killCount;
	int _normalMultiple; //몇마리 학살당했을때 몬스터 소환할지에 대한 배율
	int _namedMultiple; //몇마리 학살당했을때 보스 소환할지에 대한 배율
	int _maxMobCount; //최대 몬스터 소환 수


	public DailyDeathRoomMode(eStage_Type type) : base(type) { }


	public override eBLSceneName SetupResult(eBattleResult result)
	{
		var resultSceneName = eBLSceneName.DailyDungeonResult;
		
		GameData._battleResultData._monsterKillCount = _killCount;
		GameData._battleResultData._clearStar = _UIInfo.GetStageStarRate ();

		// The cast matches because CreateMonsterSpawner assigns a MonsterSpawnerDeathRoom.
		MonsterSpawnerDeathRoom deathMonster = _MonsterSpawner as MonsterSpawnerDeathRoom;
		
		int namedCount = deathMonster._killNamedMonsterCount;
		int normalCount = deathMonster._killNormalMonsterCount;

		if (result == eBattleResult.Win)
		{
			Model.Daily_Base dailyBase = GameData.GetTable<Daily_Base>().FindToDailyIdx(QueryData._DailyDungeon._resultDailyIdx);
			ServerControl._RealServer.DailyDungeon_DeathroomClear (dailyBase.Daily_Idx, dailyBase.Battle_Mode_Type_Idx, normalCount, namedCount,
				(resultProc)=>{
					QuestProcessMgr.Check_DailyDungeon_Win_Complete(eBattleModeType.Daily_Dungeon_DeathRoom);
				});
		}
		else
		{
			// A loss sends the base fail protocol and runs the quest check right away, not in a
			// callback.
			LoseProtocolSend();
			QuestProcessMgr.Check_DailyDungeon_Lose_Complete(eBattleModeType.Daily_Dungeon_DeathRoom);
		}
		// Android Back Btn BackStack 제외
		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
		return resultSceneName;
	}

	protected override void CreateMonsterSpawner(int stageIndex)
	{
		_MonsterSpawner = MonsterSpawnerDeathRoom.Create(SingletonScene<BattleManager>.Instance.transform);
		// These balance values are read as floats and truncated to int. Both multiples are later
		// divisors, so a zero makes OnMonsterDead throw DivideByZeroException.
		_normalMultiple = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.DeathRoom_NormalMob_Revival_Multiple);
		_namedMultiple = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.DeathRoom_NamedMob_Revival_Multiple);
		_maxMobCount = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.DeathRoom_Max_Monster);
	}

	protected override void DoStartBattle()
	{
		_waveTriggerControl.PoweredStartWave();
	}

	protected override void SetClearStageCallback()
	{
	}

	protected override void OnClearWave()
	{
	}

	public override bool IsLastWave()
	{
		return false;
	}


	protected override eUnitDir GetWaveDir()
	{
		return eUnitDir.none;
	}

	protected override void OnMonsterDead()
	{
		_killCount++;

		_UIInfo.UpdateMonsterKillCount(_killCount);
		int crntMonsterCount = _MonsterSpawner.GetLiveMonsterCountInWave();

		// At or above the maximum, no wave is added at all, even on a multiple.
		if(crntMonsterCount < _maxMobCount)
		{
			// With _normalMultiple 5 and _namedMultiple 20, kill number 20 passes both checks, so
			// a normal wave and wave 4 are placed on the same death.
			if(_killCount > 0 && _killCount % _normalMultiple == 0 )
			{
				int randWave = BLUtils._Random.Next(2, 3);
				this.WaveTrigger(randWave);
			}
			
			if(_killCount > 0 && _killCount % _namedMultiple == 0 )
			{
				this.WaveTrigger(4);
			}
		}
	}

	public override void WaveTrigger(int wave)
	{
		var startWave = wave;

		// Keeps placing consecutive wave groups while the next group's condition is Same, moving
		// on to that group each pass.
		do
		{
			_waveTriggerControl._CurrentWave = startWave;

			var targetPlayer = _UnitManager._ControllablePlayer._Transform;

			_MonsterSpawner.PlaceMonsterWave(startWave, this._blockControl, _waveTriggerControl.GetCurrentWaveGroupData(), targetPlayer);

			var data = _waveTriggerControl.GetNextWaveGroupData();
			if (data._condition == WaveCondition.Same)
			{
				startWave++;
				continue;
			}
			break;

		} while (true);
	}
}
