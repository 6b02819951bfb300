using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Figures from a finished battle passed to the result screen; the daily-destroyer gold fields make
/// up the gold breakdown for that mode.
/// </summary>
public class UIBattleResultData
{
    public eBattleResult _battleResult;
    public List<eClearType> _clearTypeList;
    public int _clearStar;

    /// <summary>
    /// 클리어 타임
    /// </summary>
    public System.TimeSpan _cleatTime;
    /// <summary>
    /// 전투에서 쓰러트린 몬스터의 수
    /// </summary>
    public int _monsterKillCount;
    /// <summary>
    /// 치명타 횟수
    /// </summary>
    public int _criticalCount;
    /// <summary>
    /// 총 데미지
    /// </summary>
    public int _totalDameage;
    /// <summary>
    /// 데일리 디스트로이어 기본 골드
    /// </summary>
    public int _dailyDestroyerDefaultGold;
    /// <summary>
    /// 크리티컬 골드
    /// </summary>
    public int _dailyDestroyerCriticalGold;
    /// <summary>
    /// 막타 골드
    /// </summary>
    public int _dailyDestroyerLastDameageGold;
}
