/// <summary>
/// Describes a wave by its attack type, placement mode and start condition, plus one integer
/// parameter for that condition; WaveCondition.max is 4.
/// </summary>
public enum WaveAttackType
{
    Attack,
    Wait,
}

public enum WaveCondition
{
    Trigger,
    Same,
    Time,
    Monleft,
    max,
}

public enum WaveLocate
{
    Fix,
    Ranall,
    Ranleft,
    Ranright,
}

public struct WaveData
{
    public WaveAttackType _attackType;
    public WaveLocate _locate;
    public WaveCondition _condition;
    public int _conditionParam;
}
