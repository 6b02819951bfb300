/*
 * Tutorial step that shows tutorial text with hand point and fade hidden. At setup it raises both
 * _IsWaitColl and IsClickNextStep, so nothing here waits for a click.
 */
using DataForm;
using UnityEngine;

public class Tutorial_MiniSayTwoHand : Tutorial_Interface
{
	public UILabel _lblSay;

	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		_lblSay.text = DataString.GetTutorialString(tEvent.StringIdx);

		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		SingletonMono<TutorialManager>.Instance._IsWaitColl = true;
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
	}
}
