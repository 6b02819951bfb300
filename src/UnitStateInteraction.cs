using DataForm;
using UnityEngine;

/// <summary>
/// 상호작용(넉백, 다운)의 부모 클래스.
/// 피격시에만 변하는 특이 상태.
/// 어떠한 경우도 이 상태를 초기화 할 수 없음. 단 사망 시에는 즉시 초기화.
/// </summary>
public class UnitStateInteraction : UnitStateActionRandomTime
{
    protected float _checkGoundTime; // 이 시간이 지났다면 땅체크를 합니다. 넉백시 바닥에 착지하는 버그가 있음.

    public UnitStateInteraction(Unit owner, eUnitStateType type, eUnitAnimation ani, bool loop, int armorLevel) : base(owner, type, ani, loop, armorLevel)
    {
    }

    /// <summary>
    /// The state can end only while grounded: either its animation finished, or the ground-check
    /// time has passed and the unit has landed.
    /// </summary>
    public override bool IsEndAnimation()
    {
        bool isGround = _Owner.IsGround();
        // A ground-check time of zero disables the landing rule, leaving only the animation end.
        bool isOwnerGround = (_checkGoundTime > 0) && (_stateElapsedTime > _checkGoundTime);
        bool isEnd = base.IsEndAnimation() || (isGround && isOwnerGround);

        // A finished animation still keeps the state while the unit is airborne.
        return (isEnd) ? isGround : false;   // 특수상태이므로 어떠한 경우도 끝날 수 있으면 안됨.
    }

    public override void Enter()
    {
        base.Enter();
        StartVelocity();
    }

    public override void Exit()
    {
        base.Exit();
        EndVelocity();
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        UpdateVelocity();
    }

    protected override float GetTimeScaleMin()
    {
        return GameData.GetBalanceTableValueByFloat(Balance.TimeScale_Interaction_Min);
    }

    protected override float GetTimeScaleMax()
    {
        return GameData.GetBalanceTableValueByFloat(Balance.TimeScale_Interaction_Max);
    }

    void StartVelocity()
    {
        _Owner.LooAtAttacker();
        // X takes its sign from the damage direction. For example, direction -1 and stored speed 3
        // give -3. The stored velocity is then cleared so it applies only once.
        SetVelocity(new Vector2(_Owner._damageDir.x * _Owner._actionVelocity.x, _Owner._actionVelocity.y), true);
        _Owner._actionVelocity = Vector2.zero;

        // A vertical launch hides the shadow; UpdateShadowActive handles it afterwards.
        if (_Owner.GetVelocityY() != 0)
            SetShadowActive(false);

        if (_Owner.GetVelocityX() < 0)
            _Owner.SetLockLayer(true); // 레이어 둔화 활성화
    }

    protected void EndVelocity() // 넉다운-호버링에서도 사용하므로 이건 protected입니다!
    {
        _Owner.SetLockLayer(false);     // 레이어 둔화 비활성화

        _Owner._InteractonControl.Stop();
    }

    void UpdateVelocity()
    {
        UpdateShadowActive();
        _Owner._InteractonControl.UpdateMoveControl();
    }
}
