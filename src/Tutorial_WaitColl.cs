/*
 * Tutorial step that raises _IsWaitColl and IsClickNextStep at setup. It hides the hand point and
 * fade, and is the only step here that passes false to SetVisibleCollAll.
 */
using DataForm;

public class Tutorial_WaitColl : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);
		SingletonMono<TutorialManager>.Instance._IsWaitColl = true;
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;

		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(false);
	}
}
