/*
 * Runs the guild boss battle. OnAwake reads the regen delay and a monster cap. SetUnitBase records
 * how each unit was spawned, keyed by entity ID. When a non-boss unit dies, a coroutine waits the
 * delay and recreates it at the spot where it died, but only while the wave count is below the
 * cap. AwakeCheck swaps the boss placer's index and level for the guild boss table row that
 * matches the started battle's type, day and difficulty. The boss takes its HP from the guild
 * state, and the wave counts as cleared once the boss is dead or absent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataForm;
using DataTable;
using System;
using PacketModel;
using Balance = DataForm.Balance;
public class MonsterSpawnerGuildBoss : MonsterSpawnerBase
{
    /// <summary>
    /// Seconds to wait before a dead non-boss monster is recreated. It is also written into each
    /// unit's _ReusedDelayTime.
    /// </summary>
    private float _revivalTime;
    /// <summary>
    /// Upper bound on _waveMonsterCount. Regeneration is skipped once the count reaches it.
    /// </summary>
    private int _maxMobCount;
    /// <summary>
    /// Never reassigned in this class, so random spawn X is centred on 0.
    /// </summary>
    private Vector3 _mapCenter = Vector3.zero;
    /// <summary>
    /// Per-placer spawn counts that DoSetupMonsterCount assigns from the second wave on.
    /// </summary>
    private int _namedMonsterCount = 6;
    private int _normalMonstCount = 15;
    /// <summary>
    /// Keyed by unit entity ID. Entries are overwritten on respawn and never removed here, so a
    /// pooled unit reused under the same ID updates its old entry.
    /// </summary>
    private Dictionary<int, RegenInfo> _regenDic = new Dictionary<int, RegenInfo>();

    /// <summary>
    /// Snapshot of how a unit was spawned, so it can be recreated after death.
    /// </summary>
    public class RegenInfo
    {
        public int _level;
        public int _wave;
        public Vector3 _pos;
        public SpawnUnitInfo _info;
    }

    protected override void OnAwake()
    {
        _revivalTime = GameData.GetTable<Guild_Rules>().GetValue(eGuildRulesType.Guild_Boss_Enemy_Regen_Time);
        _maxMobCount = (int)GameData.GetBalanceTableValueByFloat(Balance.DeathRoom_Max_Monster);
    }

    public static MonsterSpawnerGuildBoss Create(Transform parent)
    {
        var inst = ResourceManager.CreateGameObject("MonsterSpawner_GuildBoss");
        inst.transform.parent = parent;
        return inst.GetComponent<MonsterSpawnerGuildBoss>();
    }

    protected override void DeadCallback(Unit unit)
    {
        base.DeadCallback(unit);

        // Boss deaths never trigger regeneration.
        if (unit.AmIBoss() == false)
            StartCoroutine(_coMonsterRegen(unit, unit._Position));
    }

    private IEnumerator _coMonsterRegen(Unit unit, Vector3 pos)
    {
        // The cap is checked after the wait, not at death, so it uses the count as it stands when
        // the unit would reappear.
        yield return new WaitForSeconds(_revivalTime);

        if (_waveMonsterCount < _maxMobCount)
        {
            // Depends on SetUnitBase having stored an entry under this entity ID.
            var revivalUnit = FindRegenInfo(unit._EntityID);
            // The unit reappears at its death position, in its original wave, in battle mode and
            // on the away team.
            var regenUnit = CreateUnit(revivalUnit._info, pos, revivalUnit._wave,
                                        eAINonBattle.battleMode, eTeamType.away);

            regenUnit.OnRegen(0);
            // Each regenerated unit counts toward _maxMobCount.
            _waveMonsterCount++;
        }
    }

    protected override void DoSetupMonsterCount(int waveNum, Dictionary<SpawnUnitInfo, int> spawnInfos,
                                    SpawnUnitInfo unitInfo)
    {
        // Waves 0 and 1 keep the counts the base class computed.
        if (waveNum <= 1)
            return;

        var npcName = (eUnitName)GameData.GetBalanceTableValueByFloat(Balance.DeathRoom_NamedMob_Monster_Idx);

        // A placer whose index equals the balance table's named-mob index gets 6 units; every
        // other placer gets 15.
        int mobCount = unitInfo._mobIndex != npcName ? _normalMonstCount : _namedMonsterCount;
        spawnInfos[unitInfo] = mobCount;
    }

    protected override List<int> GetMosterIndexList(int groupIndex)
    {
        var stageMonsterGroup = GameData.GetTable<DataTable.StageMonsterGroup>().GetData(groupIndex);
        var indexList = new List<int>();
        stageMonsterGroup.MonsterInfoList.ForEach(obj => indexList.Add(obj.Monster_Idx));
        return indexList;
    }

    protected override float GetRandomPos(Unit mob, Transform controlPlayer, WaveData waveData)
    {
        // With a half size of 10 and the centre at 0, X is drawn between -10 and 10.
        float hsumMapTile = GameData.GetBalanceTableValueByFloat(Balance.DeathRoom_Map_HalfSize);
        float min = _mapCenter.x - hsumMapTile;
        float max = _mapCenter.x + hsumMapTile;

        var rnd = UnityEngine.Random.Range(min, max);

        return rnd;
    }

    protected override float GetLandPosHeight()
    {
        // Fixed height handed to CreateLandPos in place of the base default.
        return 3.6f;
    }

    protected override void AddMobPlacer(BLMobPlacer mobPlacer)
    {
        base.AddMobPlacer(mobPlacer);
        // Runs after the base class has registered the placer, so the level and index written here
        // take effect before spawning.
        AwakeCheck(mobPlacer);
    }

    private void AwakeCheck(BLMobPlacer placer)
    {
        var bossTable = GameData.GetTable<Guild_Boss_Table>();
        // Looks up the row for the battle the guild has started; its type, day and difficulty
        // select the boss variant below.
        var bossInfo = GameData.GetTable<Guild_Boss_Table>().GetBossByBattleIdx(QueryData._Guild._startedGuildBossBattleIdx);
        var awakeState = bossInfo.Boss_Type;
        var week = bossInfo.Day_Idx;
        var diffCulty = bossInfo.Guild_Boss_Difficulty;

        // Every placer gets the guild boss monster level, whether or not it is a boss.
        placer._spawnInfo._mobLevel = bossInfo.Guild_Boss_Monster_Lv;

        var addUnit = GameData.GetTable<Stats>().GetData(placer._spawnInfo._mobIndex);

        if (addUnit == null)
            return;

        // Only placers whose stats row has unit type boss have their index replaced.
        if (addUnit.UnitType != eUnitType.boss)
            return;

        var list = bossTable.GetAll();
        // Takes the first table row matching all three keys. If none matches, the placer keeps its
        // index and the monster level set above.
        var table = list.Find(obj => obj.Boss_Type == awakeState && obj.Day_Idx == week && obj.Guild_Boss_Difficulty == diffCulty);
        if (table != null)
        {
            placer._nameIdx = table.Guild_Boss_Idx;
            // Name, index and level all move to the matched row, so the pool, stats and skill
            // lookups use the new boss.
            placer._name = (eUnitName)table.Guild_Boss_Idx;
            placer._spawnInfo._mobIndex = (eUnitName)table.Guild_Boss_Idx;
            placer._spawnInfo._mobLevel = table.Guild_Boss_Lv;
        }
    }

    protected override void SetupStageBuff(Unit unit)
    {
        base.SetupStageBuff(unit);
    }

    protected override void SetUnitBase(Unit unit, SpawnUnitInfo placer, Vector3 pos, int wave, eAINonBattle aiStartMode, eTeamType teamType)
    {
        base.SetUnitBase(unit, placer, pos, wave, aiStartMode, teamType);

        if (unit.AmIBoss())
        {
            var guildBoss = QueryData._Guild.GetGuildBossByBattleIdx(QueryData._Guild._startedGuildBossBattleIdx);
            // The boss starts at the guild's recorded current HP rather than full HP.
            unit.SetHPNoUseBreakPhase(guildBoss.now_hp);
        }

        // Pooled units can come back after dying, so the looping death effect is stopped on every
        // setup.
        unit._Effector.StopLoopingEffect(ConstValues.EffectCommon._effMonDead);

        unit._ShowCemetery = false;
        // Overrides the 0 that the base SetUnitBase writes, which is why this must come after the
        // base call.
        unit._ReusedDelayTime = _revivalTime;
        // Reuses the existing entry for this entity ID, or creates a new one.
        var regenInfo = !_regenDic.ContainsKey(unit._EntityID) ? new RegenInfo() : _regenDic[unit._EntityID];
        regenInfo._info = placer;
        regenInfo._level = unit._UnitLevel;
        regenInfo._pos = pos;
        regenInfo._wave = wave;
        _regenDic[unit._EntityID] = regenInfo;

        var uiBattleInfo = BattleManager.GetUIBattleInfo();

        if (null != uiBattleInfo)
        {
            uiBattleInfo.ShowBattleUser(GetCombatMemberCnt());

            var awakeShieldCnt = QueryData._Guild.GetWakeShiledCnt();
            // The shield display is skipped when the count is 0.
            if (awakeShieldCnt != 0)
                uiBattleInfo.ShowAwakeShield(awakeShieldCnt);
            uiBattleInfo.SetupMonsterUI(unit);
        }
    }

    private int GetCombatMemberCnt()
    {
        var bossInfo = QueryData._Guild.GetGuildBossByBattleIdx(QueryData._Guild._startedGuildBossBattleIdx);
        // Returns 0 when no boss record exists for the started battle.
        return bossInfo != null ? bossInfo.now_combat_member_cnt : 0;
    }

    protected override void SetupSkillLevels(Unit unit, SpawnUnitInfo info)
    {
        // Skill levels are applied only when the placer's index matches the created unit's name.
        if (info._mobIndex != unit._UnitName)
            return;

        unit._SkillManager.SetSkillLevelALL(info._mobSkillLevel);
    }

    private RegenInfo FindRegenInfo(int entityID)
    {
        if (_regenDic.ContainsKey(entityID))
            return _regenDic[entityID];

        // Returns null for an entity ID that SetUnitBase never recorded.
        return null;
    }

    public override bool IsAllMonsterDeadInWave()
    {
        var boss = SingletonScene<UnitManager>.Instance._Monsters.Find(obj => obj.AmIBoss());

        // Ordinary monsters are ignored. The wave is cleared as soon as no boss exists among the
        // monsters or the boss is dead.
        return null == boss || boss.IsDead();
    }
}
