/*
 * Tutorial step that runs the manager's ContentsOpen first, then raises IsClickNextStep and sets
 * dialog visuals. Last, it calls FirstOpenButton on the main-lobby roll-down menu with the event's
 * battle mode.
 */
using UnityEngine;
using DataForm;

public class Tutorial_OpenContents : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		SingletonMono<TutorialManager>.Instance.ContentsOpen();

		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);

		UIManager._Instance._MainLobbyRollDownMenu.FirstOpenButton(tEvent.BattleMode);
	}
}
