/*
 * Tracks the mob wave triggers placed in the scene and steps through them by wave number.
 * CreateWaveTrigger matches scene triggers to the stage's monster group list, initialises them and
 * stores them. Wave numbers are the list position plus one, so waves start at 1 while _CurrentWave
 * starts at 0. The next wave is always looked up as _CurrentWave + 1.
 */
using System;
using System.Collections.Generic;
using DataForm;
using UnityEngine;

public class WaveTriggerControl
{
	private int _currentWave;

	private List<BLMobWaveTrigger> _waves = new List<BLMobWaveTrigger>();

	public int _CurrentWave
	{
		get
		{
			return _currentWave;
		}
		set
		{
			_currentWave = value;
		}
	}

	/// <summary>
	/// Equals the count of stored triggers, so IsLastWave is true once the current wave reaches it.
	/// With waves 1 to 3 stored, wave 3 is the last.
	/// </summary>
	public int _LastWave
	{
		get
		{
			return _waves.Count;
		}
	}

	public int _Count
	{
		get
		{
			return _waves.Count;
		}
	}

	public void Init()
	{
		Clear();
		_CurrentWave = 0;
	}

	/*
     * Wave 트리거 리스트를 리턴해준다.
     */
	public List<BLMobWaveTrigger> GetWaves()
	{
		return _waves;
	}
	/*
     * Wave Index로 Wave 트리거를 반환해준다.
     */
	public BLMobWaveTrigger Find(int index)
	{
		return _waves.Find((BLMobWaveTrigger wave) => wave._waveNumber == index);
	}
	/*
     * Wave Index로 Wave 트리거 정보를 반환해준다.
     */
	public WaveData GetWaveData(int waveIndex)
	{
		BLMobWaveTrigger waveTrigger = Find(waveIndex);
		if (null != waveTrigger)
		{
			return waveTrigger.GetWaveData();
		}
		// A wave number with no trigger gives the default WaveData.
		return default(WaveData);
	}
	/*
     * 최종 WaveGroup인지 확인한다.
     */
	public bool IsLastWave()
	{
		return _CurrentWave == _LastWave;
	}

	public WaveData GetNextWaveGroupData()
	{
		return GetWaveData(_CurrentWave + 1);
	}

	public WaveData GetCurrentWaveGroupData()
	{
		return GetWaveData(_CurrentWave);
	}
	/*
     * 다음 WaveGroup 트리거 정보를 가져온다.
     */
	public BLMobWaveTrigger GetNextWaveTrigger()
	{
		int waveIndex = _CurrentWave + 1;
		return Find(waveIndex);
	}

	private void Add(BLMobWaveTrigger trigger)
	{
		_waves.Add(trigger);
	}

	public void Clear()
	{
		_waves.Clear();
	}
	/*
     * 다음 WaveGroup를 발동시킨다.
     */
	public void PoweredStartWave()
	{
		BLMobWaveTrigger nextWaveTrigger = GetNextWaveTrigger();
		if (nextWaveTrigger != null)
		{
			nextWaveTrigger.PoweredRunWave();
		}
	}
	/*
     * 남은 WaveGroup를 모두 발동시킨다.
     */
	public void PoweredStartAllWave()
	{
		// Each pass looks up _CurrentWave + 1 again, so the loop moves on only when running a wave
		// advances _CurrentWave. It stops once no trigger has that number.
		BLMobWaveTrigger waveTrigger = null;
		do
		{
			waveTrigger = GetNextWaveTrigger();
			if (waveTrigger != null)
			{
				waveTrigger.PoweredRunWave();
			}
		}
		while (waveTrigger != null);
	}

	private BLMobWaveTrigger FindTrigger(int wavNum)
	{
		BLMobWaveTrigger[] array = UnityEngine.Object.FindObjectsOfType<BLMobWaveTrigger>();
		for (int i = 0; i < array.Length; i++)
		{
			if (wavNum == array[i]._waveNumber)
			{
				return array[i];
			}
		}
		return null;
	}
	/*
     * NGUI 툴에서 만들면 id 수정이 안되어서 Data에 입력된 값으로 GUID맞춰주는 예외 처리를 한다.
     */
	private void SetIgnorePrefabGroupIdx(StageEnemy stageEnemy, eStage_Type stageType)
	{
		// Only daily DeathRoom and Destroyer stages are handled. For them, the scene trigger with
		// wave number i + 1 takes the group index at list position i, so the later match in
		// CreateWaveTrigger finds it.
		bool isDailyStage = stageType == eStage_Type.Daily_DeathRoom || stageType == eStage_Type.Daily_Destroyer;
		if (!isDailyStage)
		{
			return;
		}
		for (int i = 0; i < stageEnemy.MosterGroupIdxList.Count; i++)
		{
			BLMobWaveTrigger waveTrigger = FindTrigger(i + 1);
			waveTrigger._monsterGroup = stageEnemy.MosterGroupIdxList[i].Monster_Group_Idx;
		}
	}

	public void CreateWaveTrigger(StageEnemy stageEnemy, eStage_Type stageType, Action<int> waveTriggerCallback)
	{
		BLMobWaveTrigger[] array = UnityEngine.Object.FindObjectsOfType<BLMobWaveTrigger>();
		SetIgnorePrefabGroupIdx(stageEnemy, stageType);
		for (int i = 0; i < stageEnemy.MosterGroupIdxList.Count; i++)
		{
			MosterGroupIdx mosterGroupIdx = stageEnemy.MosterGroupIdxList[i];
			int monster_Group_Idx = mosterGroupIdx.Monster_Group_Idx;
			// A group index of 0 ends the list, and later entries are ignored.
			if (monster_Group_Idx == 0)
			{
				break;
			}
			int wave = i + 1;
			// A trigger is used only when both its wave number and its group index match. Without
			// a match, that wave is not added.
			BLMobWaveTrigger waveTrigger = FindWaveTrigger(array, wave, monster_Group_Idx);
			if (!(null == waveTrigger))
			{
				waveTrigger.Init(wave, monster_Group_Idx, mosterGroupIdx._data);
				waveTrigger._onWaveTrigger = waveTriggerCallback;
				Add(waveTrigger);
			}
		}
	}

	private BLMobWaveTrigger FindWaveTrigger(BLMobWaveTrigger[] source, int wave, int groupIdx)
	{
		for (int i = 0; i < source.Length; i++)
		{
			if (source[i]._waveNumber == wave && source[i]._monsterGroup == groupIdx)
			{
				return source[i];
			}
		}
		return null;
	}
}
