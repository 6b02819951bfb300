/*
 * Routes main lobby button presses to a popup or a shortcut for each battle mode. Setup takes the
 * member's level as _openLevel before the base setup runs. BtnAction first checks whether the mode
 * is open for the team level. A locked mode clears the waiting-animation flag and shows a
 * closed-content popup; an open mode goes to one of five handlers. Several handlers request info
 * from the server and create their UI only inside the callback.
 */
using DataTable;
using Model;
using Network;
using PacketModel;
using QueryForm;
using StaticFunction;
using UnityEngine;

public class UIMainLobbyBtnAction :  UILobbyBtnActionBase
{
	public UIMainLobby _mainLobby;

	public override void Setup()
	{
		// This is assigned before base.Setup, so the base setup reads the current member level.
		_openLevel = QueryData._HeroInfo._MemberInfo.level;
		base.Setup();
	}

	protected override bool IsShowLobbyButton(eBattleModeType type)
	{
		return BLUtils.IsShowMainLobbyButton(type);
	}

	protected override bool IsOpenLobbyContent(eBattleModeType type)
	{
		return BLUtils.IsOpenContentsBaseTeamLevel(type);
	}

	protected override void BtnAction(eBattleModeType modeType)
	{
		// A locked mode stops here: only the closed-content popup is shown and the switch below
		// never runs.
		if(!BLUtils.IsOpenContentsBaseTeamLevel(modeType))
		{
			_isWaitingAnimation = false; //버그 수정: 버튼 클릭 시 버튼 상태가 파라메타값으로 set되지 않음. MainLobby의 UIResetButtonHandler 가 업데이트 될때만 처리가능. 값을 강제로 set 처리
			BLUtils.CreateCloseContentPop(modeType, InitContentType);
			return;
		}

		// A mode with no case here, such as Survival_Main, does nothing after passing the open
		// check.
		switch(modeType)
		{
		case eBattleModeType.Story_Normal:
			BtnExplore();
			break;
		case eBattleModeType.Daily_Dungeon_Main:
			BtnDailyDungeon();
			break;
		case eBattleModeType.Arena_Main:
			BtnArena();
			break;
		case eBattleModeType.Warrior_Hall_Main:
			BtnHeroHall();
			break;
		case eBattleModeType.Challenge_Main:
			BtnChallengeLobby();
			break;
		}
	}
	//생존
	public void BtnSurvival()
	{
		// If IsCheatUseTutorial is true, the first-play flag is saved and survival info is
		// requested from the server. Otherwise the Survival_Main shortcut is used.
		if (SingletonMono<TutorialManager>.Instance.IsCheatUseTutorial())
		{
			// 서버 과부화 걸리는 문제로 ==> 첫 진입이 아니면 리스트 갱신은 무의미하니 요청 안함
			BLUtils.SaveUserDataIndependence("play", ConstValues.FileSave._file_save_first_play_survival);
			// The Survival popup is created only when the server call invokes this callback.
			Network.ServerControl._RealServer.SurvivalInfo((string result1) =>
			{
				UIManager._Instance.CreateUI(eUIPopUpContent.Survival);
			});
		}
		else
		{
			SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Survival_Main);
		}
	}
	public void BtnChallengeMain() //초월자
	{
		UIManager._Instance.CreateUI(eUIPopUpContent.ChallengeMain);
	}
	public void BtnUnderDungeon() //심연던전
	{
		// This follows the same order: the server info request comes first, and the UnderDungeon
		// popup is created in its callback.
		Network.ServerControl._RealServer.UnderDungeonInfo(result => UIManager._Instance.CreateUI(eUIPopUpContent.UnderDungeon));
	}
	public void BtnHeroDungeon() //기사단의 유적
	{
// C8057 추가처리 기사단의 유적은 서버에서 패킷 수신했는지 응답패킷으로 초기화 확인 후 동작
		ServerControl._RealServer.HeroDungeonInfo((obj) =>
		{
			UIManager._Instance.CreateUI(eUIPopUpContent.HeroDungeonLobby);
		});
	}

	public void BtnHeroHall()
	{
		// The hero hall, challenge lobby and arena buttons each play the same NPC voice before
		// their shortcut.
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_Voice_NpcRena_PVP);
		SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Warrior_Hall_Main);
	}
	public void BtnChallengeLobby()
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_Voice_NpcRena_PVP);
		SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Challenge_Main);
	}
	public void BtnArena()
	{
		SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_Voice_NpcRena_PVP);
		SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Arena_Main);
	}
	public void BtnDailyDungeon()
	{
		UIManager._Instance.CreateUI(eUIPopUpContent.DailyDungeon);
	}

	//탐험 기존
	public void BtnExplore()
	{
		// The callback turns screen notices off once the Explore UI has been created.
		UIManager._Instance.CreateUI(eUIPopUpContent.Explore, (parentComp) =>
		{
			UIManager._Instance.SetScreenNotices(false);
		});
	}
	//탐험 대체(동영상 광고 패치)
	public void MoveExploreWithMapStageInfo()
	{
		UIManager._Instance.CreateNextMapExploreWithMapStageInfo();
	}

	public void PvpDeathmatchMainLobby() //데스매치 캐릭터 선택
	{
		// The request is made for Arena_Main, but the lobby opens as Arena_DeathMatch using the
		// PvpBase row keyed 530.
		Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Arena_Main, (string result) =>
		{
			var pvpBaseInfo = GameData.GetTable<PvpBase>().GetData(530);
			var pvpInfoList = QueryData._Pvp.FindPvpInfo(pvpBaseInfo.Pvp_Type_Idx);

			// Remaining plays are max_play_count minus contents_count; for example, a max of 5
			// with a count of 2 passes 3.
			UIManager._Instance.CreatePVPRankingLobby(null, eBattleModeType.Arena_DeathMatch
				, pvpInfoList.max_play_count, (int)(pvpInfoList.max_play_count - pvpInfoList.contents_count)
				, pvpInfoList.Pvp_Type_Idx);
		});
	}
	public void PvpTagmatchMainLobby() //태그매치 캐릭터 선택
	{
		Network.ServerControl._RealServer.PVPInfo(eBattleModeType.Arena_Main, (string result) =>
		{
			// This is the same flow as the deathmatch lobby, but it reads PvpBase row 540 and
			// opens Arena_TagMatch.
			var pvpBaseInfo = GameData.GetTable<PvpBase>().GetData(540);
			var pvpInfoList = QueryData._Pvp.FindPvpInfo(pvpBaseInfo.Pvp_Type_Idx);
			UIManager._Instance.CreatePVPRankingLobby(null, eBattleModeType.Arena_TagMatch
				, pvpInfoList.max_play_count, (int)(pvpInfoList.max_play_count - pvpInfoList.contents_count)
				, pvpInfoList.Pvp_Type_Idx);
		});
	}

	public GameObject GetContentType(eBattleModeType type)
	{
		// A linear scan returns the first entry whose _content matches, or null when none does.
		for(int i=0; i < _contentTypes.Length; i++)
		{
			if (_contentTypes[i]._content == type)
				return _contentTypes[i].gameObject;
		}
		return null;
	}
}
