/*
 * Tutorial step that configures finger-guide visuals from the event's flags. Fade is always shown,
 * and the single hand point is shown only when the event is not a double-finger one. Flags are
 * checked independently, so one event can turn on several of the extras. IsClickNextStep is never
 * set here.
 */
using DataForm;
using UnityEngine;

public class Tutorial_Finger : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(true);

		if(tEvent.IsDoubleFinger() == false)
		{
			SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(true);
		}
		
		// Click-move events set the manager's _IsWaitColl flag instead of changing the dialog.
		if(tEvent.IsClickMove())
		{
			SingletonMono<TutorialManager>.Instance._IsWaitColl = true;
		}
		
		if(tEvent.IsClickDash())
		{
			SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleDashObject(true);
		}
		
		// Double-finger events get SetVisibleCollAll(true) in place of the single hand point
		// skipped above.
		if(tEvent.IsDoubleFinger())
		{
			SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);
		}
	}
}
