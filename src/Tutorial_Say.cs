/*
 * Dialogue step that shows tutorial text under a fixed name and offers one of two buttons. SetUp
 * keeps the event and tutorial records for the click handlers. It shows the Ok button on the
 * tutorial's final event, or the Next button when the event has no screen position. OnClickGo
 * mirrors Tutorial_MoveBattleMode's screen jump. OnClickGet grants the reward, directly or through
 * a popup, and both paths finish in ClickGetFinish.
 */
using DataForm;
using UnityEngine;

public class Tutorial_Say : Tutorial_Interface
{
	public GameObject _gotnOk;
	public GameObject _goBtnNext;
	
	public UILabel _lblName;
	public UILabel _lblSay;

	/// <summary>
	/// Kept from SetUp because the click handlers receive no arguments.
	/// </summary>
	DataForm.Tutorial_Event	_tEvent;
	DataForm.Tutorial_Base	_tutorialBase;

	/// <summary>
	/// Guards OnClickGet against repeat clicks; it is reset only by SetUp.
	/// </summary>
	bool _isClicked;

	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);
		
		_tutorialBase = tutorialBase;
		_tEvent = tEvent;

		_lblSay.text = DataString._BaseString.GetString(eStringTableName.String_Tutorial, tEvent.StringIdx);
		// The speaker name is always the monster-name string at the fixed index 9001, whatever the
		// event.
		_lblName.text = DataString._BaseString.GetString(eStringTableName.String_Monster_Name, 9001);

		_isClicked = false;
		
		_gotnOk.SetActive(false);
		_goBtnNext.SetActive(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(true);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(true);

		// With neither condition true, both buttons stay hidden and the hand point keeps its
		// position.
		if(tEvent.Idx == tutorialBase.EndTutorial)
		{
			_gotnOk.SetActive(true);
			// Moving the hand to UNABLE_HAND_POS gets it out of the way while a button is shown.
			SingletonMono<TutorialManager>.Instance._tutoDlg.MoveHandPoint( UI_Pop_Tutorials.UNABLE_HAND_POS, 0);
		}
		else if(tEvent.PosX == 0f && tEvent.PosY == 0f)
		{
			_goBtnNext.SetActive(true);
			SingletonMono<TutorialManager>.Instance._tutoDlg.MoveHandPoint( UI_Pop_Tutorials.UNABLE_HAND_POS, 0);
		}
	}
	
	/// <summary>
	/// Same sequence as Tutorial_MoveBattleMode.MoveBattleMode, without closing the hero-summon
	/// popup first.
	/// </summary>
	public void OnClickGo()
	{
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;

		if( _tEvent.BattleMode != eBattleModeType.None &&
			_tEvent.BattleMode != eBattleModeType.Main_Lobby)
		{
			SingletonMono<TutorialManager>.Instance.IsScreenMoving = true;
		}

		if(_tEvent.BattleMode != eBattleModeType.None)
		{
			UIPopUpStack.CloseAllPopUps();
			SingletonScene<ShortCutManager>.Instance.ShortCut(_tEvent.BattleMode, null, _tEvent.Battle_Mode_Type_Value);

			if(_tEvent.BattleMode == eBattleModeType.Main_Lobby)
			{
				UIManager._Instance.SetRollDownMenuMainLobbyStyle();
			}
		}
	}

	public void OnClickGet()
	{
		if(_isClicked)
			return;
	
		_isClicked = true;
		
		// Requires rewardItem to have at least one entry; an item index of 0 means no popup and
		// immediate finish.
		if(_tutorialBase.rewardItem[0].Reward_Item_Idx == 0)
		{
			ClickGetFinish();
		}
		else
		{
			SingletonMono<TutorialManager>.Instance.CreateRewardPopUp(ClickGetFinish);
		}

		// This runs right after the popup is requested, not after it closes.
		if(SingletonMono<TutorialManager>.Instance.IsNonTopMenuUpdate())
		{
			QueryData._HeroInfo.UpdateMemberInfo(null, 0);
		}

		UIManager._Instance.UpdateTopMenu();
	}

	/// <summary>
	/// The step flags are set before the button lookup, so the step still advances when the
	/// Story_Normal button is absent.
	/// </summary>
	public void ClickGetFinish()
	{
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
		SingletonMono<TutorialManager>.Instance._IsRewardPopUp = false;

		GameObject obj = UIManager._Instance.GetButton(eBattleModeType.Story_Normal);

		if(null == obj)
			return;

		SingletonMono<TutorialManager>.Instance.ShowFixedHandPoint(obj);
	}

}
