/*
 * Spawns, drives and removes the units shown in scenario scenes. CreateUnit sends player
 * characters through CreatePlayerUnit and monsters through CreateEnemyUnit. Both add the unit to
 * _listPlayers, which GetUnit, PlayAction, PlayMove and RemoveUnitAndResource search. Resource
 * loads are run one at a time by the EventLoading flag, which each loader coroutine waits on,
 * sets, and clears in the load-queue callback.
 */
using DataForm;
using DataTypes;
using StaticFunction;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

public class UIUnitCreator_Scenario : UIUnitCreator
{
    public GameObject _targetPos;
    /// <summary>
    /// Shared by every instance.
    /// </summary>
    public static List<QueryForm.HeroInfoData> _heroInfoList = new List<QueryForm.HeroInfoData>();

    /// <summary>
    /// True while a resource load queued by this creator is running; loader coroutines wait until
    /// it is false.
    /// </summary>
    private bool _eventLoading;
    public bool EventLoading { get => _eventLoading; set => _eventLoading = value; }

    public void Move()
    {
        ApprochToTarget(_targetPos.transform);
    }

    /// <summary>
    /// Value_2 is passed on as CreatePlayerUnit's starIdx. Resources are loaded only when
    /// InGameUseUnit is false, and SetupScenario runs only for the first unit.
    /// </summary>
    public void CreateUnit(Scenario_Event_Main data, bool InGameUseUnit, bool firstUnit)
    {
        Unit unit = null;

        var unitName = (eUnitName)data.Hero_Idx;
        var level = (int)data.Value_2;
        var spawnIndex = data._SpawnIndex;

        if (Unit.AmIPlayer((eUnitName)data.Hero_Idx))// 캐릭터
        {
            unit = CreatePlayerUnit(unitName, level, spawnIndex, InGameUseUnit);
        }
        else // 몬스터
        {
            unit = CreateEnemyUnit(unitName, spawnIndex, InGameUseUnit);
        }

        if (firstUnit)
        {
            SetupScenario(unit);
        }
    }

    /// <summary>
    /// In camera-making mode, the battle manager is initialised with the test stage only if it has
    /// no battle mode yet, and the unit's HP/MP bar is hidden. Otherwise the camera direction is
    /// reset to 0.
    /// </summary>
    private void SetupScenario(Unit unit)
    {
        if (ScenarioScene._MakeCameraMode)
        {
            if (SingletonScene<BattleManager>.Instance._BattleMode == null)
            {
                SingletonScene<BattleManager>.Instance.Init_Scenario(ConstValues.Normal._testStageIndex, eStage_Type.Single_Destruction, unit);
                SingletonScene<BuffIconRes>.Instance.CreatePool();
            }

            UIBattleInfoPve battleInfo = BattleManager.GetUIBattleInfo_Pve();
            if (battleInfo != null)
                battleInfo._hud.HideHpMpBar(unit);
        }
        else
        {
            SingletonScene<CameraDirecter>.Instance._Direction = 0f;
        }
    }

    /// <summary>
    /// Builds event hero data for unitName, spawns it at the spawn point for spawnIndex, and
    /// registers it in _listPlayers before sorting its render order.
    /// </summary>
    public Unit CreatePlayerUnit(eUnitName unitName, int starIdx, int spawnIndex, bool InGameUseUnit)
    {
        var heroInfo = new QueryForm.HeroInfoData();
        heroInfo.CreateEventChar(unitName, 200, ePromotion.Lower, starIdx);

        Vector3 pos = SpawnPointControl.GetSpawnPoint(spawnIndex);

        Unit unit = SingletonScene<BattleManager>.Instance.CreatePlayer(heroInfo, pos, false);

        unit.PlaySpawnEffect();

        if (ScenarioScene._MakeCameraMode)
        {
            GameObject target = SingletonScene<CameraDirecter>.Instance.GetCameraTarget();
            if (target)
                SingletonScene<CameraDirecter>.Instance.SetCameraTarget(target);
        }

        _listPlayers.Add(unit);

        if (InGameUseUnit == false)
        {
            StartCoroutine(LoadResource(unitName));
        }
        SingletonScene<BattleManager>.Instance.SetPlayersOrderLayer(unit);

        return unit;
    }

    /// <summary>
    /// Returns null when unit is none. Otherwise it builds a default-stat monster, gives its base
    /// MaxHp 999999 more, makes it face left on the away team, and registers it with UnitManager
    /// and _listPlayers.
    /// </summary>
    public Unit CreateEnemyUnit(eUnitName unit, int nIdx, bool isExsitUnit)
    {
        Vector3 spawnPos = SpawnPointControl.GetSpawnPoint(nIdx);
        UnitStatus statusInfo = GameUtils.GetDefaultStat();
        statusInfo._unitName = unit;

        if (statusInfo._unitName == eUnitName.none)
            return null;

        Unit mob = EntityFactory.CreateUnitMonster(statusInfo);
        mob._stat.AddStatValue(EnumStatSlot.base_slot, eProperty.MaxHp, 999999);

        Spawner.SetupBossMonster(mob);

        mob.Setup();
        mob.SetupJumpInfoMob();

        //그 외 세팅
        mob._Position = spawnPos;
        mob.LookAt(eUnitDir.left);
        mob.tag = "enemy";
        mob.ChangeTeam(eTeamType.away);

        mob.PlaySpawnEffect();

        if (mob is BossKnight)
        {
            BossKnight boss = mob as BossKnight;
            boss._GroupLife.Clear();
        }

        if (isExsitUnit == false)
        {
            StartCoroutine(LoadResource(statusInfo._unitName));
        }

        SingletonScene<UnitManager>.Instance.AddUnit(mob);
        mob.PlaySpawnEffect();

        _listPlayers.Add(mob);

        return mob;
    }

    IEnumerator LoadScenarioEffect()
    {
        // The predicate is true while EventLoading is true, so this waits for any other load to
        // finish before claiming the flag.
        yield return new WaitWhile(() =>
        {
            var result = true;
            return result == EventLoading;
        });
        EventLoading = true;
        SingletonScene<EffectManager>.Instance.LoadAssetsAll("scenario_effect_common");
        ResourceManager.StartLoadQ(() =>
        {
            EventLoading = false;
        });
    }

    IEnumerator LoadResource(eUnitName unitName)
    {
        yield return new WaitWhile(() =>
        {
            var result = true;

            return result == EventLoading;
        });

        EventLoading = true;

        if (Unit.AmIPlayer(unitName))//캐릭터
        {
            ResourceManager.LoadPlayerResources(unitName);
        }
        else//몬스터
        {
            LoadEnemyResources(unitName);
        }


        ResourceManager.StartLoadQ(() =>
        {
            EventLoading = false;
        });
    }

    /// <summary>
    /// Loads each phase of a monster in turn by following the phase index from its base stats until
    /// it is 0.
    /// </summary>
    public void LoadEnemyResources(eUnitName name)
    {
        var RootIndexAndPhaseIndex = 0;
        do
        {
            var baseStat = Unit.GetTableBaseStatsData(name);
            ResourceManager.LoadMonsterResources(baseStat.Unit_Idx);
            RootIndexAndPhaseIndex = Spawner.GetMonsterPhaseIndex(baseStat);
            name = (eUnitName)RootIndexAndPhaseIndex;
        }
        while (RootIndexAndPhaseIndex != 0);
    }

    /// <summary>
    /// Takes the first unit whose GameObject name equals unitName's string, which must exist. Its
    /// effects and battle state are cleared before any unloading and before the object is
    /// destroyed.
    /// </summary>
    public void RemoveUnitAndResource(eUnitName unitName, bool InGameUseUnit)
    {
        var unit = _listPlayers.Where(var => var.name == unitName.ToString()).ToList()[0];

        StopUnitResource(unit);

        if (InGameUseUnit == false)
        {
            UnLoadUnitResource(unitName);
        }
        UnLoadUnit(unit, unitName);
    }

    private void StopUnitResource(Unit unit)
    {
        unit._StateManager._CurrentState.RemoveEffects();
        unit.SetReserveState_Standing();

        SingletonScene<UnitManager>.Instance.ClearWhatOneHasInBattle(unit);
    }

    private void UnLoadUnitResource(eUnitName unitName)
    {
        SingletonScene<UnitManager>.Instance.UnloadWhatOneHasInBattle(unitName);
    }

    public void ClearCheckCount()
    {
        SingletonScene<AniEventManager>.Instance.ClearCheckCount();
        SingletonScene<ProjectileManager>.Instance.ClearCheckCount();
        SingletonScene<EffectManager>.Instance.ClearCheckCount();
        SingletonScene<FieldObjectManager>.Instance.ClearCheckCount();
    }

    private void UnLoadUnit(Unit unit, eUnitName unitName)
    {
        SingletonScene<UnitManager>.Instance.RemoveUnit(unit);

        _listPlayers.Remove(unit);
        Destroy(unit.gameObject);
        unit = null;
    }

    private bool IsReviveMonster(eUnitName unitName)
    {
        return unitName == eUnitName.dark_knight1 ||
               unitName == eUnitName.gold_knight1 ||
               unitName == eUnitName.dark_knight2 ||
               unitName == eUnitName.golden_knight2;
    }


    //Play
    public Unit GetUnit(eUnitName target)
    {
        // Returns null for an empty list or when no unit has that name.
        if (_listPlayers.Count == 0)
            return null;

        return _listPlayers.Find(obj => obj._UnitName == target);
    }

    /// <summary>
    /// Reserves a scenario state for the unit; returns false only if no unit has that name.
    /// </summary>
    public bool PlayAction(eUnitName target, eUnitStateType action, bool bForce, bool loop = false)
    {
        Unit mUnit = GetUnit(target);

        if (!mUnit)
            return false;

        mUnit.SetReserveState_Scenario(action, bForce, loop);

        return true;
    }

    /// <summary>
    /// Makes the unit the controllable player, then moves it toward the transform of spawn point
    /// targetSpawn. Always returns false.
    /// </summary>
    public bool PlayMove(eUnitName User, eUnitStateType action, int targetSpawn)
    {
        Unit mUnit = GetUnit(User);

        SingletonScene<UnitManager>.Instance._ControllablePlayer = mUnit;

        Transform target = SpawnPointControl.GetSpawnTransform(targetSpawn);
        ApprochToTarget_Alone(mUnit, target);

        return false;
    }
}
