/*
 * Runs a PVE mode updated by SurvivalUpdate, with a time limit for each wave and the players' AI
 * wave direction switched by battle events.
 */
using DataTable;
public class SurviveMode : PVEMode
{
    public SurviveMode(eStage_Type type) : base(type){}
    public override void Update(float dt)
    {
        SurvivalUpdate(dt);
    }

    protected override eUnitDir GetWaveDir()
    {
        return eUnitDir.none;
    }

    // 배틀모드 진행상황 이벤트 처리...
    public override void BattleModeEvent(eBattleEvent msg)
    {
        // The base handler runs first, then this mode's additions.
        base.BattleModeEvent(msg);

        switch (msg)
        {
            case eBattleEvent.stage_start:
                {
                    SetAIWaveDirPlayerAll(eUnitDir.right);
                }
                break;
            case eBattleEvent.wave_start:
                {
                    _waveElapsed = 0;
                    // Only a wave with a Time condition gets a limit, taken from its condition
                    // parameter; any other condition gives 0.
                    _waveTimeLimit = GetTimeLimit(GetNextWaveData());
                    PlayersWakeUp();
                }
                break;
            case eBattleEvent.wave_clear:
                {
                    // GetWaveDir returns none here, so the AI wave direction is cleared after each
                    // wave.
                    SetAIWaveDirPlayerAll(GetWaveDir());
                }
                break;
        }
    }

    protected override void StartNextWave(float delay = 0)
    {
        base.StartNextWave(delay);
        // The clear bonus is set after the base call returns.
        SetBonusClearWave();
    }

    private void PlayersWakeUp()
    {
        foreach (Unit unit in _UnitManager._Players)
        {
            unit.WakeUpForBattle();
        }
    }

    private float GetTimeLimit(WaveData waveData)
    {
        return waveData._condition == WaveCondition.Time ? waveData._conditionParam : 0;
    }
}
