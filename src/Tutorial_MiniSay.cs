/*
 * Tutorial step showing a short line of tutorial text with the hand point and fade hidden. Unlike
 * its siblings, it sets IsClickNextStep only in OnClick, not during setup.
 */
using DataForm;
using UnityEngine;

public class Tutorial_MiniSay : Tutorial_Interface
{
	public GameObject _goMiniHandPoint;

	public UILabel _lblSay;

	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		_lblSay.text = DataString.GetTutorialString(tEvent.StringIdx);

		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
	}

	/// <summary>
	/// Private, so it is reached only by name-based message dispatch, NGUI's OnClick convention.
	/// </summary>
	void OnClick()
	{
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
	}
}
