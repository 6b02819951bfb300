/*
 * Base component that creates, pools and places units. Awake installs a monster creator, makes the
 * pool extendable with a copy callback for cloned units, then calls the OnAwake hook. Units are
 * taken from the pool by unit name. A newly made unit gets AI, a parent, a parking position and
 * boss break setup before it joins the pool. SetUnitBase then activates the unit, positions it,
 * runs the overridable setup hooks in a fixed order and registers it with UnitManager.
 * LoadResources preloads resources for every unit the creator holds, following each unit's phase
 * chain.
 */
using DataForm;
using System;
using UnityEngine;
using DataTable;
using Balance = DataForm.Balance;

public class Spawner : MonoBehaviour
{
    /// <summary>
    /// Created on first use and named by GetRepositoryName. All pooled units are parented under it.
    /// </summary>
    GameObject _repository;

    UnitFactory.UnitCreator _unitCreator;

    /// <summary>
    /// Subclasses may replace the creator, as the hero dungeon spawner does.
    /// </summary>
    public UnitFactory.UnitCreator _UnitCreator
    {
        get { return _unitCreator; }
        set { _unitCreator = value; }
    }

    protected UnitManager _UnitManager
    {
        get { return SingletonScene<UnitManager>.Instance; }
    }

    protected GameObjectPool _pool = new GameObjectPool();

    private void Awake()
    {
        _UnitCreator = new UnitFactory.MonsterCreator();
        // An extendable pool can create more objects when none are inactive.
        _pool.SetExtend();
        _pool.SetCopyCallback(CopyCallback);
        OnAwake();
    }

    void CopyCallback(GameObject orgin, GameObject copy)
    {
        var unitOrgin = orgin.GetComponent<Unit>();
        var unitCopy = copy.GetComponent<Unit>();
        // A cloned object copies the Unit state of the object it was cloned from.
        unitCopy.Copy(unitOrgin);
    }

    protected virtual void OnAwake()
    {

    }

    private void SetTransformParent(Unit unit)
    {
        if (_repository == null)
        {
            _repository = new GameObject(GetRepositoryName());
        }

        unit.SetTransformParent(_repository.transform);
    }

    protected virtual string GetRepositoryName()
    {
        return ConstValues.ObjectName._nameMonsterPool;
    }

    protected void CreateUnit(SpawnUnitInfo unitInfo)
    {
        var unitStatus = GetUnitStatus(unitInfo);
        _UnitCreator.CreateUnit(unitStatus);
    }

    protected DataTypes.UnitStatus GetUnitStatus(SpawnUnitInfo unitInfo)
    {
        // Routes through the virtual SetupUnitStatus, so subclasses decide how status is built.
        return SetupUnitStatus(unitInfo);
    }

    protected virtual DataTypes.UnitStatus SetupUnitStatus(SpawnUnitInfo unitInfo)
    {
        var status = StaticFunction.GameUtils.GetDefaultStat();
        // Null info yields the default stat with no level or name set.
        if (unitInfo != null)
        {
            status._level = unitInfo._mobLevel;
            status._unitName = unitInfo._mobIndex;
        }
        return status;
    }

    public void LoadResources()
    {
        foreach (var monster in _UnitCreator._UnitInfos)
        {
            var unitName = monster.unitStatus._unitName;

            // Each unit's phase chain is followed. If A's phase index names B, then A's and B's
            // resources are loaded, continuing until an index of 0.
            var phaseIndex = 0;
            do
            {
                var stats = Unit.GetTableBaseStatsData(unitName);
                LoadResources(stats.Unit_Idx);

                phaseIndex = GetMonsterPhaseIndex(stats);

                unitName = (eUnitName)phaseIndex;
            } while (phaseIndex != 0);
        }
    }

    public static int GetMonsterPhaseIndex(BaseStats stats)
    {
        // 0 when a unit has no monster state, which ends the chain.
        return stats._MonsterState != null ? stats._MonsterState.Monster_Phase_Idx : 0;
    }

    private void LoadResources(eUnitName unitName)
    {
        if (Unit.AmIPlayer(unitName))
        {
            ResourceManager.LoadPlayerResources(unitName);
        }
        else
        {
            ResourceManager.LoadMonsterResources(unitName);
        }
    }

    protected Unit CreateUnit(BLMobPlacer placer, int wave, WaveData waveData, Transform controlPlayer)
    {
        var position = placer.transform.position;

        // Wait-type waves start units in wait mode, unless GetAINonBattle overrides it.
        eAINonBattle aiStartMode = (IsWaitType(waveData) ? eAINonBattle.waitMode : eAINonBattle.battleMode);

        placer._wave = wave;
        var unit = CreateUnit(placer._spawnInfo, position, wave, aiStartMode, eTeamType.away);
        if (unit == null)
            return null;
        unit.PlaySpawnEffect();
        if (IsRandomType(waveData))
            unit._Position = GetSpawnPos(unit, controlPlayer, waveData);
        unit._CanTurnDir = !placer._fixedDirection;
        if (placer._firstDirection != eUnitDir.Non)
            unit._IsTowardRight = (placer._firstDirection == eUnitDir.right);
        return unit;
    }

    protected Unit CreateUnit(SpawnUnitInfo placer, Vector3 pos, int wave, eAINonBattle aiStartMode, eTeamType teamType)
    {
        var name = GetPlacerUnitName(placer);
        // A subclass mode other than non always wins over the mode the caller passed.
        aiStartMode = GetAINonBattle() != eAINonBattle.non ? GetAINonBattle() : aiStartMode;
        return CreateUnit(name, placer, pos, wave, aiStartMode, teamType);
    }

    protected virtual eUnitName GetPlacerUnitName(SpawnUnitInfo placer)
    {
        return placer._mobIndex;
    }

    protected virtual eAINonBattle GetAINonBattle()
    {
        return eAINonBattle.non;
    }

    protected Unit CreateUnit(eUnitName unitName, SpawnUnitInfo placer, Vector3 pos, int wave, eAINonBattle aiStartMode,
        eTeamType teamType)
    {
        bool isNew = false;
        var go = _pool.GetInActiveObject(unitName.ToString(), ref isNew);
        var unit = go != null ? go.GetComponent<Unit>() : null;

        if (unit == null)
            return null;

        // Only newly created objects need AI, a parent and registration before their first setup;
        // reused ones already have them.
        if (isNew)
            AddUnitToPool(unit);
        SetUnitBase(unit, placer, pos, wave, aiStartMode, teamType);
        return unit;
    }

    public void AddUnitToPool()
    {
        foreach (var unit in _UnitCreator._CreatedUnits)
        {
            AddUnitToPool(unit);
        }
        // Cleared so that a second call does not register the same units again.
        _UnitCreator._CreatedUnits.Clear();
    }
    
    private void AddUnitToPool(Unit unit)
    {
        // Wall-role units get no client AI.
        if (!unit.IsRoleWall())
            unit.SetupClientAI(SingletonScene<UnitFactory.FSMCreator>.Instance._WaitAndBattleMode);
        SetTransformParent(unit);
        // Parked at the unused-object position until SetUnitBase places the unit.
        unit._Transform.position = ConstValues.Game.Normal._unuseObjectPosition;
        unit.SetupDebug(false);
        SetupBossMonster(unit);
        _pool.Add(unit._UnitName.ToString(), unit.gameObject);
    }

    public static void SetupBossMonster(Unit unit)
    {
        // Only boss and Destroy_Mob units get body destruction and break setup, and both are cast
        // to BossMonster.
        if (unit._UnitType != eUnitType.boss && unit._UnitType != eUnitType.Destroy_Mob)
            return;

        EntityFactory.CreateBodyDestruction(unit._UnitType, unit._UnitName, unit._UnitStarIndex, unit._SpriteTranform);
        var effect = EntityFactory.CreateBodyDestructionEffect(unit._UnitType, unit._UnitName,
                                                 unit._UnitStarIndex, unit._SpriteTranform);
        var boss = unit as BossMonster;
        boss.SetupBreakSkin();
        boss.SetupBreakEffect(effect);
    }

    protected virtual void SetUnitBase(Unit unit, SpawnUnitInfo placer, Vector3 pos, int wave,
        eAINonBattle aiStartMode, eTeamType teamType)
    {
        unit.SetActive(true);
        unit._Position = pos;
        SetupGameObjectLayer(unit);
        // Values are set before unit.Setup, which runs on them.
        SetupUnitValues(unit, placer);
        unit.Setup();
        unit.SetupDebug(false);
        unit.SetAIStartMode(aiStartMode);
        unit.SetWaveNumber(wave);
        // Each unit reports its death to this spawner's virtual DeadCallback.
        unit._onDeadCallback = DeadCallback;
        unit.RunAI(false);
        unit.ChangeTeam(teamType);
        SetupJumpInfo(unit);
        SetupSkillLevels(unit, placer);
        // Max HP changes come before InitHPMPBar, so the bar starts from the adjusted maximum.
        SetupAddMaxHp(unit);
        unit.InitHPMPBar();
        unit._ShowCemetery = false;
        // Subclasses that need other values here must set them after calling the base.
        unit._ReusedDelayTime = 0f;
        SetupStageBuff(unit);
        SetupAniControlOrderinLayer(unit);
        SetupGameObjectName(unit.gameObject, placer._mobIndex, unit._EntityID);
        // The unit is registered with UnitManager only after all setup is done.
        _UnitManager.AddUnit(unit);
    }

    protected virtual void SetupAddMaxHp(Unit unit)
    {

    }

    protected virtual void SetupStageBuff(Unit unit)
    {

    }

    protected virtual void SetupJumpInfo(Unit unit)
    {
    }

    protected virtual void SetupSkillLevels(Unit unit, SpawnUnitInfo info)
    {
    }

    protected virtual void SetupUnitValues(Unit unit, SpawnUnitInfo placer)
    {
        var stats = unit.GetTableBaseStatsData();
        unit.SetValues(stats.UnitType, placer._mobIndex, placer._mobLevel, stats.Role_Idx, stats.Element);
    }

    private void SetupGameObjectLayer(Unit unit)
    {
        unit.SetupCollideLayerDefault();
    }

    private void SetupGameObjectName(GameObject go, eUnitName index, int entityID)
    {
        // Objects are named as the index followed by the entity ID, so entity 42 ends in "_42".
        go.name = string.Format("{0}_{1}", index, entityID);
    }

    private void SetupAniControlOrderinLayer(Unit unit)
    {
        SingletonScene<BattleManager>.Instance.SetMonsterOrderLayer(unit, true);
    }

    protected bool IsWaitType(WaveData data)
    {
        return data._attackType == WaveAttackType.Wait;
    }

    protected bool IsRandomType(WaveData data)
    {
        return data._locate == WaveLocate.Ranall ||
                data._locate == WaveLocate.Ranleft ||
                data._locate == WaveLocate.Ranright;
    }

    protected Vector3 GetSpawnPos(Unit mob, Transform controlPlayer, WaveData waveData)
    {
        var randX = GetRandomPos(mob, controlPlayer, waveData);
        return CreateLandPos(mob, randX, GetLandPosHeight());
    }

    protected Vector3 CreateLandPos(Unit mob, float randX, float height)
    {
        float difference;
        // Gap between the unit's pivot and its bottom socket, added back so the unit's bottom sits
        // on the landing point.
        difference = mob._Position.y - mob.GetSocketTransBottom().position.y;
        var landPos = StaticFunction.GameUtils.GetLandPos(randX, height);
        var calculatePos = new Vector3(landPos.x, landPos.y + difference);
        return calculatePos;
    }

    protected virtual float GetLandPosHeight()
    {
        // Default height passed to GetLandPos; subclasses may lower it.
        return 1280f;
    }

    protected virtual float GetRandomPos(Unit mob, Transform controlPlayer, WaveData waveData)
    {
        // Ranright draws to the right of the player, while Ranall and Ranleft both draw to the
        // left.
        var dir = waveData._locate == WaveLocate.Ranright ? 1f : -1;
        var rangeMin = GameData.GetBalanceTableValueByFloat(Balance.Ramdom_Trigger_Range_Min) * dir
                        + controlPlayer.transform.position.x;
        var rangeMax = GameData.GetBalanceTableValueByFloat(Balance.Ramdom_Trigger_Range_Max) * dir
                        + controlPlayer.transform.position.x;
        // With a range of 5 to 10 and the player at x 100, a left draw falls between 90 and 95.
        var rnd = UnityEngine.Random.Range(rangeMin, rangeMax);

        return rnd;
    }

    public virtual void Init(int stageIndex = 0, WaveTriggerControl waveTriggerControl = null)
    {
    }

    protected virtual void DeadCallback(Unit unit)
    {
    }
}
