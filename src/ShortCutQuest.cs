/// <summary>
/// 바로가기 Quest
/// </summary>

using UnityEngine;

public class ShortCutQuest : IShortCut
{
	public ShortCutQuest() { }

	override public void ShortCut(GameObject objHid, eBattleModeType ebattleMode, int level)
	{
		// Without objHid, the quest list and stage list load in order. Lobby quest completion is
		// checked, then either the daily quest UI or the tabbed quest UI opens.
		if (objHid == null)
		{
			Network.ServerControl._RealServer.QuestList(delegate (string result)
			{
				Network.ServerControl._RealServer.StageList(delegate (string result2)
				{
					QuestProcessMgr.Check_EnterMainLobby_Complete(delegate { });
					// 퀘스트 UI 켜기
					if (ebattleMode == eBattleModeType.Mission_Daily)
					{
						UIManager._Instance.CreateUI(eUIPopUpContent.QuestDaily);
					}
					else
					{
						UIManager._Instance.CreateQuestEtc(GetQuestTabType(ebattleMode));
					}
				});
			});
		}
		else
		{
			// A given objHid is treated as an existing quest popup. It is reactivated and switched
			// to the tab, so it must carry UI_Pop_QuestBase.
			objHid.SetActive(true);

			// 타겟 TabList를 강제로 호출한다.
			UI_Pop_QuestBase basePopup = objHid.GetComponent<UI_Pop_QuestBase>();
			basePopup.GoTab(GetQuestTabType(ebattleMode));
		}
	}

	private eQuestTabType GetQuestTabType(eBattleModeType eBattleMode)
	{
		eQuestTabType eQuestTab = eQuestTabType.non;

		// Only the four achievement modes map to tabs. Mission_Daily and every other mode give
		// non.
		switch (eBattleMode)
		{
		case eBattleModeType.Achievement_Adventure:  eQuestTab = eQuestTabType.Adventure; break;
		case eBattleModeType.Achievement_Hero:       eQuestTab = eQuestTabType.Hero; break;
		case eBattleModeType.Achievement_PVP:        eQuestTab = eQuestTabType.PVP; break;
		case eBattleModeType.Achievement_Special:    eQuestTab = eQuestTabType.Special; break;
		}

		return eQuestTab;
	}
}
