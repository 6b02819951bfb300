/*
 * Ends an ice wall's death by playing the Explode animation on the graphic child named after the
 * unit, then waiting for the animator to return to Idle before calling EndProc. If the
 * AutoAnimationPlay component is missing or Explode does not start, _onUpdate stays as the base
 * death handling set it.
 */
using ExtensionMethods;
using UnityEngine;

/// <summary>
/// 얼음 벽 소멸 상태.
/// </summary>
public class IceWallStateDead : MonsterStateSummonDead
{
    AutoAnimationPlay _autoAnimationPlay;

    public IceWallStateDead(Unit owner, eUnitStateType type) : base(owner, type)
    {
    }

    protected override void Init()
    {
        string uiPath = string.Format("{0}/{1}", ConstValues.ObjectName._nameGraphic, _Owner._UnitName);
        GameObject targetObj = _Owner.GetGameObject().FindChild(uiPath);
        _autoAnimationPlay = targetObj.Get<AutoAnimationPlay>();

        if ((null != _autoAnimationPlay) && _autoAnimationPlay.PlayAnimator(AutoAnimationPlay.eAutoAnimationType.Explode))
            _onUpdate = UpdateAnimator;
    }

    void UpdateAnimator()
    {
        // Idle playing again is read as Explode having finished, so EndProc runs and per-frame
        // checks stop.
        if (IsPlaying(AutoAnimationPlay.eAutoAnimationType.Idle))
        {
            EndProc();
            _onUpdate = delegate { };
        }
    }

    /// <summary>
    /// 특정 타입이 재생중인지 확인한다.
    /// </summary>
    bool IsPlaying(AutoAnimationPlay.eAutoAnimationType type)
    {
        return (_autoAnimationPlay != null) ? _autoAnimationPlay.IsPlaying(type) : false;
    }

    /// <summary>
    /// Overridden as empty, so no dead animation is started from here; only the Explode animation
    /// from Init plays.
    /// </summary>
    protected override void PlayDeadAnimation()
    {
    }
}
