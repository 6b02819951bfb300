/*
 * Spawns summoned units from a pool named Pool_Summon. RegisterHaveSummons pre-creates one unit
 * for every summon row reachable from a unit's active skills, following its monster phases, and
 * then pushes the creator queue. CreateSummonUnit builds a live summon from a SummonInfo row,
 * setting its level, facing, team, AI start mode and duration.
 */
using DataForm;
using DataTable;
using System.Collections.Generic;
using UnityEngine;
using StaticFunction;
using SummonInfo = DataForm.SummonInfo;
using ActiveSkill = DataForm.ActiveSkill;

public class SummonSpawner : Spawner
{
    protected override string GetRepositoryName()
    {
        return "Pool_Summon";
    }
    
    protected override void DeadCallback(Unit unit)
    {

    }

    // 가독성을 위해 기본공격 바로 수행시 미리 오브젝트를 만들어놓는 코드를 별도 함수로 분리 //
    public void RegisterHaveSummons(List<eUnitName> names)
    {
        foreach (eUnitName name in names)
        {
            RegisterHaveSummons(name);
        }
        // Pushed once, after every name in the list has been registered.
        _UnitCreator.PushQ();
    }
    public void RegisterHaveSummons(eUnitName name)
    {
        int nextPhaseIdx = 0;

        // Walks the phase chain: after a unit's skills are registered, its base stats give the
        // next phase's index. The loop stops when that index is 0 or when a unit has no skill
        // list.
        do
        {
            List<ActiveSkill> datas = GameData.GetTable<DataTable.ActiveSkill>().GetDataList(name);
            if (null == datas)
            {
                break;
            }
            RegisterHaveSummons(datas);
            BaseStats statsData = Unit.GetTableBaseStatsData(name);
            nextPhaseIdx = GetMonsterPhaseIndex(statsData);
            name = (eUnitName)nextPhaseIdx;
        } while (0 != nextPhaseIdx);
    }
    private void RegisterHaveSummons(List<ActiveSkill> skillList)
    {
        foreach (ActiveSkill activeSkill in skillList)
        {
            int summonIdx = activeSkill._SummonIdx;
            // A summon index of 0 marks a skill that summons nothing.
            if (0 == summonIdx)
            {
                continue;
            }
            int startIdx = summonIdx;
            int lastIdx = activeSkill._SummonSecondIdx;

            // Covers rows _SummonIdx through _SummonSecondIdx inclusive, so 10 and 12 create three
            // units. It runs at least once, so a second index below the first still creates the
            // first row's unit.
            do
            {
                SummonInfo data = GameData.GetTable<DataTable.SummonInfo>().GetData(startIdx++);
                eUnitName name = Unit.GetUnitName(data.Summon_Monster_Idx);

                SpawnUnitInfo mobInfo = new SpawnUnitInfo();
                mobInfo._mobIndex = name;

                CreateUnit(mobInfo);

            } while (startIdx <= lastIdx);
        }
    }


    /* 소환수를 만든다. */
    public Unit CreateSummonUnit(SummonInfo data, Unit spawner, int summonSkillLevel, Vector3 pos)
    {
        eUnitName name = (eUnitName)data.Summon_Monster_Idx;
        int mobLevel = CalcSummonLevel(data, spawner._UnitLevel, summonSkillLevel);
        Unit summoned = CreateSummonMonster(spawner, name, pos, mobLevel);

        SetSummonAI(data, summoned);
        // Must follow CreateSummonMonster, which guarantees the UnitSummon component that
        // SetSummonDuration writes to.
        SetSummonDuration(data, summoned);

        return summoned;
    }

    /* 소환수의 위치를 계산한다. */
    public static Vector3 CalcSummonPos(SummonInfo data, Unit spawner)
    {
        Vector3 pos = spawner._Position;
        float posX = data.Summon_Position_X * spawner.GetDirectionX();
        // A zero offset skips the ground search and uses the spawner's position as is.
        if (0 == posX)
        {
            return pos;
        }
        pos = GameUtils.FindGroundPos(pos, new Vector2(posX, 0));
        return pos;
    }

    private Unit CreateSummonMonster(Unit spawner, eUnitName name, Vector3 pos, int mobLevel, int skillLevel = 1)
    {
        SpawnUnitInfo mobInfo = new SpawnUnitInfo()
        {
            _mobIndex = name,
            _mobLevel = mobLevel,
            _mobSkillLevel = skillLevel
        };

        Unit summoned = CreateUnit(mobInfo, pos, spawner._waveNumber, eAINonBattle.battleMode, spawner._UnitTeamType);
        summoned.SetupLevel(summoned._UnitLevel);

        UnitSummon unitSummon = summoned.gameObject.GetComponent<UnitSummon>();
        if (unitSummon == null)
        {
            unitSummon = summoned.gameObject.AddComponent<UnitSummon>();
        }

        // A reused UnitSummon component is reinitialised before it is tied to the new spawner.
        unitSummon.Init();
        unitSummon.Setup(spawner);
        summoned._IsTowardRight = spawner._IsTowardRight;
        summoned.LookAt(spawner.GetDirectionX());
        summoned.ChangeTeam(spawner._UnitTeamType, spawner._UnitTeamColor);
        summoned.SetupSummmonObjGagueColor();
        return summoned;
    }

    private int CalcSummonLevel(SummonInfo data, int spawnerLevel, int spawnSkillLevel)
    {
        int level = spawnerLevel;
        if (data.Summon_Lv_Type_Idx == eSummonLevelType.monster_lv)
        {
            // Example: value 5, per-level base 2 and skill level 3 give 5 + 2 * 2 = 9; skill
            // levels of 1 and below add nothing. Any other level type keeps the spawner's level.
            level = data.Summon_Lv_Value + data.Summon_Lv_LevelUp_base * Mathf.Max(0, spawnSkillLevel - 1);
        }

        return level;
    }

    private void SetSummonDuration(SummonInfo data, Unit summoned)
    {
        summoned.gameObject.GetComponent<UnitSummon>()._Duration = data.Summon_Duration;
    }

    private void SetSummonAI(SummonInfo data, Unit summoned)
    {
        // Only the wait type starts idle; every other AI type starts in battle mode.
        if (data.Summon_Ai_Type_Idx == eSummonAIType.wait)
        {
            summoned.SetAIStartMode(eAINonBattle.wait);
        }
        else
        {
            summoned.SetAIStartMode(eAINonBattle.battleMode);
        }
    }

}
