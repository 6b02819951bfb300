/*
 * Tutorial step that moves the screen to the event's battle mode. SetUp fixes the dialog visuals
 * and then calls MoveBattleMode. That method raises IsClickNextStep and marks IsScreenMoving for
 * modes other than None and Main_Lobby. For any mode but None, it confirms an open hero-summon
 * popup, closes all popups, and runs the shortcut.
 */
using DataForm;
using UnityEngine;

public class Tutorial_MoveBattleMode : Tutorial_Interface
{
	public override void SetUp(Tutorial_Base tutorialBase, Tutorial_Event tEvent)
	{
		base.SetUp(tutorialBase, tEvent);

		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleCollAll(true);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleFade(false);
		SingletonMono<TutorialManager>.Instance._tutoDlg.SetVisibleHandPoint(false);
		MoveBattleMode(tEvent);
	}

	void MoveBattleMode(Tutorial_Event tEvent)
	{
		SingletonMono<TutorialManager>.Instance.IsClickNextStep = true;
		
		if( tEvent.BattleMode != eBattleModeType.None &&
			tEvent.BattleMode != eBattleModeType.Main_Lobby)
		{
			// Main_Lobby still jumps below but does not set IsScreenMoving.
			SingletonMono<TutorialManager>.Instance.IsScreenMoving = true;
		}

		if(tEvent.BattleMode != eBattleModeType.None)
		{
			//같이 팟캐스트 진입하는 연출이라 혹시 알수없는 마찰이 있을 수 있어 바로 닫아벌임.
			var UIHeroSummon = GameObject.Find ("UI_Hero_Summons");
			// The popup is found by object name; if no object has that name, only the stack close
			// below runs.
			if(null != UIHeroSummon)
			{
				UIPopHeroSummon script = UIHeroSummon.GetComponent<UIPopHeroSummon>();
				script.Btn_Ok();
			}
			UIPopUpStack.CloseAllPopUps();
			// Popups are closed before the shortcut so the jump starts from an empty popup stack.
			SingletonScene<ShortCutManager>.Instance.ShortCut(tEvent.BattleMode, null, tEvent.Battle_Mode_Type_Value);
			
			if(tEvent.BattleMode == eBattleModeType.Main_Lobby)
			{
				// The lobby roll-down menu style is applied after the shortcut call, only for
				// Main_Lobby.
				UIManager._Instance.SetRollDownMenuMainLobbyStyle();
			}
		}
	}
}
