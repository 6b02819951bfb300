/*
 * Runs the daily destroyer dungeon as a chain of single waves against a time limit. Each monster
 * death gives back up to one wave's worth of time and advances the wave count. Until the
 * balance-table maximum is reached, it also places the next wave, and every third wave becomes a
 * reward wave while reward boxes remain. OnDamage counts critical hits by heroes. SetupResult
 * turns the waves beaten, the last monster's lost HP and the critical count into gold values and
 * reports them.
 */
using System;
using DataTable;
using Network;

/// <summary>
/// eStage_Type Mode Object
/// </summary>
public class DailyDestroyerMode : PVEMode
{
	/// <summary>
	/// Starts at 1, so the first death makes it 2; the kill count shown in the UI is _waveCount -
	/// 1.
	/// </summary>
	private int _waveCount = 1;
	private int criticalCount;
	private int _getRewardBoxCount;//몇번 보상상자를 호출했나?

	float _defaultWaveTime;
	float _maxWaveRecoveryTime;
	float _totalAddTime;
	int _destroyer_Max_Wave;

	public DailyDestroyerMode(eStage_Type type) : base(type) { }


	public override eBLSceneName SetupResult(eBattleResult result)
	{
		var resultSceneName = eBLSceneName.DailyDungeonResult;

		// Capped at _destroyer_Max_Wave: a count of 12 with a maximum of 10 reports 10.
		GameData._battleResultData._monsterKillCount = (_waveCount < _destroyer_Max_Wave ? _waveCount : _destroyer_Max_Wave);
		GameData._battleResultData._criticalCount = criticalCount;
		GameData._battleResultData._clearStar = _UIInfo.GetStageStarRate ();

		var destroyerSpawner = _MonsterSpawner as MonsterSpawnerDestroyer;
		var lastMonster = destroyerSpawner._curDestroyer;

		
		if (result == eBattleResult.Win)
		{
			// A destroyer with HP left counts as unbeaten, so defeated waves are one fewer. Its
			// rate is the share of HP already taken off: 300 of 1000 HP left gives 1 - 0.3 = 0.7,
			// reported as 70.
			var defeatWave = lastMonster._HPCurrent != 0 ? _waveCount -1 : _waveCount;
			var monsterHpRate = lastMonster._HPCurrent != 0 ? 1 - lastMonster._HPCurrent / (float)lastMonster._HPMax : 0;
			int dailyDestroyerLestDameage = (int)(monsterHpRate * 100);
			
			int defaultGoldValue = GameData.GetTable<Daily_Destroyer_GoldReward>().GetDefaultAccumulateRewardGold(_UnitManager._ControllablePlayer._UnitLevel, defeatWave);
			float critialPerValue = GameData.GetTable<Daily_Destroyer_RewardPlus>().GetCritical_Per(this.criticalCount);
			// Critical gold is a percentage of the default gold: 1000 gold at 20 percent gives
			// 200. The last-damage gold is the next wave's reward scaled by the percent from
			// above.
			float criticalValue = critialPerValue != 0 ? defaultGoldValue * (float)(critialPerValue / 100) : 0;
			float lastDamageValue = GameData.GetTable<Daily_Destroyer_GoldReward>().GetDefaultRewardGold(_UnitManager._ControllablePlayer._UnitLevel, defeatWave + 1) * (float)(dailyDestroyerLestDameage / 100f);

			Model.Daily_Base dailyBase = GameData.GetTable<Daily_Base>().FindToDailyIdx(QueryData._DailyDungeon._resultDailyIdx);
			GameData._battleResultData._dailyDestroyerDefaultGold = defaultGoldValue;
			GameData._battleResultData._dailyDestroyerCriticalGold = (int)criticalValue;
			GameData._battleResultData._dailyDestroyerLastDameageGold = (int)lastDamageValue;
			
			ServerControl._RealServer.DailyDungeon_DestroyerClear (dailyBase.Daily_Idx, dailyBase.Battle_Mode_Type_Idx, _UnitManager._ControllablePlayer._UnitLevel, 1, defeatWave, dailyDestroyerLestDameage, criticalCount, (resultProc)=>{
				QuestProcessMgr.Check_DailyDungeon_Win_Complete(eBattleModeType.Daily_Dungeon_Destroyer);
			});			
		}
		else
		{
			// A loss only runs the quest check; no fail protocol is sent.
			QuestProcessMgr.Check_DailyDungeon_Lose_Complete(eBattleModeType.Daily_Dungeon_Destroyer);
		}
		// Android Back Btn BackStack 제외
		SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
		return resultSceneName;
	}

	protected override void CreateMonsterSpawner(int stageIndex)
	{
		_MonsterSpawner = MonsterSpawnerDestroyer.Create(SingletonScene<BattleManager>.Instance.transform);
		_defaultWaveTime = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Destroyer_Wave_Time);
		_maxWaveRecoveryTime = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Destroyer_Max_Time);

		_destroyer_Max_Wave = GameData.GetBalanceTableValueByInt(DataForm.Balance.Destroyer_Max_Wave);
	}

	public override void Enter ()
	{
		base.Enter ();

		// 카운트 아웃 이펙트 로드
		SingletonScene<EffectManager>.Instance.LoadAssetsAll ("ingame_daily_destroyer");
	}

	protected override void SetClearStageCallback()
	{
		if (_MonsterSpawner == null)
			return;

		// The UI's OnDeadDestroyer runs when the spawner reports its last monster dead.
		_MonsterSpawner.SetLastMonsterDeadCallback(_UIInfo.OnDeadDestroyer);
	}

	protected override void DoStartBattle()
	{
		_waveTriggerControl.PoweredStartWave();
	}

	public override bool IsLastWave()
	{
		return _waveCount >= _destroyer_Max_Wave;
	}

	protected override eUnitDir GetWaveDir()
	{
		return eUnitDir.none;
	}

	protected override void OnClearWave()
	{
		this._onStageClear();
	}

	protected override void OnMonsterDead()
	{
		//몬스터가 늘어나면 소환레벨을 증가시킨다.
		int trigger = 0;
		// Time refund example, with a 60 maximum and a 10 default: 55 seconds left gives 5, 40
		// left gives min(20, 10) = 10, and 60 or more left gives 0.
		float currentWaveTime = _maxWaveRecoveryTime - _UIInfo.GetRemainTime();

		//갱신할 시간이 남아있는가?
		float defaultAddTime = _UIInfo.GetRemainTime() < _maxWaveRecoveryTime ? (currentWaveTime >= _defaultWaveTime ? _defaultWaveTime : currentWaveTime) : 0;

		_totalAddTime += defaultAddTime;
		_UIInfo.AddPlayTime(defaultAddTime);

		_waveCount++;

		// A count of 3, 6, 9 and so on gives a reward wave until the balance cap on reward boxes
		// is reached; otherwise a normal wave is picked.
		if(_waveCount > 0 && _waveCount % 3 == 0 && _getRewardBoxCount < GameData.GetBalanceTableValueByFloat(DataForm.Balance.Destroyer_Max_WaveReward))
		{
			this._getRewardBoxCount++;
			trigger = BLUtils._Random.Next(3, 4);
		}
		else
		{
			trigger = BLUtils._Random.Next(1, 2);
		}

		// Past the maximum wave no new wave is placed, but the time refund and the count increase
		// above still happen.
		if(_destroyer_Max_Wave >= _waveCount)
		{
			this.WaveTrigger(trigger);
			_UIInfo.UpdateMonsterKillCount (_waveCount - 1);
		}
	}

	public override void WaveTrigger(int wave)
	{
		var startWave = wave;

		do
		{
			_waveTriggerControl._CurrentWave = startWave;

			var targetPlayer = _UnitManager._ControllablePlayer._Transform;

			_MonsterSpawner.PlaceMonsterWave(startWave, this._blockControl, _waveTriggerControl.GetCurrentWaveGroupData(), targetPlayer);
			//WAVE이 바뀌면 BattleCamera도 필요에 맞게 F/O등을 처리해야겠다.
			AdjustCameraMinMax(_blockControl.GetBlocks(), _CameraDirecter);

			var data = _waveTriggerControl.GetNextWaveGroupData();
			if (data._condition == WaveCondition.Same)
			{
				startWave++;
				continue;
			}
			break;

		} while (true);
	}

	public override void OnDamage(eDamageType damageType, int totalDamage, Unit defender, Unit attacker)
	{
		// Only critical hits whose attacker is a hero unit are counted.
		if(damageType == eDamageType.critical && attacker._UnitType == eUnitType.hero)
			this.criticalCount++;
	}
}
