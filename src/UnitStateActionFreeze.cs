/*
 * Freezes the unit: playing any animation pauses the controller's time scale instead, and leaving
 * the state resumes it.
 */
using UnityEngine;
using Spine;

/// <summary>
/// 정지하는 액션 상태
/// </summary>
public class UnitStateActionFreeze : UnitStateAction
{
    public UnitStateActionFreeze(Unit owner, eUnitStateType type) : base(owner, type)
    {
    }

    public override float PlayAnimation(AnimationControl aniControl, eUnitAnimation ani, bool loop = false, float timeScale = 1, bool playEvt = true)
    {
        if (aniControl != null)
        {
            aniControl.PauseAnimationScale();
        }
        // Zero play time keeps IsEndAnimation false, so no end callback fires.
        return 0f;
    }

    public override void Exit()
    {
        base.Exit();
        _AnimController.ResumeAnimationScale();
    }
}
