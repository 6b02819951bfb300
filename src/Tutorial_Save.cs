/*
 * Tutorial step that asks the manager to save tutorial progress and passes SaveTutorial as a
 * callback. Hiding the hand point, showing SetVisibleCollAll and raising IsClickNextStep happen
 * only when that callback is invoked.
 */
using DataForm;

public class Tutorial_Save : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);
		SingletonMono<TutorialManager>.Instance.SaveTutorial(SaveTutorial);
	}

	/// <summary>
	/// If the manager never calls this back, the step is never flagged to advance.
	/// </summary>
	void SaveTutorial()
	{
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
	}
}
