/*
 * Input handler that swallows input: each override calls DrawNullInfo with the input's name
 * instead of queueing a delegate. DrawNullInfo has an empty body, so no receiver method runs for
 * these inputs. InputJumpSkill and InputMultiDown are not overridden, so those two still queue
 * into the base action list and need Init as in the base handler.
 */
using StaticFunction;

public class UnitInputHandlerDummy : UnitInputHandler
{
    /// <summary>
    /// Receives the name of the swallowed input; its body does nothing with it.
    /// </summary>
    private void DrawNullInfo(string inputData)
    {
    }

    #region Interface
    /// <summary>
    /// The base method is not called, and every movement input is overridden here, so the movement
    /// queue stays empty for this handler.
    /// </summary>
    public override void InputLeft()
    {
        DrawNullInfo("InputLeft");
    }

    public override void InputLeftStart()
    {
        DrawNullInfo("InputLeftStart");
    }

    public override void InputRight()
    {
        DrawNullInfo("InputRight");
    }

    public override void InputRightStart()
    {
        DrawNullInfo("InputRightStart");
    }

    public override void InputNoDirection()
    {
        DrawNullInfo("InputNoDirection");
    }

    public override void InputJump()
    {
        DrawNullInfo("InputJump");
    }
    public override void ReleaseJump()
    {
        DrawNullInfo("ReleaseJump");
    }

    public override void InputAttackNormal()
    {
        DrawNullInfo("InputAttackNormal");
    }
    public override void InputAttackSkill01()
    {
        DrawNullInfo("InputAttackSkill01");
    }
    public override void InputAttackSkill02()
    {
        DrawNullInfo("InputAttackSkill02");
    }
    public override void InputAttackSkill03()
    {
        DrawNullInfo("InputAttackSkill03");
    }

    public override void ReleaseAttackSkill01()
    {
        DrawNullInfo("ReleaseAttackSkill01");
    }
    public override void ReleaseAttackSkill02()
    {
        DrawNullInfo("ReleaseAttackSkill02");
    }
    public override void ReleaseAttackSkill03()
    {
        DrawNullInfo("ReleaseAttackSkill03");
    }

    public override void InputDown()
    {
        DrawNullInfo("InputDown");
    }

    public override void InputBeforeHero()
    {
        DrawNullInfo("InputBeforeHero");
    }
    public override void InputNextHero()
    {
        DrawNullInfo("InputNextHero");
    }

    public override void InputAutoCombat()
    {
        DrawNullInfo("InputAutoCombat");
    }

    public override void InputCommand()
    {
        DrawNullInfo("InputCommand");
    }

    public override void InputMenu()
    {
        DrawNullInfo("InputMenu");
    }

    #endregion
}
