/*
 * Tutorial step that shows tutorial text with the shared hand point on and the fade off, and
 * leaves IsClickNextStep unset.
 */
using DataForm;
using UnityEngine;

public class Tutorial_MiniSayOneHand : Tutorial_Interface
{
	public UILabel _lblSay;

	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		_lblSay.text = DataString.GetTutorialString(tEvent.StringIdx);

		//손핸드는 1개만 표시
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(true);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
	}
}
