/*
 * Runs a survival stage that carries HP and MP from one battle to the next. DoStartBattle spawns
 * the saved enemy heroes, keeps lists of monsters and players, and applies their stored HP and MP.
 * OnDamage sums the damage dealt by the home team. SetupResult then settles the total damage,
 * zeroes HP and MP according to the outcome, reports three enemies and three players to the
 * server, and returns the survival result scene.
 */
using DataTable;
using DataForm;
using System.Collections.Generic;
using UnityEngine;
using Network;
using StaticFunction;
using System;
using PacketModel;
using QueryForm;

public class SurvivalMode : PVEMode
{
    /// <summary>
    /// Running sum of damage dealt by home team attackers; the result sets it to 0 on a loss.
    /// </summary>
    private int _totalDameage = 0;
    public SurvivalMode(eStage_Type type) : base(type){}

    protected List<Unit> _player = new List<Unit>();
    protected List<Unit> _monster = new List<Unit>();
    
    protected override void SetClearStageCallback()
    {
    }

    public override eBLSceneName SetupResult(eBattleResult result)
    {
        ResultTotalDamage(result);
        ResultHpMp(result);
        ResultSendPost(result, GetClearStarCount(result));
        return GetMoveSceneName();
    }

    private int GetClearStarCount(eBattleResult result)
    {
        // Stars count only on victory; any other result reports 0.
        return (result != eBattleResult.victory) ? 0 : GameData._battleResultData._clearStar;
    }

    protected virtual void ResultTotalDamage(eBattleResult result)
    {
        _totalDameage = (result != eBattleResult.victory) ? 0 : _totalDameage;
        GameData._battleResultData._totalDameage = _totalDameage;
    }

    protected virtual void ResultHpMp(eBattleResult result)
    {
        if (result == eBattleResult.victory)
        {
            SetHpMpZero(_monster);
            // On victory every monster is zeroed but only dead players are; on any other result
            // every player is zeroed and the monsters keep their values.
            SetHpMpZero(_player, true);
        }
        else
        {
            SetHpMpZero(_player);
        }
    }

    protected virtual void ResultSendPost(eBattleResult result, int clearStar)
    {
        // Indexes 0 to 2 are read from both the enemy info list and _player, so each needs at
        // least three entries.
        List<SurvivalHeroInfo> heroInfos = GetEmemyInfos();

        ServerControl._RealServer.SurvivalClear(clearStar, _totalDameage,
                                                QueryData._SurvivalInfo.Get_CurrentStageStep(),
                                                GetSurvivalUnit((eUnitName)heroInfos[0]._index),
                                                GetSurvivalUnit((eUnitName)heroInfos[1]._index),
                                                GetSurvivalUnit((eUnitName)heroInfos[2]._index),
                                                _player[0],
                                                _player[1],
                                                _player[2],
                                                (string resultProc) => { });
    }

    private SurvivalUnit GetSurvivalUnit(eUnitName unitName)
    {
        SurvivalUnit surivalUnit = new SurvivalUnit();
        surivalUnit._UnitName = (int)(unitName);
        // Takes the first monster with that name; when none is found, the unit is reported with HP
        // and MP of 0.
        Unit enemy = _UnitManager._Monsters.Find(obj => obj._UnitName == unitName);
        if (enemy)
        {
            
            surivalUnit._HPCurrent = enemy._HPCurrent;
            surivalUnit._MPCurrent = enemy._MPCurrent;
        }

        return surivalUnit;
    }

    protected virtual eBLSceneName GetMoveSceneName()
    {
        return eBLSceneName.SurvivalResult;
    }

    protected void SetHpMpZero(List<Unit> units, bool checkDead = false)
    {
        foreach (Unit unit in units)
        {
            // Without checkDead every unit is zeroed; with it, only units for which IsDead is
            // true.
            if(!checkDead || (checkDead && unit.IsDead()))
            {
                SetHpMp(unit, 0, 0);
            }
        }
    }
    protected void SetHpMp(Unit unit, int hp, int mp)
    {
        unit._HPCurrent = hp;
        unit._MPCurrent = mp;
    }

    protected override void DoCreateWaveTriggerAndBlocks(int stageIndex)
    {
        CreateBlocks();
    }

    protected override void CreateMonsterSpawner(int stageIndex)
    {
        _MonsterSpawner = MonsterSpawnerSurvival.Create(SingletonScene<BattleManager>.Instance.transform);
    }

    protected override void SetupMonsterSpawner(int stageIndex)
    {
        base.SetupMonsterSpawner(stageIndex);

        List<HeroInfoData> enemies = new List<HeroInfoData>();
        List<SurvivalHeroInfo> enemyInfs = GetEmemyInfos();

        foreach (SurvivalHeroInfo enemyInfo in enemyInfs)
        {
            HeroInfoData info = QueryData._SurvivalInfo.GetEnemyHeroInfoData((eUnitName)enemyInfo._index);
            // Enemies saved with 0 HP are not spawned again.
            if (enemyInfo._hp != 0)
            {
                enemies.Add(info);
            }
        }

        _MonsterSpawner.CreateHeroMobs(enemies);
    }

    protected virtual List<SurvivalHeroInfo> GetEmemyInfos()
    {
        return QueryData._SurvivalInfo.GetEnemyHeroInfos();
    }

    protected override void OnClearWave()
    {
        BattleModeEvent(eBattleEvent.stage_clear);
        _onStageClear.Invoke();
    }

    /// <summary>
    /// The stage never ends on a last wave; a cleared wave ends the stage through OnClearWave
    /// instead.
    /// </summary>
    public override bool IsLastWave()
    {
        return false;
    }

    public override void SetupUI(int stageIndex, Unit player, List<Unit> aiPlayers, Action onTimeOver = null)
    {
        base.SetupUI(stageIndex, player, aiPlayers, onTimeOver);

        _UIInfo.HideDropBox();
    }

    protected override void DoStartBattle()
    {
       _MonsterSpawner.CreateMonsterUseInfo();

        // Monsters must exist before the lists are filled and HP is applied, so
        // CreateMonsterUseInfo comes first.
        _UnitManager._Monsters.ForEach(obj => _monster.Add(obj));
        ApplyEnemyHpInfo();
        _UnitManager._Players.ForEach(obj => _player.Add(obj));
        ApplyPlayerHpInfo();

        _UIInfo.UpdateMpHp();
    }
    protected virtual void ApplyPlayerHpInfo()
    {
        foreach (Unit Player in _UnitManager._Players)
        {
            SurvivalHero hero = QueryData._SurvivalInfo.Get_UnitHpInfo((int)Player._UnitName);

            // With no saved record, or a saved HP of 0, the player keeps its spawned values.
            if (null != hero && 0 != hero.hp)
            {
                SetHpMp(Player, hero.hp, hero.mp);
            }
        }
    }
    protected virtual void ApplyEnemyHpInfo()
    {
        foreach (Unit monster in _UnitManager._Monsters)
        {
            int hp = (int)QueryData._SurvivalInfo.FindEnemyHpInfo((int)monster._UnitName);
            int mp = (int)QueryData._SurvivalInfo.FindEnemyMpInfo((int)monster._UnitName);

            // Every monster is overwritten with its saved values, with no zero check.
            SetHpMp(monster, hp, mp);
        }
    }

    public override void OnDamage(eDamageType damageType, int totalDamage, Unit defender, Unit attacker)
    {
        // Only damage from home team attackers is counted, whatever the damage type.
        if (attacker.IsHomeTeam())
        {
            _totalDameage += totalDamage;
        }
    }
    /// <summary>
    /// Payload for one unit sent to the server: the unit name as an int plus current HP and MP, all
    /// 0 by default.
    /// </summary>
    public class SurvivalUnit
    {
        public int _UnitName;
        public int _HPCurrent;
        public int _MPCurrent;
        public SurvivalUnit()
        {
            _UnitName = 0;
            _HPCurrent = 0;
            _MPCurrent = 0;
        }
    }
}
