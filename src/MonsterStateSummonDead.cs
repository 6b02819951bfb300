/// <summary>
/// 몬스터 소환 데드 상태.
/// </summary>
public class MonsterStateSummonDead : MonsterStateDead
{
    public MonsterStateSummonDead(Unit owner, eUnitStateType type) : base(owner, type)
    {
    }

    /// <summary>
    /// 특수 처리 델리게이트 초기화.
    /// </summary>
    protected virtual void Init()
    {
    }

    public override void Enter()
    {
        base.Enter();
        // Init runs after base.Enter, so a subclass can replace the _onUpdate chosen by
        // InitFadeOut.
        Init();
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        _onUpdate();
    }
}
