/*
 * Tutorial tip popup: StringIdx picks both the tip text and the tip sprite. The next step is
 * flagged only when OnClickClose is called. SetUp hides the hand point and shows
 * SetVisibleCollAll, but leaves the fade untouched.
 */
using DataForm;
using UnityEngine;

public class Tutorial_PopTip : Tutorial_Interface
{
	public UISprite	_sprTip;
	public UILabel	_lblTip;

	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);
		
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);
		SetSprite(tEvent.StringIdx);
		SetString(tEvent.StringIdx);
	}

	public void OnClickClose()
	{
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
	}

	/// <summary>
	/// A "&lt;&gt;Value&lt;&gt;" placeholder is replaced with the content-open level of
	/// Warrior_Hall_Main; text without it is shown unchanged.
	/// </summary>
	void SetString(int stringIdx)
	{
		string getText = DataString.GetTutorialString(stringIdx);
		string replaceText = "<>Value<>";
		bool checkStringIncludeValue = getText.Contains(replaceText);

		if(checkStringIncludeValue)
		{
			getText = getText.Replace(replaceText, BLUtils.GetContentOpenLevel(eBattleModeType.Warrior_Hall_Main).ToString());
			_lblTip.text = getText;
		}
		else
		{
			_lblTip.text = getText;
		}
	}

	void SetSprite(int stringIdx)
	{
		BLUtils.NGUISpriteChangeWithAtlas(GetAtlasName(stringIdx), _sprTip, GetSpriteName(stringIdx), false);
	}

	/// <summary>
	/// Buckets by index: 1–3 give atlas 1 and 4–6 give atlas 2. Anything else, including 0,
	/// negatives and 7 or more, gives atlas 3; the initial 1 is always overwritten.
	/// </summary>
	string GetAtlasName(int stringIdx)
	{

		int AtlasNameIdx = 1;
		
		if(0 < stringIdx && 4 >stringIdx)
		{
			AtlasNameIdx = 1;
		}
		else if(3 < stringIdx && 7 >stringIdx)
		{	
			AtlasNameIdx = 2;
		}
		else
		{
			AtlasNameIdx = 3;
		}
		
		// Example: stringIdx 5 yields "ui_atlas_Tutorial_RenaTip_2", while GetSpriteName yields
		// "RenaTip_5".
		return string.Format("ui_atlas_Tutorial_RenaTip_{0}", AtlasNameIdx);
	}
	
	string GetSpriteName(int stringIdx)
	{
		return string.Format("RenaTip_{0}", stringIdx);
	}
}
