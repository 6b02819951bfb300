/*
 * Tutorial step that raises IsClickNextStep at setup, hides the hand point and fade, and shows
 * SetVisibleCollAll. It matches Tutorial_WaitColl except that it sets no _IsWaitColl flag.
 */
using DataForm;

public class Tutorial_WaitTime : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;

		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);
	}
}
