/*
 * Tutorial step that raises IsClickNextStep at setup and hides the hand point and fade. It then
 * refills the controllable player's MP and resets every skill cooldown on that same player.
 */
using DataForm;

public class Tutorial_FullMp : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;

		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		// The controllable player is looked up twice, once for MP and once for the skill manager.
		SingletonScene<UnitManager>.Instance.GetControllablePlayer().FullMP();
		SingletonScene<UnitManager>.Instance.GetControllablePlayer()._SkillManager.ResetCoolTimeAll();
	}
}
