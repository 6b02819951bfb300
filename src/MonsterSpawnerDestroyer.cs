/*
 * Spawns Destroyer monsters one after another and scales each one by the kill count. Kills, not
 * the live count, decide when the wave ends. Every third kill grants a reward through the PvE
 * battle UI until a balance cap is reached. Each new unit is levelled to 1 plus the kills so far,
 * given extra max HP from a table, healed to full, turned according to the wave number and
 * registered for its health bar.
 */
using System.Collections.Generic;
using UnityEngine;
using BalanceEnum = DataForm.Balance;

public class MonsterSpawnerDestroyer : MonsterSpawnerBase
{
  public Unit _curDestroyer;

  private int _killCount = 0;
  private int _dropItemCount = 0;
  private int _maxWave = 0;
  private int _unitLevel = 1;

  public static MonsterSpawnerDestroyer Create(Transform parent)
  {
    GameObject spawnerDestroyer = ResourceManager.CreateGameObject("MonsterSpawner_Destroyer");
    spawnerDestroyer.transform.parent = parent;
    return spawnerDestroyer.GetComponent<MonsterSpawnerDestroyer>();
  }

  protected override void DeadCallback(Unit unit)
  {
    // Raised before the base call because the base checks IsAllMonsterDeadInWave, which in this
    // class reads _killCount.
    _killCount++;
    base.DeadCallback(unit);
    UIBattleInfoPve uiBattleInfo = BattleManager.GetUIBattleInfo_Pve();
    if(null != uiBattleInfo)
    {
      uiBattleInfo.ClearBossHpBar(unit);
    }
    // With a cap of 2, kills 3 and 6 give rewards and kill 9 does not.
    if (_killCount > 0 && _killCount % 3 == 0 &&
       _dropItemCount < GameData.GetBalanceTableValueByFloat(BalanceEnum.Destroyer_Max_WaveReward))
    {
      if(null != uiBattleInfo)
      {
        uiBattleInfo.OnDeadDestroyer(unit);
      }

      _dropItemCount++;
    }
  }

  public override bool IsAllMonsterDeadInWave()
  {
    _maxWave = GameData.GetBalanceTableValueByInt(BalanceEnum.Destroyer_Max_Wave);
    // Ignores _waveMonsterCount; the wave is over once the kill count reaches Destroyer_Max_Wave.
    return _maxWave <= _killCount;
  }

  protected override float GetDelayMonsterProduce()
  {
    return GameData.GetBalanceTableValueByFloat(BalanceEnum.DestroyMon_Delay);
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

  protected override int GetMonsterLevel(int groupIndex, int order)
  {
    return _unitLevel;
  }

  protected override void SetUnitBase(Unit unit, SpawnUnitInfo placer, Vector3 pos, int wave,
    eAINonBattle aiStartMode, eTeamType teamType)
  {
    base.SetUnitBase(unit, placer, pos, wave, aiStartMode, teamType);
    // 레벨적용.
    int monsterLeveL = _unitLevel + _killCount;
    int monsterHpInc = GameData.GetTable<DataTable.Daily_Destroyer_HP_Inc>().GetAddHp(monsterLeveL);

    unit.OnLevelUp(monsterLeveL, 0, 0, true);
    unit._stat.AddStatValue(EnumStatSlot.base_slot, eProperty.MaxHp, monsterHpInc);
    unit.FullHP();

    unit.LookAt(GetDir(wave));

    _curDestroyer = unit;

    //체력바 등록
    UIBattleInfo uiBattleInfo = BattleManager.GetUIBattleInfo();
    if(null != uiBattleInfo)
    {
      uiBattleInfo.SetupMonsterUI(unit);
    }
  }

  protected override void SetupAddMaxHp(Unit unit)
  {
    base.SetupAddMaxHp(unit);
  }

  //몬스터 등장위치
  private eUnitDir GetDir(int waveNumber) //기본이 왼쪽
  {
    // Waves 1 and 3 face right; every other wave faces left.
    bool playerLeft = waveNumber == 1 || waveNumber == 3;

    return playerLeft ? eUnitDir.right : eUnitDir.left;
  }
}
