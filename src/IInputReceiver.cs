/// <summary>
/// Contract of boolean input polls: left and right held or just started, no direction, jump and its
/// release, normal attack, three skill presses and their releases, down, jump skill, multi-down,
/// previous and next hero, auto combat, command and menu.
/// </summary>
public interface IInputReceiver
{
    bool InputLeft();
    bool InputLeftStart();
    bool InputRight();
    bool InputRightStart();
    bool InputNoDirection();
    bool InputJump();
    bool ReleaseJump();

    bool InputAttackNormal();
    bool InputAttackSkill01();
    bool InputAttackSkill02();
    bool InputAttackSkill03();
    bool ReleaseAttackSkill01();
    bool ReleaseAttackSkill02();
    bool ReleaseAttackSkill03();

    bool InputDown();
    bool InputJumpSkill();

    bool InputMultiDown();
    bool InputBeforeHero();
    bool InputNextHero();
    bool InputAutoCombat();
    bool InputCommand();
    bool InputMenu();
}
