/*
 * Tutorial step that marks _isPlayViewLobby, hides the fade and hand point, and shows
 * SetVisibleCollAll. After a two-second coroutine wait, it clears the mark and raises
 * IsClickNextStep.
 */
using DataForm;
using System.Collections;

using UnityEngine;

public class Tutorial_ViewLobby : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		SingletonMono<TutorialManager>.Instance._isPlayViewLobby = true;
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);

		StartCoroutine(IEnum_ViewLobby());
	}

	IEnumerator IEnum_ViewLobby()
	{
		float waitTime = 2f;
		// WaitForSeconds uses scaled time, and Unity stops the coroutine if this object is
		// disabled first, which leaves _isPlayViewLobby set.
		yield return new WaitForSeconds(waitTime);

		SingletonMono<TutorialManager>.Instance._isPlayViewLobby = false;
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
	}
}
