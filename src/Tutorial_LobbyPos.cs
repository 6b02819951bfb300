/*
 * Tutorial step that shows SetVisibleCollAll, hides fade and hand point, and raises
 * IsClickNextStep through SetLobbyPos at setup.
 */
using DataForm;
using UnityEngine;

public class Tutorial_LobbyPos : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SetLobbyPos(tEvent);
	}

	/// <summary>
	/// The event argument is not read; the only effect is setting the flag.
	/// </summary>
	void SetLobbyPos(Tutorial_Event tEvent)
	{
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
	}
}
