/*
 * Defers input: each public Input or Release call queues a delegate bound to the matching method
 * on the receiver. UpdateInput later runs the queued calls and empties the queues. Movement calls
 * go to one list and action calls to another, and UpdateInput runs all movement entries before any
 * action entry, whatever order the inputs arrived in. Init must set the receiver before any input
 * call, since each call binds to whatever _owner holds at that moment.
 */
using System;
using System.Collections.Generic;

public class UnitInputHandler
{
    #region Pointer to Function
    [Annotation("최적화 2회이상 체크 전까지 보류(2020/03/18)")]
    private delegate bool iInputEventFunc();
    #endregion Pointer to Function

    #region Variables
    private IInputReceiver _owner;

    /// <summary>
    /// Entries are appended by input calls and cleared only after being run, so the same input made
    /// twice before an update runs twice.
    /// </summary>
    List<iInputEventFunc> _inputEventMove = new List<iInputEventFunc>();
    List<iInputEventFunc> _inputEventAction = new List<iInputEventFunc>();

    #endregion Variables


    public UnitInputHandler()
    {
    }
    public void Init(IInputReceiver owner)
    {
        _owner = owner;
    }

    public void UpdateInput()
    {
        UpdateInput(_inputEventMove);
        UpdateInput(_inputEventAction);
    }

    /// <summary>
    /// The bool each delegate returns is discarded. The loop rereads Count, so entries added to
    /// this list while it runs are still reached, then cleared with the rest.
    /// </summary>
    void UpdateInput(List<iInputEventFunc> inputEvents)
    {
        if (inputEvents.Count <= 0)
            return;

        for(int i = 0; i < inputEvents.Count; i++ )
        {
            inputEvents[i].Invoke();            
        }

        inputEvents.Clear();
    }

    /// <summary>
    /// Returns null when the receiver is not a Unit.
    /// </summary>
    public Unit GetOwnerUnit()
    {
        return _owner as Unit;
    }

    #region Interface

    /// <summary>
    /// Subclasses may override any of these to replace the queueing.
    /// </summary>
    public virtual void InputLeft()
    {
        _inputEventMove.Add(_owner.InputLeft);
    }

    public virtual void InputLeftStart()
    {
        _inputEventMove.Add(_owner.InputLeftStart);
    }

    public virtual void InputRight()
    {
        _inputEventMove.Add(_owner.InputRight);
    }

    public virtual void InputRightStart()
    {
        _inputEventMove.Add(_owner.InputRightStart);
    }

    public virtual void InputNoDirection()
    {
        _inputEventMove.Add(_owner.InputNoDirection);
    }

    /// <summary>
    /// From here on, jumps, attacks, releases, hero switches and menu inputs all go to the action
    /// queue, so they run after this update's movement.
    /// </summary>
    public virtual void InputJump()
    {
        _inputEventAction.Add(_owner.InputJump);
    }
    public virtual void ReleaseJump()
    {
        _inputEventAction.Add(_owner.ReleaseJump);
    }

    public virtual void InputAttackNormal()
    {
        _inputEventAction.Add(_owner.InputAttackNormal);
    }
    public virtual void InputAttackSkill01()
    {
        _inputEventAction.Add(_owner.InputAttackSkill01);
    }
    public virtual void InputAttackSkill02()
    {
        _inputEventAction.Add(_owner.InputAttackSkill02);
    }
    public virtual void InputAttackSkill03()
    {
        _inputEventAction.Add(_owner.InputAttackSkill03);
    }

    public virtual void ReleaseAttackSkill01()
    {
        _inputEventAction.Add(_owner.ReleaseAttackSkill01);
    }

    public virtual void ReleaseAttackSkill02()
    {
        _inputEventAction.Add(_owner.ReleaseAttackSkill02);
    }

    public virtual void ReleaseAttackSkill03()
    {
        _inputEventAction.Add(_owner.ReleaseAttackSkill03);
    }

    public virtual void InputDown()
    {
        _inputEventAction.Add(_owner.InputDown);
    }

    public virtual void InputJumpSkill()
    {
        _inputEventAction.Add(_owner.InputJumpSkill);
    }

    public virtual void InputMultiDown()
    {
        _inputEventAction.Add(_owner.InputMultiDown);
    }

    public virtual void InputBeforeHero()
    {
        _inputEventAction.Add(_owner.InputBeforeHero);
    }

    public virtual void InputNextHero()
    {
        _inputEventAction.Add(_owner.InputNextHero);
    }

    public virtual void InputAutoCombat()
    {
        _inputEventAction.Add(_owner.InputAutoCombat);
    }

    public virtual void InputCommand()
    {
        _inputEventAction.Add(_owner.InputCommand);
    }

    public virtual void InputMenu()
    {
        _inputEventAction.Add(_owner.InputMenu);
    }
    #endregion
}
