/*
 * A monster death state that starts no frame adjuster. Its dead animation is destroy, followed by
 * a looping destroyed, each played only if the animation exists.
 */
using UnityEngine;

public class MonsterStateMobaDead : MonsterStateDead
{
    public MonsterStateMobaDead(Unit owner, eUnitStateType type) : base(owner, type)
    {
    }

    /// <summary>
    /// 몹 데드 연출이 자연스럽지 않아서 추가함.
    /// </summary>
    protected override void PlayFrameAdjuster()
    {
    }

    protected override void PlayDeadAnimation()
    {
        if (_AnimController.IsExistAnimation(eUnitAnimation.destroy))
            _stateAniPlayTime = PlayAnimation(eUnitAnimation.destroy, false, 1.0f, true);

        // Passed with loop set, unlike destroy, so the destroyed animation keeps repeating.
        if (_AnimController.IsExistAnimation(eUnitAnimation.destroyed))
            AddAnimation(eUnitAnimation.destroyed, true, 1.0f, true);
    }
}
